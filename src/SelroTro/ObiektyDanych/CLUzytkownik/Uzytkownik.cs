using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych.CLUzytkownik
{
    /// <summary>
    /// The logged-in user and their rights (action codes).
    /// </summary>
    public class Uzytkownik
    {
        public static int Uzyt_id;
        public static string Login = "";
        public static bool Admin;
        internal static HashSet<string> Prawa = new HashSet<string>();

        /// <summary>
        /// Loads the user with the given login and their rights; false when there is no such user.
        /// </summary>
        public static bool Zaloguj(string login)
        {
            DataTable dt = Polaczenie.Tabela("select uzyt_id, login, admin from uzytkownicy where login = @p0", login);
            if (dt.Rows.Count == 0)
                return false;
            Uzyt_id = (int)dt.Rows[0]["uzyt_id"];
            Login = dt.Rows[0]["login"].ToString();
            Admin = (bool)dt.Rows[0]["admin"];
            Prawa.Clear();
            foreach (DataRow dr in Polaczenie.Tabela("select kod from prawa where uzyt_id = @p0", Uzyt_id).Rows)
                Prawa.Add(dr["kod"].ToString());
            return true;
        }
    }
}
