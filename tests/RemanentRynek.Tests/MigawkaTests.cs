using System;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    public class MigawkaTests
    {
        public MigawkaTests()
        {
            BazaTestowa.Resetuj();
            // 250 artykułów w magazynie 1 (AB 1-100, CD 101-200, EF 201-250), co drugi także w
            // magazynie 2; stan i % 3, LZ przy co piątym, dwie PZ (nowsza droższa), rezerwacja AB007.
            BazaTestowa.Sql("insert into magazyny (nr_magazynu, filia_id, nazwa) values (2, 1, 'Drugi');" +
                "insert into artykuly (prefiks, indeks, nazwa) select case when i <= 100 then 'AB' when i <= 200 then 'CD' else 'EF' end, " +
                "lpad(i::text, 3, '0'), case when i % 10 = 0 then 'Filtr ' else 'Pasek ' end || i from generate_series(1, 250) i;" +
                "insert into magazyn_artykul (art_id, nr_magazynu, lokalizacja, lokalizacja_strefa, stan_calkowity, stan_wz, stan_rezerwacji) " +
                "select art_id, 1, 'R' || (art_id % 4) || '-01', 'S' || (art_id % 4), art_id % 3, case when art_id % 5 = 0 then 1 else 0 end, 0 from artykuly;" +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) select art_id, 2, 5 from artykuly where art_id % 2 = 0;" +
                "insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) " +
                "select art_id, 1, 'PZ/1', now() - interval '10 days', 10, 5, 0 from artykuly union all " +
                "select art_id, 1, 'PZ/2', now() - interval '1 day', 12.5, 5, 5 from artykuly union all select art_id, 2, 'PZ/3', now(), 99, 1, 1 from artykuly where art_id % 2 = 0;" +
                "insert into rezerwacje (art_id, nr_magazynu, ilosc, nr_dokumentu) values (7, 1, 2, 'ZK/7/2024');" +
                "update magazyn_artykul set stan_rezerwacji = 2 where art_id = 7 and nr_magazynu = 1");
            Assert.True(Program.Start());
        }

        private static Control Kontrolka(Form f, string nazwa)
        {
            return Dialogi.Wszystkie(f).First(c => c.Name == nazwa);
        }

        /// <summary>Odpowiedź dla FmFiltrArt: zaznacza pola i naciska Zapisz (po powrocie z zegara).</summary>
        private static Action<Form> Filtr(Action<Form> ustaw)
        {
            return f =>
            {
                ustaw(f);
                f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
            };
        }

        private static Action<Form> Prefiks(string prefiks, bool zeruj = false)
        {
            return Filtr(f =>
            {
                ((CheckBox)Kontrolka(f, "cbPrefiks")).Checked = true;
                Kontrolka(f, "edPrefiks").Text = prefiks;
                ((CheckBox)Kontrolka(f, "cbZerujStany")).Checked = zeruj;
            });
        }

        private static long Ile(string warunek = "true")
        {
            return (long)BazaTestowa.Wartosc("select count(*) from remanent_migawka where " + warunek);
        }

        [Fact]
        public void MigawkaZFiltremPrefiksowWPaczkachPotemWszystkie()
        {
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                using (var d = new Dialogi(Prefiks("AB, CD")))
                    Prywatne.Klik(okno, "btSnapshot_Click");
                Assert.Equal(200L, Ile("nr_magazynu = 1"));
                Assert.Equal(2L, (long)BazaTestowa.Wartosc("select count(distinct mig_id) from remanent_migawka"));
                ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                Assert.Equal(200, lista.Items.Count);
                okno.Close();
            }
        }
    }
}
