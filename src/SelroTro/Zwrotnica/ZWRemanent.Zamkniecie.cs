using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Npgsql;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake: posting the snapshot, closing the stocktake, the stock report.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Posts the snapshot of the branch's warehouses: differences of counted and zeroed rows (an
        /// uncounted zeroed row counts as 0) go at the purchase price into one PlusR (surpluses) and
        /// one MinR (shortages) per warehouse. Then the branch's snapshot is deleted.
        /// </summary>
        public bool UtworzDokumentyRemanent(int uzyt_id)
        {
            int filia = CLOgolne.AktualnieWybranaFilia;
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    Dictionary<string, int> dokumenty = new Dictionary<string, int>();
                    foreach (DataRow dr in Polaczenie.Tabela(con, "select rs.nr_magazynu, rs.art_id, rs.roznica, rs.cena_zakupu from v_remanent_migawka rs " +
                        "join magazyny g on g.nr_magazynu = rs.nr_magazynu where g.filia_id = @p0 and (rs.data_zmiany is not null or rs.zerowanie) " +
                        "and rs.roznica <> 0 order by rs.nr_magazynu, rs.prefiks_indeks_rem", filia).Rows)
                    {
                        decimal roznica = (decimal)dr["roznica"];
                        string rodzaj = roznica > 0 ? "N" : "Y";
                        string klucz = rodzaj + dr["nr_magazynu"];
                        int dok_id;
                        if (!dokumenty.TryGetValue(klucz, out dok_id))
                            dokumenty[klucz] = dok_id = NowyDokument(con, rodzaj, (int)dr["nr_magazynu"], uzyt_id, CLOgolne.WalutaDomyslna, filia);
                        Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) select @p0, art_id, @p2, @p3, stawka_vat from artykuly where art_id = @p1",
                            dok_id, dr["art_id"], Math.Abs(roznica), dr["cena_zakupu"]).ExecuteNonQuery();
                    }
                    foreach (int dok_id in dokumenty.Values)
                        PrzeliczDokument(con, dok_id);
                    Polaczenie.Polecenie(con, "delete from remanent_migawka where nr_magazynu in (select nr_magazynu from magazyny where filia_id = @p0)", filia).ExecuteNonQuery();
                    tr.Commit();
                }
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Books regenerated parts: the listed parts ("prefix|index|quantity") enter the branch's main
        /// warehouse on a new PlusR; an empty list changes nothing. False when not all went in.
        /// </summary>
        public bool UzupelnijREGNaRemanencie(int uzyt_id, string[] lista)
        {
            if (lista.Length == 0)
                return true;
            return ImportDokumentu("N", lista.Select(l => l.Replace('|', ';')).ToArray(), uzyt_id, CLOgolne.WalutaDomyslna, 0).Length == 0;
        }

        /// <summary>
        /// Returns the branch's open partial-stocktake documents (znacznik 16384).
        /// </summary>
        public List<UnclosedPartialInventoryDocuments> GetUnclosedDocuments(int branchId)
        {
            return Polaczenie.Tabela("select dok_id, numer from dokumenty where filia_id = @p0 and znacznik = 16384 and status = 'Z' order by dok_id", branchId)
                .Rows.Cast<DataRow>().Select(dr => new UnclosedPartialInventoryDocuments { DocumentId = (int)dr["dok_id"], DocumentName = dr["numer"].ToString() }).ToList();
        }

        /// <summary>
        /// Returns the warehouse's deliveries with stock left, as "prefix|index|name|quantity|price|
        /// PZ number" (numbers with a decimal comma).
        /// </summary>
        public string[] RaportStanowMagRemanent(int nr_magazynu)
        {
            return Polaczenie.Tabela("select a.prefiks, a.indeks, a.nazwa, d.pozostalo, d.cena_zakupu, d.nr_pz from dostawy d join artykuly a on a.art_id = d.art_id " +
                "where d.nr_magazynu = @p0 and d.pozostalo > 0 order by a.prefiks, a.indeks, d.data, d.dost_id", nr_magazynu)
                .Rows.Cast<DataRow>().Select(dr => string.Join("|", dr["prefiks"], dr["indeks"], dr["nazwa"], Liczba(dr["pozostalo"]).Replace('.', ','),
                    ((decimal)dr["cena_zakupu"]).ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ','), dr["nr_pz"])).ToArray();
        }
    }
}
