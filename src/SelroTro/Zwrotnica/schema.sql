-- Database schema of the stocktake module and of the main program's tables the module uses.
-- Column names and aliases (a = articles, m = warehouse stock, rs = snapshot) are the ones the
-- SQL fragments built by the forms use (FmFiltrArt, FmFiltrMigawka, sorting).
CREATE EXTENSION IF NOT EXISTS citext;

CREATE TABLE filie (
    filia_id    integer PRIMARY KEY,
    skrot       text NOT NULL,
    nazwa       text NOT NULL
);

CREATE TABLE magazyny (
    nr_magazynu       integer PRIMARY KEY,
    filia_id          integer NOT NULL REFERENCES filie,
    nazwa             text NOT NULL,
    glowny            boolean NOT NULL DEFAULT false,
    obsluga_terminali boolean NOT NULL DEFAULT false,
    pgwd              boolean NOT NULL DEFAULT false,
    aktywny           boolean NOT NULL DEFAULT true
);

CREATE TABLE waluty (
    nr_waluty   integer PRIMARY KEY,
    symbol      text NOT NULL,
    domyslna    boolean NOT NULL DEFAULT false
);

CREATE TABLE podmiot (
    nazwa       text NOT NULL,
    ulica       text NOT NULL DEFAULT '',
    nr_domu     text NOT NULL DEFAULT '',
    nr_lokalu   text NOT NULL DEFAULT '',
    kod         text NOT NULL DEFAULT '',
    miasto      text NOT NULL DEFAULT '',
    nip         text NOT NULL DEFAULT ''
);

CREATE TABLE uzytkownicy (
    uzyt_id       serial PRIMARY KEY,
    login         citext NOT NULL UNIQUE,
    nazwisko_imie text NOT NULL DEFAULT '',
    admin         boolean NOT NULL DEFAULT false,
    filia_id      integer REFERENCES filie
);

-- User rights: action codes (RED, REZ, REP, PMG, ...). An admin has all of them.
CREATE TABLE prawa (
    uzyt_id     integer NOT NULL REFERENCES uzytkownicy,
    kod         text NOT NULL,
    PRIMARY KEY (uzyt_id, kod)
);

CREATE TABLE kontrahenci (
    kontr_id    serial PRIMARY KEY,
    nazwa       text NOT NULL
);

CREATE TABLE artykuly (
    art_id          serial PRIMARY KEY,
    prefiks         citext NOT NULL,
    indeks          citext NOT NULL,
    nazwa           citext NOT NULL DEFAULT '',
    jednostka       text NOT NULL DEFAULT 'szt',
    stawka_vat      numeric(5,2) NOT NULL DEFAULT 23,
    cena_detaliczna numeric(14,2) NOT NULL DEFAULT 0,
    UNIQUE (prefiks, indeks)
);

CREATE TABLE kody_kreskowe (
    kod         text PRIMARY KEY,
    art_id      integer NOT NULL REFERENCES artykuly
);

-- An article's stock in a warehouse: book stock, LZ (stan_wz), reservations, location, zone, shelf.
CREATE TABLE magazyn_artykul (
    art_id             integer NOT NULL REFERENCES artykuly,
    nr_magazynu        integer NOT NULL REFERENCES magazyny,
    lokalizacja        citext NOT NULL DEFAULT '',
    strefa             citext NOT NULL DEFAULT '',
    lokalizacja_strefa citext NOT NULL DEFAULT '',
    stan_calkowity     numeric(14,3) NOT NULL DEFAULT 0,
    stan_wz            numeric(14,3) NOT NULL DEFAULT 0,
    stan_rezerwacji    numeric(14,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (art_id, nr_magazynu)
);

-- Deliveries (PZ): the purchase price, and how much of the delivery is still in the warehouse.
CREATE TABLE dostawy (
    dost_id      serial PRIMARY KEY,
    art_id       integer NOT NULL REFERENCES artykuly,
    nr_magazynu  integer NOT NULL REFERENCES magazyny,
    nr_pz        text NOT NULL,
    data         timestamp NOT NULL DEFAULT now(),
    cena_zakupu  numeric(14,2) NOT NULL,
    ilosc        numeric(14,3) NOT NULL,
    pozostalo    numeric(14,3) NOT NULL,
    kontr_id     integer REFERENCES kontrahenci
);

-- An article's purchase price from the warehouse's last PZ (0 with no deliveries).
CREATE FUNCTION cena_ostatniej_pz(p_art_id integer, p_nr_magazynu integer) RETURNS numeric
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT cena_zakupu FROM dostawy WHERE art_id = p_art_id AND nr_magazynu = p_nr_magazynu
                     ORDER BY data DESC, dost_id DESC LIMIT 1), 0)
