/*
 * Reads warehouses, warehouse choice lists and users from the database, and holds the module
 * registry. Warehouse rows become CLMagazyn objects through ZWiersza. The choice lists use one
 * helper that turns rows into number-to-label dictionaries.
 */
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// A warehouse of a branch.
    /// </summary>
    public class CLMagazyn
    {
        public int NrMagazynu;
        public bool Glowny;
        public bool ObslugaTerminali;

        /// <summary>
        /// The casts throw when a column is missing or holds a database null.
        /// </summary>
        internal static CLMagazyn ZWiersza(DataRow dr)
        {
            return new CLMagazyn
            {
                NrMagazynu = (int)dr["nr_magazynu"],
                Glowny = (bool)dr["glowny"],
                ObslugaTerminali = (bool)dr["obsluga_terminali"]
            };
        }

        /// <summary>
        /// The branch's active warehouses.
        /// </summary>
        public static List<CLMagazyn> ZwrocMagazyny(int filia)
        {
            List<CLMagazyn> lista = new List<CLMagazyn>();
            // Only active warehouses are listed, ordered by number; a branch with none gives an
            // empty list.
            foreach (DataRow dr in Polaczenie.Tabela("select * from magazyny where filia_id = @p0 and aktywny order by nr_magazynu", filia).Rows)
                lista.Add(ZWiersza(dr));
            return lista;
        }
    }

    /// <summary>
    /// Warehouses the user can choose: number and name for the choice lists.
    /// </summary>
    public static class MagazynyDostepne
    {
        public enum UprawnienieMagazyn
        {
            TylkoMagazynyNiePGWD
        }

        /// <summary>
        /// Covers warehouses of all branches except pgwd ones, with the main ones first.
        /// </summary>
        public static Dictionary<int, string> ZwrocMagazynyNazwa(bool tylkoAktywne, UprawnienieMagazyn uprawnienie = UprawnienieMagazyn.TylkoMagazynyNiePGWD)
        {
            // With @p0 true only active rows pass; with false every row passes.
            return Zwroc("select nr_magazynu, nazwa from magazyny where (aktywny or not @p0) and not pgwd order by glowny desc, nr_magazynu", tylkoAktywne);
        }

        /// <summary>
        /// The warehouses of one branch, the main one first.
        /// </summary>
        public static Dictionary<int, string> ZwrocMagazynyNazwaGlowny(bool tylkoAktywne, int filia, UprawnienieMagazyn uprawnienie)
        {
            return Zwroc("select nr_magazynu, nazwa from magazyny where (aktywny or not @p0) and not pgwd and filia_id = @p1 order by glowny desc, nr_magazynu", tylkoAktywne, filia);
        }

        /// <summary>
        /// The key is the warehouse number and the value is "number - name", so warehouse 3 named
        /// Zbyt gives "3 - Zbyt". Add throws if a number repeats.
        /// </summary>
        private static Dictionary<int, string> Zwroc(string sql, params object[] wartosci)
        {
            Dictionary<int, string> lista = new Dictionary<int, string>();
            foreach (DataRow dr in Polaczenie.Tabela(sql, wartosci).Rows)
                lista.Add((int)dr["nr_magazynu"], dr["nr_magazynu"] + " - " + dr["nazwa"]);
            return lista;
        }
    }

    /// <summary>
    /// Users to choose from: id, and login with name.
    /// </summary>
    public static class Uzytkownicy
    {
        public static Dictionary<int, string> ZwrocUzytkownikow()
        {
            Dictionary<int, string> lista = new Dictionary<int, string>();
            // The users are sorted by login, and each value reads "login - nazwisko_imie".
            foreach (DataRow dr in Polaczenie.Tabela("select uzyt_id, login, nazwisko_imie from uzytkownicy order by login").Rows)
                lista.Add((int)dr["uzyt_id"], dr["login"] + " - " + dr["nazwisko_imie"]);
            return lista;
        }
    }

    /// <summary>
    /// Registry of the program's modules, by name.
    /// </summary>
    public static class CLModuly
    {
        /// <summary>
        /// Static and shared by the whole process, keyed by module name.
        /// </summary>
        public static Dictionary<string, ModulBazowy.FmModulBazowy> ListaModulow = new Dictionary<string, ModulBazowy.FmModulBazowy>();
    }
}
