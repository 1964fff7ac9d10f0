using System;
using System.Configuration;
using Npgsql;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// The one place the data classes get their database connection from: the environment
    /// variable REMANENT_BAZA, or without it the key Baza in RemanentRynek.exe.config.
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
        /// Builds a command whose parameters @p0, @p1, ... take the values in order; null becomes NULL.
        /// </summary>
        public static NpgsqlCommand Polecenie(NpgsqlConnection con, string sql, params object[] wartosci)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, wartosci[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// Returns the query's result as a table.
        /// </summary>
        public static System.Data.DataTable Tabela(string sql, params object[] wartosci)
        {
            using (NpgsqlConnection con = Otworz())
                return Tabela(con, sql, wartosci);
        }

        /// <summary>
        /// Returns the query's result on an open connection (inside its transaction).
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
        /// Returns the first column of the first row (null when there is no row or the value is NULL).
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