$$;

-- Customer reservations (RZ).
CREATE TABLE rezerwacje (
    rez_id       serial PRIMARY KEY,
    art_id       integer NOT NULL REFERENCES artykuly,
    nr_magazynu  integer NOT NULL REFERENCES magazyny,
    ilosc        numeric(14,3) NOT NULL,
    nr_dokumentu text NOT NULL
);

-- Stocktake snapshot: the frozen book stock of the counted articles, a row per article and warehouse.
CREATE TABLE remanent_migawka (
    rs_id              serial PRIMARY KEY,
    mig_id             integer NOT NULL,
    nr_magazynu        integer NOT NULL REFERENCES magazyny,
    art_id             integer NOT NULL REFERENCES artykuly,
    prefiks_rem        citext NOT NULL,
    indeks_rem         citext NOT NULL,
    prefiks_indeks_rem citext NOT NULL,
    nazwa_rem          citext NOT NULL,
    strefa_rem         citext NOT NULL DEFAULT '',
    regal_rem          citext NOT NULL DEFAULT '',
    stan_calkowity     numeric(14,3) NOT NULL DEFAULT 0,
    stan_wz            numeric(14,3) NOT NULL DEFAULT 0,
    stan_rezerwacji    numeric(14,3) NOT NULL DEFAULT 0,
    stan_stwierdzony   numeric(14,3) NOT NULL DEFAULT 0,
    cena_zakupu        numeric(14,2) NOT NULL DEFAULT 0,
    uwagi              text NOT NULL DEFAULT '',
    uzyt_id            integer REFERENCES uzytkownicy,
    data_wpisu         timestamp(0) NOT NULL DEFAULT now(),
    data_zmiany        timestamp(0),
    zerowanie          boolean NOT NULL DEFAULT false,
    blokada_uzyt_id    integer REFERENCES uzytkownicy,
    UNIQUE (nr_magazynu, art_id)
);
CREATE SEQUENCE remanent_migawka_mig_id;

-- The snapshot with the columns the list sorts and filters by (login_rem, roznica).
CREATE VIEW v_remanent_migawka AS
SELECT r.*, coalesce(u.login, '')::citext AS login_rem,
       r.stan_stwierdzony - (r.stan_calkowity - r.stan_wz) AS roznica,
       coalesce(b.login, '')::text AS blokada_login
FROM remanent_migawka r
LEFT JOIN uzytkownicy u ON u.uzyt_id = r.uzyt_id
LEFT JOIN uzytkownicy b ON b.uzyt_id = r.blokada_uzyt_id;

-- Warehouse locations counted on the terminals (the partial stocktake, or with komis the
-- consignment one). The terminals and the locations window set the status: the letters that
-- FmStatusLokalizacji filters by (null: not counted).
CREATE TABLE lokalizacje (
    lok_id          serial PRIMARY KEY,
    nr_magazynu     integer NOT NULL REFERENCES magazyny,
    nazwa           citext NOT NULL,
    komis           boolean NOT NULL DEFAULT false,
    status          char(1),
    uzyt_id         integer REFERENCES uzytkownicy,
    data            timestamp(0),
    UNIQUE (nr_magazynu, nazwa, komis)
);

-- Consignment stocktake: items of a warehouse under a consignment stocktake, counted on terminals.
CREATE TABLE remanent_komis (
    rk_id            serial PRIMARY KEY,
    nr_magazynu      integer NOT NULL REFERENCES magazyny,
    lokalizacja      citext NOT NULL DEFAULT '',
    art_id           integer NOT NULL REFERENCES artykuly,
    stan_calkowity   numeric(14,3) NOT NULL DEFAULT 0,
    stan_stwierdzony numeric(14,3),
    cena_zakupu      numeric(14,2) NOT NULL DEFAULT 0,
    uzyt_id          integer REFERENCES uzytkownicy,
    data             timestamp(0),
    zamkniety        boolean NOT NULL DEFAULT false
);

