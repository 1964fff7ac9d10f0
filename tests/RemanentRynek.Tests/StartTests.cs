using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych.CLUzytkownik;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            BazaTestowa.Resetuj();
        }

        [Fact]
        public void OknoOtwieraSieZTekstamiIMagazynami()
        {
            BazaTestowa.Sql("insert into magazyny (nr_magazynu, filia_id, nazwa, obsluga_terminali) values (2, 1, 'Terminale', true)");
            Assert.True(Program.Start());
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                TabControl zakladki = Prywatne.Pole<TabControl>(okno, "tabControl1");
                Assert.Equal(4, zakladki.TabPages.Count);
                Assert.Equal("Remanent", okno.Text);
                ComboBox magazyny = Prywatne.Pole<ComboBox>(okno, "cbMagazyn");
                Assert.Equal(2, magazyny.Items.Count);
                okno.Close();
            }
        }
    }
}
