/*
 * Parses pipe-delimited inventory count lines into two working record types, CLArtRem for stock
 * with a WZ column and CLArtRemKomis without it, and declares private enums that fix integer
 * orders. Each constructor splits the line on '|' and reads fields by fixed position. Its stanrez
 * argument either lets the reserved quantity come from the line or replaces it. The derived
 * properties build on one another: Roznica feeds IloscNiedoboru and IloscNadwyzek, and these feed
 * the two value properties, which are rounded to 2 places with midpoints away from zero. In the
 * Komis variant every field after the total stock sits one position earlier, and its difference
 * uses stan_calk directly.
 */
using System;
using System.Windows.Forms;

using SelroTro.ModulBazowy;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
	public partial class FmRemanentRynek : FmModulBazowy
    {
        #region Struktury robocze


        /// <summary>
        /// obiekt roboczy opisujacy stan artykułu na remanencie
        /// konstruktor oczekuje linii z polami rozdzielonymi znakiem '|'
        /// </summary>
        public class CLArtRem
        {
            public string lokalizacja = ""; //*
            public string prefiks = ""; //*
            public string indeks = ""; //*
            public string nazwa = ""; //*
            public decimal stan_calk; //*
            public decimal stan_wz; //*
            public decimal stan_rez;  // zmienne
            public decimal stan_stwierdzony; 
            /// <summary>
            /// jest, art_id_reg and zerowanie are not set by either constructor and keep their
            /// initial values.
            /// </summary>
            public string jest = ""; //*
            public string uwagi = ""; //*
            public string uzyt = ""; //*
            public int rs_id;
            public int art_id; 
            public int mig_id;
            /// <summary>
            /// Both dates stay DateTime.MinValue when their field in the line is empty, so a
            /// missing date is MinValue.
            /// </summary>
            public DateTime data_wpisu = DateTime.MinValue;//*
            public DateTime data_zmiany = DateTime.MinValue;//*
            /// <summary>
            /// Starts as "N", but the constructor always overwrites it with field 16.
            /// </summary>
            public string czy_roznica = "N";
            public decimal cena_zakupu;
            public int art_id_reg; //*
            public bool zablokowany; //*
            public string regal = ""; //*
            public string zerowanie = "";

            /// <summary>
            /// Expects at least 19 fields (0 art_id, 1 to 4 location, prefix, index and name, 5
            /// total, 6 WZ, 7 reserved, 8 counted, then notes, user, dates, ids, price, difference
            /// flag, block flag, rack); a shorter line throws IndexOutOfRangeException, and field 0
            /// goes through int.Parse, so a non-integer id throws.
            /// </summary>
            public CLArtRem(string linia,decimal stanrez)
            {
                string[] lin = linia.Split('|');
                art_id = int.Parse(lin[0]);
                lokalizacja = lin[1];
                prefiks = lin[2];
                indeks = lin[3];
                nazwa = lin[4];

                stan_calk = lin[5].ToDecimal();

                stan_wz = lin[6].ToDecimal();

                // jeżeli funkcja dostała STANREZ = -100000 to musi napisac nową rezerwację
                // jeżeli dostała inna wartość np. 0 to musi zapisać po staremu migawkę

                if(stanrez == -100000 )// nowa rezerwacja
                {
                    stan_rez = lin[7].ToDecimal();
                }
                else
                {
                    // Field 7 is ignored in this branch, but the line must still contain it
                    // because later fields are read by position.
                    stan_rez = stanrez;
                }

                stan_stwierdzony = lin[8].ToDecimal();

                uwagi = lin[9];

                uzyt = lin[10];

                if (lin[11] != "")
                    data_zmiany = lin[11].ToDateTime();

                if (lin[12] != "")
                    data_wpisu = lin[12].ToDateTime();

                rs_id = lin[13].ToInt();
                mig_id = lin[14].ToInt();

                cena_zakupu = lin[15].ToDecimal();

                czy_roznica = lin[16];

                // Any non-empty text in field 17 marks the item as blocked without the text being
                // inspected; an empty field leaves zablokowany false.
                if (lin[17] != "")
                    zablokowany = true;

                regal = lin[18];
            }

            /// <summary>
            /// Stock net of WZ: stan_calk 10 and stan_wz 3 give 7.
            /// </summary>
            public decimal StanMinusWz
            {
                get
                {
                    return this.stan_calk - this.stan_wz;
                }
            }

            /// <summary>
            /// Subtracts StanMinusWz, so the WZ quantity is excluded: StanMinusWz 7 and
            /// stan_stwierdzony 5 give -2, a shortage, while a positive result is a surplus.
            /// </summary>
            public decimal Roznica // czyli Stan Stwierdzony minus Stan Całkowity
            {
                get
                {
                    return (this.stan_stwierdzony - this.StanMinusWz);
                }
            }
            /// <summary>
            /// Returns the negative difference itself, not its absolute value: Roznica -2 gives -2,
            /// and any surplus or exact match gives 0.
            /// </summary>
            public decimal IloscNiedoboru
            {
                get
                {
                    if (this.Roznica < 0) return this.Roznica;
                    return 0;
                }
            }
            /// <summary>
            /// Mirror of IloscNiedoboru: Roznica 3 gives 3, and a shortage or zero gives 0, so at
            /// most one of the two is non-zero.
            /// </summary>
            public decimal IloscNadwyzek
            {
                get
                {
                    if (this.Roznica > 0) return this.Roznica;
                    return 0;
                }
            }
            /// <summary>
            /// The shortage's negative sign is kept, and midpoints round away from zero: quantity
            /// -1 at price 0.125 gives -0.13.
            /// </summary>
            public decimal WartoscNiedoboru
            {
                get
                {
                    return Math.Round(this.IloscNiedoboru * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }
            public decimal WartoscNadwyzek
            {
                get
                {
                    return Math.Round(this.IloscNadwyzek * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }
            /// <summary>
            /// Values the counted quantity alone, regardless of system stock: 4 units at 2.5 give
            /// 10.00.
            /// </summary>
            public decimal WartoscPoRemanencie
            {
                get
                {
                    return Math.Round(this.stan_stwierdzony * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }
        
        }
        /// <summary>
        /// obiekt roboczy opisujacy stan artykułu na remanencie
        /// konstruktor oczekuje linii z polami rozdzielonymi znakiem '|'
        /// </summary>
        public class CLArtRemKomis
        {
            public string lokalizacja = ""; //*
            public string prefiks = ""; //*
            public string indeks = ""; //*
            public string nazwa = ""; //*
            public decimal stan_calk; //*
            public decimal stan_rez;  // zmienne
            public decimal stan_stwierdzony;
            public string jest = ""; //*
            public string uwagi = ""; //*
            public string uzyt = ""; //*
            public int rk_id;
            public int art_id;
            public int mig_id;
            /// <summary>
            /// Nullable, yet the constructor never assigns null; an empty field leaves
            /// DateTime.MinValue.
            /// </summary>
            public DateTime? data_wpisu = DateTime.MinValue;//*
            public DateTime? data_zmiany = DateTime.MinValue;//*
            public decimal cena_zakupu;
            public int art_id_reg; //*
            public bool zablokowany; //*
            public string regal = ""; //*
            public string zerowanie = "";

            /// <summary>
            /// Same layout as CLArtRem without the WZ column, so the reserved quantity and every
            /// later field sit one position earlier and the line needs at least 17 fields; there is
            /// no czy_roznica field.
            /// </summary>
            public CLArtRemKomis(string linia, decimal stanrez)
            {
                string[] lin = linia.Split('|');
                art_id = int.Parse(lin[0]);
                lokalizacja = lin[1];
                prefiks = lin[2];
                indeks = lin[3];
                nazwa = lin[4];

                stan_calk = lin[5].ToDecimal();


                // jeżeli funkcja dostała STANREZ = -100000 to musi napisac nową rezerwację
                // jeżeli dostała inna wartość np. 0 to musi zapisać po staremu migawkę

                if (stanrez == -100000)// nowa rezerwacja
                {
                    stan_rez = lin[6].ToDecimal();
                }
                else
                {
                    stan_rez = stanrez;
                }

                stan_stwierdzony = lin[7].ToDecimal();

                uwagi = lin[8];

                uzyt = lin[9];

                if (lin[10] != "")
                    data_zmiany = lin[10].ToDateTime();

                if (lin[11] != "")
                    data_wpisu = lin[11].ToDateTime();

                rk_id = lin[12].ToInt();
                mig_id = lin[13].ToInt();

                cena_zakupu = lin[14].ToDecimal();

                // Field 15 here plays the role of field 17 in CLArtRem: any non-empty text marks
                // the item as blocked.
                if (lin[15] != "")
                    zablokowany = true;

                regal = lin[16];
            }


            /// <summary>
            /// Subtracts stan_calk directly, since this class has no WZ quantity: stan_calk 8 and
            /// stan_stwierdzony 10 give 2, a surplus.
            /// </summary>
            public decimal Roznica // czyli Stan Stwierdzony minus Stan Całkowity
            {
                get
                {
                    return (this.stan_stwierdzony - this.stan_calk);
                }
            }
            public decimal IloscNiedoboru
            {
                get
                {
                    if (this.Roznica < 0) return this.Roznica;
                    return 0;
                }
            }
            public decimal IloscNadwyzek
            {
                get
                {
                    if (this.Roznica > 0) return this.Roznica;
                    return 0;
                }
            }
            public decimal WartoscNiedoboru
            {
                get
                {
                    return Math.Round(this.IloscNiedoboru * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }
            public decimal WartoscNadwyzek
            {
                get
                {
                    return Math.Round(this.IloscNadwyzek * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }
            public decimal WartoscPoRemanencie
            {
                get
                {
                    return Math.Round(this.stan_stwierdzony * this.cena_zakupu, 2, MidpointRounding.AwayFromZero);
                }
            }

        }
        #endregion

		#region Enumeratory


        /// <summary>
        /// Members take integer values from 0 in declaration order, LOKALIZACJA 0 through
        /// STAN_CALKOWITY_LOKALIZACJI 18, so inserting or moving a member shifts every value after
        /// it.
        /// </summary>
        private enum ArtykColumnOrder
        {
            LOKALIZACJA,
            REGAL,
            PREFIKS,
            INDEKS,
            PREFIKS_INDEKS,
            NAZWA,
            STAN_CALKOWITY,
            STAN_MINUS_WZ,
            STAN_REZ,
            STAN_WZ,
            STAN_STWIERDZONY,
            ROZNICA,
            DATA_ZMIANY,
            UZYTKOWNIK,
            DATA_WPISU,
            UWAGI,
            NR_MIGAWKI,
            ZEROWANIE,
            STAN_CALKOWITY_LOKALIZACJI,
        }
        /// <summary>
        /// The shorter variants have their own numbering: STAN_STWIERDZONY is 5 here but 10 in
        /// ArtykColumnOrder, so values from different enums are not interchangeable.
        /// </summary>
        private enum ArtykColumnOrderCz
        {
            LOKALIZACJA,
            PREFIKS,
            INDEKS,
            NAZWA,
            STAN_CALKOWITY_LOKALIZACJI,
            STAN_STWIERDZONY,
            ROZNICA,
            UZYTKOWNIK,
        }
        private enum ArtykColumnOrderCzPlus
        {
            LOKALIZACJA,
            PREFIKS,
            INDEKS,
            NAZWA,
            STAN_STWIERDZONY,
            UZYTKOWNIK,
        }
        private enum DokumentyColumnOrder
        {
            NUMER_DOK,
            NUMER_POWIAZANEGO,
            DATA,
            WARTOSC,
            WYDRUKOWANY,
            UWAGI,
        }
        private enum ZapytanieStrona
        {
            STRONA_FIRST,
            STRONA_LAST,
            STRONA_DOWN,
            STRONA_UP,
            KLAWISZ,
            DATA,
            ODSWIEZ
        }

        #endregion

    }
}
