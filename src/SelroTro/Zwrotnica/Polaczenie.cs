using System;
using System.Configuration;
using Npgsql;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Jedno miejsce, z którego klasy danych biorą połączenie z bazą: zmienna środowiskowa
    /// REMANENT_BAZA, a bez niej klucz Baza z pliku RemanentRynek.exe.config.
    /// </summary>
    public static class Polaczenie
    {
        private static string ConnectionString
        {
            get
            {
                string cs = Environment.GetEnvironmentVariable("REMANENT_BAZA");
                if (string.IsNullOrEmpty(cs))
                    cs = ConfigurationManager.AppSettings["Baza"];
                return cs;
            }
        }

        public static NpgsqlConnection Otworz()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConnectionString);
            con.Open();
            return con;
        }

        /// <summary>
        /// Polecenie z parametrami @p0, @p1, ... w kolejności wartości.
        /// </summary>
        public static NpgsqlCommand Polecenie(NpgsqlConnection con, string sql, params object[] wartosci)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, wartosci[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// Wynik zapytania jako tabela.
        /// </summary>
        public static System.Data.DataTable Tabela(string sql, params object[] wartosci)
        {
            using (NpgsqlConnection con = Otworz())
                return Tabela(con, sql, wartosci);
        }

        /// <summary>
        /// Wynik zapytania na otwartym połączeniu (w jego transakcji).
        /// </summary>
        public static System.Data.DataTable Tabela(NpgsqlConnection con, string sql, params object[] wartosci)
        {
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Polecenie(con, sql, wartosci)))
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza (null, gdy brak wierszy).
        /// </summary>
        public static object Wartosc(string sql, params object[] wartosci)
        {
            using (NpgsqlConnection con = Otworz())
            {
                object o = Polecenie(con, sql, wartosci).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        public static int Wykonaj(string sql, params object[] wartosci)
        {
            using (NpgsqlConnection con = Otworz())
                return Polecenie(con, sql, wartosci).ExecuteNonQuery();
        }
    }
}
