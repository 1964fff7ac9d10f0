using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Zwrotnica;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemanentRynek.Tests
{
    /// <summary>
    /// The test database: a fresh schema before each test, and shortcuts for SQL commands.
    /// </summary>
    public static class BazaTestowa
    {
        public static void Resetuj()
        {
            string schemat = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            Polaczenie.Wykonaj("drop schema public cascade; create schema public; " + schemat);
            using (var con = Polaczenie.Otworz())
                con.ReloadTypes();
            Npgsql.NpgsqlConnection.ClearAllPools();
        }

        public static int Sql(string sql, params object[] wartosci)
        {
            return Polaczenie.Wykonaj(sql, wartosci);
        }

        public static object Wartosc(string sql, params object[] wartosci)
        {
            return Polaczenie.Wartosc(sql, wartosci);
        }
    }

    /// <summary>
    /// Answers the modal windows that the code under test opens: on each timer tick it takes the newest
    /// new window and hands it to the next answer in the queue (e.g. a button press).
    /// </summary>
    public sealed class Dialogi : IDisposable
    {
        private readonly Queue<Action<Form>> odpowiedzi = new Queue<Action<Form>>();
        private readonly HashSet<Form> znane;
        private readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Teksty = new List<string>();

        public Dialogi(params Action<Form>[] kolejne)
        {
            foreach (Action<Form> a in kolejne)
                odpowiedzi.Enqueue(a);
            znane = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += Takt;
            timer.Start();
        }

        private void Takt(object sender, EventArgs e)
        {
            Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => !znane.Contains(f) && f.Visible && f.Modal);
            if (okno == null)
                return;
            znane.Add(okno);
            Teksty.Add(okno.Text + ": " + string.Join(" ", Wszystkie(okno).OfType<Label>().Select(l => l.Text)) + TekstOkna(okno));
            if (odpowiedzi.Count > 0)
                odpowiedzi.Dequeue()(okno);
            else
                okno.DialogResult = DialogResult.Cancel;
        }

        private static string TekstOkna(Form okno)
        {
            var pole = okno.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return pole == null ? "" : " " + pole.GetValue(okno);
        }

        public static IEnumerable<Control> Wszystkie(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in Wszystkie(d))
                    yield return e;
            }
        }

        /// <summary>Closes the window with the given result (Yes/No/OK in a message box).</summary>
        public static Action<Form> Wynik(DialogResult wynik)
        {
            return f => f.DialogResult = wynik;
        }

        /// <summary>
        /// Presses the window's button after the timer tick has returned, so that the windows it opens
        /// get an answer too.
        /// </summary>
        public static void Kliknij(Form f, Button przycisk)
        {
            f.BeginInvoke(new Action(przycisk.PerformClick));
        }

        public static T Kontrolka<T>(Control f, string nazwa) where T : Control
        {
            return Wszystkie(f).OfType<T>().First(c => c.Name == nazwa);
        }

        /// <summary>Mono's file dialog (open/save): types the path and confirms it.</summary>
        public static Action<Form> Plik(string sciezka)
        {
            return f =>
            {
                Wszystkie(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sciezka;
                Kliknij(f, Wszystkie(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open"));
            };
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Gives the tests the windows' private event handlers and fields, as the program wires them.
    /// </summary>
    public static class Prywatne
    {
        private const System.Reflection.BindingFlags Flagi = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;

        public static object Wywolaj(object o, string metoda, params object[] argumenty)
        {
            var m = o.GetType().GetMethods(Flagi).First(x => x.Name == metoda && x.GetParameters().Length == argumenty.Length);
            try
            {
                return m.Invoke(o, argumenty);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls an event handler with a null sender and EventArgs.Empty.</summary>
        public static void Klik(object o, string metoda)
        {
            Wywolaj(o, metoda, null, EventArgs.Empty);
        }

        public static T Pole<T>(object o, string nazwa)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(nazwa, Flagi);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, nazwa);
        }
    }
}