-- Stocktake documents: PlusR (rodzaj N) and MinR (rodzaj Y). Status Z open, W issued,
-- S cancelled; edycja_id <> 0: the document is open for editing by that user.
CREATE TABLE dokumenty (
    dok_id             serial PRIMARY KEY,
    rodzaj             char(1) NOT NULL,
    numer              text NOT NULL DEFAULT '',
    nr_dok_powiazanego text NOT NULL DEFAULT '',
    filia_id           integer NOT NULL REFERENCES filie,
    nr_magazynu        integer REFERENCES magazyny,
    data_wystawienia   timestamp NOT NULL DEFAULT now(),
    netto              numeric(14,2) NOT NULL DEFAULT 0,
    vat                numeric(14,2) NOT NULL DEFAULT 0,
    stan_wydrukowania  char(1) NOT NULL DEFAULT 'N',
    uwagi              text NOT NULL DEFAULT '',
    status             char(1) NOT NULL DEFAULT 'Z',
    edycja_id          integer NOT NULL DEFAULT 0,
    znacznik           integer NOT NULL DEFAULT 0,
    kontr_id           integer NOT NULL DEFAULT 0,
    nr_waluty          integer NOT NULL DEFAULT 1,
    komis              boolean NOT NULL DEFAULT false,
    uzyt_id            integer REFERENCES uzytkownicy
);

CREATE TABLE pozycje (
    poz_id       serial PRIMARY KEY,
    dok_id       integer NOT NULL REFERENCES dokumenty ON DELETE CASCADE,
    art_id       integer NOT NULL REFERENCES artykuly,
    ilosc        numeric(14,3) NOT NULL,
    cena_netto   numeric(14,2) NOT NULL DEFAULT 0,
    stawka_vat   numeric(5,2) NOT NULL DEFAULT 23
);

-- Scans of snapshot rows and the change history of records.
-- A scan: a quantity added to the counted quantity of a snapshot row.
CREATE TABLE remanent_skany (
    rskan_id    serial PRIMARY KEY,
    rs_id       integer NOT NULL REFERENCES remanent_migawka ON DELETE CASCADE,
    ilosc       integer NOT NULL,
    uzyt_id     integer REFERENCES uzytkownicy,
    data        timestamp(0) NOT NULL DEFAULT now()
);

-- Change history: a record's (tabela, rekord_id) field value before a change, who changed it and when.
CREATE TABLE historia_zmian (
    hz_id       serial PRIMARY KEY,
    tabela      text NOT NULL,
    rekord_id   integer NOT NULL,
    pole        text NOT NULL,
    wartosc     text NOT NULL,
    uzyt_id     integer REFERENCES uzytkownicy,
    data        timestamp(0) NOT NULL DEFAULT now()
);

-- Partial stocktake. The terminals write the location's snapshot (the article's quantity in the
-- location when counting starts) and the scans; the window locks a snapshot row while its scans
-- are shown.
CREATE TABLE remanent_czesciowy (
    rc_id           serial PRIMARY KEY,
    lok_id          integer NOT NULL REFERENCES lokalizacje,
    art_id          integer NOT NULL REFERENCES artykuly,
    stan            numeric(14,3) NOT NULL DEFAULT 0,
    uzyt_id         integer REFERENCES uzytkownicy,
    data            timestamp(0) NOT NULL DEFAULT now(),
    blokada_uzyt_id integer REFERENCES uzytkownicy,
    UNIQUE (lok_id, art_id)
);

CREATE TABLE remanent_czesciowy_skan (
    rcs_id      serial PRIMARY KEY,
    lok_id      integer NOT NULL REFERENCES lokalizacje,
    art_id      integer NOT NULL REFERENCES artykuly,
    ilosc       numeric(14,3) NOT NULL,
    uzyt_id     integer REFERENCES uzytkownicy,
    data        timestamp(0) NOT NULL DEFAULT now()
);

-- The rows the program needs to start: a branch, a warehouse, a currency, the company, an admin.
INSERT INTO filie VALUES (1, 'CEN', 'Centrala');
INSERT INTO magazyny (nr_magazynu, filia_id, nazwa, glowny) VALUES (1, 1, 'Magazyn główny', true);
INSERT INTO waluty VALUES (1, 'PLN', true);
INSERT INTO podmiot (nazwa) VALUES ('Firma');
INSERT INTO uzytkownicy (login, nazwisko_imie, admin, filia_id) VALUES ('admin', 'Administrator', true, 1);
