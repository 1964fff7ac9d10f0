using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using SelroTro.ObiektyDanych.CLUzytkownik;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// A document (PlusR, MinR): the header and the operations both kinds share.
    /// </summary>
    public abstract class CLDokumentBase
    {
        protected readonly int filia;

        protected CLDokumentBase(int filia)
        {
            this.filia = filia;
        }

        public int DokId { get; set; }

        public string Rodzaj { get; set; }

        public string Numer { get; set; }

        public string NrDokPowiazanego { get; set; }

        public DateTime DataWystawienia { get; set; }

        public decimal Netto { get; set; }

        public decimal Vat { get; set; }

        public string StanWydrukowania { get; set; }

        public string Uwagi { get; set; }

        public decimal Kurs { get; set; }

        public string Status { get; set; }

        public int EdycjaId { get; set; }

        public int Znacznik { get; set; }

        public int KontrId { get; set; }

        public int NrWaluty { get; set; }

        /// <summary>
        /// The document's warehouse; 0 until the items of a new document are read.
        /// </summary>
        public int NrMagazynu { get; set; }

        /// <summary>
        /// The document of the given kind read from the database; null when there is none.
        /// </summary>
        protected static T Wczytaj<T>(int dok_id, string rodzaj, Func<int, T> nowy) where T : CLDokumentBase
        {
            DataTable dt = Polaczenie.Tabela("select * from dokumenty where dok_id = @p0 and rodzaj = @p1", dok_id, rodzaj);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            T dok = nowy((int)dr["filia_id"]);
            dok.DokId = dok_id;
            dok.Rodzaj = rodzaj;
            dok.Numer = dr["numer"].ToString();
            dok.NrDokPowiazanego = dr["nr_dok_powiazanego"].ToString();
            dok.DataWystawienia = (DateTime)dr["data_wystawienia"];
            dok.Netto = (decimal)dr["netto"];
            dok.Vat = (decimal)dr["vat"];
            dok.StanWydrukowania = dr["stan_wydrukowania"].ToString();
            dok.Uwagi = dr["uwagi"].ToString();
            dok.Kurs = 1;
            dok.Status = dr["status"].ToString();
            dok.EdycjaId = (int)dr["edycja_id"];
            dok.Znacznik = (int)dr["znacznik"];
            dok.KontrId = (int)dr["kontr_id"];
            dok.NrWaluty = (int)dr["nr_waluty"];
            dok.NrMagazynu = dr["nr_magazynu"].ToInt();
            return dok;
        }

        /// <summary>
        /// The value in PLN, net or gross (CLOgolne.NettoBrutto), with spaces between thousands:
        /// "1 234,50".
        /// </summary>
        public string ZwrocWartoscTekstPLN()
        {
            NumberFormatInfo nfi = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = "," };
            decimal wartosc = CLOgolne.NettoBrutto ? Netto + Vat : Netto;
            return (wartosc * Kurs).ToString("#,##0.00", nfi);
        }

        /// <summary>
        /// Locks the open document for editing by the logged-in user (false when someone else is
        /// editing it or it is not open), or releases the lock.
        /// </summary>
        public bool ZablokujDokument(bool zablokuj)
        {
            if (!zablokuj)
            {
                new ZWDokument().ZwolnijDokumentDoEdycji(DokId, Rodzaj, false, Uzytkownik.Uzyt_id);
                EdycjaId = 0;
                return true;
            }
            if (Polaczenie.Wykonaj("update dokumenty set edycja_id = @p1 where dok_id = @p0 and status = 'Z' and edycja_id in (0, @p1)", DokId, Uzytkownik.Uzyt_id) == 0)
                return false;
            EdycjaId = Uzytkownik.Uzyt_id;
            return true;
        }

        /// <summary>
        /// The items with their articles (art_id, prefiks, indeks, nazwa, ilosc, cena_netto,
        /// stawka_vat); also sets the document's warehouse (a new one: the branch's main one).
        /// </summary>
        public DataTable ZwrocPozycje()
        {
            if (DokId != 0)
                NrMagazynu = Polaczenie.Wartosc("select nr_magazynu from dokumenty where dok_id = @p0", DokId).ToInt();
            if (NrMagazynu == 0)
                NrMagazynu = Polaczenie.Wartosc("select nr_magazynu from magazyny where filia_id = @p0 and glowny order by nr_magazynu limit 1", filia).ToInt();
            return Polaczenie.Tabela("select p.art_id, a.prefiks::text, a.indeks::text, a.nazwa::text, p.ilosc, p.cena_netto, p.stawka_vat " +
                "from pozycje p join artykuly a on a.art_id = p.art_id where p.dok_id = @p0 order by p.poz_id", DokId);
        }

        /// <summary>
        /// Saves the document's items and totals; a new document (DokId 0) is first created with
        /// a number. False when the database refuses the save.
        /// </summary>
        public bool Zapisz(DataTable pozycje)
        {
            try
            {
                using (var con = Polaczenie.Otworz())
                using (var tr = con.BeginTransaction())
                {
                    if (DokId == 0)
                        DokId = ZWRemanent.NowyDokument(con, Rodzaj, NrMagazynu, Uzytkownik.Uzyt_id, NrWaluty, filia);
                    Polaczenie.Polecenie(con, "delete from pozycje where dok_id = @p0", DokId).ExecuteNonQuery();
                    foreach (DataRow dr in pozycje.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) values (@p0, @p1, @p2, @p3, @p4)",
                            DokId, dr["art_id"], dr["ilosc"], dr["cena_netto"], dr["stawka_vat"]).ExecuteNonQuery();
                    }
                    ZWRemanent.PrzeliczDokument(con, DokId);
                    tr.Commit();
                }
                return true;
            }
            catch (Npgsql.NpgsqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Prints the document: a text file with the header, items and totals in the printer's
        /// folder (CLOgolne.Drukarka); the document is then marked as printed.
        /// </summary>
        public void WydrukujDokument(bool drukuj, bool podglad)
        {
            if (!drukuj)
                return;
            DataTable poz = ZwrocPozycje();
            CultureInfo ci = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine((Rodzaj == "N" ? "PlusR - nadwyżka remanentowa " : "MinR - niedobór remanentowy ") + Numer);
            sb.AppendLine("Data wystawienia: " + DataWystawienia.ToString("yyyy-MM-dd HH:mm", ci) + "   Magazyn: " + NrMagazynu);
            if (NrDokPowiazanego != "")
                sb.AppendLine("Dokument powiązany: " + NrDokPowiazanego);
            sb.AppendLine();
            sb.AppendLine(string.Format("{0,-4}{1,-30}{2,-40}{3,12}{4,12}{5,14}", "Lp", "Prefiks Indeks", "Nazwa", "Ilość", "Cena netto", "Wartość netto"));
            int lp = 0;
            foreach (DataRow dr in poz.Rows)
            {
                decimal ilosc = (decimal)dr["ilosc"], cena = (decimal)dr["cena_netto"];
                sb.AppendLine(string.Format(ci, "{0,-4}{1,-30}{2,-40}{3,12:0.###}{4,12:0.00}{5,14:0.00}", ++lp, dr["prefiks"] + " " + dr["indeks"], dr["nazwa"], ilosc, cena, Math.Round(ilosc * cena, 2, MidpointRounding.AwayFromZero)));
            }
            sb.AppendLine();
            sb.AppendLine(string.Format(ci, "Netto: {0:0.00}   VAT: {1:0.00}   Brutto: {2:0.00}", Netto, Vat, Netto + Vat));
            if (Uwagi != "")
                sb.AppendLine("Uwagi: " + Uwagi);

            if (CLOgolne.Drukarka != "")
                Directory.CreateDirectory(CLOgolne.Drukarka);
            string plik = Path.Combine(CLOgolne.Drukarka, Numer.Replace("/", "_") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");
            File.WriteAllText(plik, sb.ToString(), Encoding.UTF8);
            Polaczenie.Wykonaj("update dokumenty set stan_wydrukowania = 'T' where dok_id = @p0", DokId);
            StanWydrukowania = "T";
        }
    }
}
