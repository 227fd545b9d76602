-- The tables and views that DB.cs and Vozidla.aspx query, with the lookup rows the pages offer.
-- Runs in MariaDB's Oracle mode (stubs/mariadb.cnf); run.sh loads it on the first start.

CREATE TABLE a_opravneni (id_opravneni INT PRIMARY KEY, opravneni VARCHAR(20));
INSERT INTO a_opravneni VALUES (1, 'A'), (2, 'B'), (3, 'C'), (4, 'D'), (5, 'BE'), (6, 'CE');

CREATE TABLE a_uzivatele (
  id_uzivatele INT AUTO_INCREMENT PRIMARY KEY, jmeno VARCHAR(50), prijmeni VARCHAR(50), uziv_jmeno VARCHAR(50),
  heslo VARCHAR(50), vytvoren_uziv DATE, e_mail VARCHAR(100), mobil VARCHAR(30), km INT, delka INT,
  id_opravneni INT, id_prava INT);

CREATE TABLE a_typ_inzeratu (id_typinzeratu INT PRIMARY KEY, nazev_inzeratu VARCHAR(30));
INSERT INTO a_typ_inzeratu VALUES (1, 'Nabídka'), (2, 'Poptávka');

CREATE TABLE a_typ_dopravy (id_typdopravy INT PRIMARY KEY, doprava VARCHAR(30));
INSERT INTO a_typ_dopravy VALUES (1, 'Osobní'), (2, 'Nákladní');

CREATE TABLE a_mesta (id_mesta INT PRIMARY KEY, nazev_mesta VARCHAR(50));
INSERT INTO a_mesta VALUES (1, 'Praha'), (2, 'Brno'), (3, 'Ostrava'), (4, 'Plzeň'), (5, 'Liberec'), (6, 'Olomouc'),
  (7, 'České Budějovice'), (8, 'Hradec Králové'), (9, 'Pardubice'), (10, 'Zlín'), (11, 'Jihlava'), (12, 'Karlovy Vary');

CREATE TABLE a_znacky (id_znacky INT PRIMARY KEY, znacka VARCHAR(30));
INSERT INTO a_znacky VALUES (1, 'Škoda'), (2, 'Volkswagen'), (3, 'Ford'), (4, 'Renault'), (5, 'Mercedes-Benz'), (6, 'Iveco'),
  (7, 'Tatra'), (8, 'Peugeot');

CREATE TABLE a_barvy (id_barvy INT PRIMARY KEY, barva VARCHAR(30));
INSERT INTO a_barvy VALUES (1, 'bílá'), (2, 'černá'), (3, 'červená'), (4, 'modrá'), (5, 'stříbrná'), (6, 'zelená');

CREATE TABLE a_typ (id_typ INT PRIMARY KEY, typ VARCHAR(30));
INSERT INTO a_typ VALUES (1, 'osobní'), (2, 'dodávka'), (3, 'nákladní'), (4, 'autobus');

CREATE TABLE a_typ_hmotnost (id_typhmotnost INT PRIMARY KEY, hmotnost VARCHAR(30));
INSERT INTO a_typ_hmotnost VALUES (1, 'do 3,5 t'), (2, '3,5 - 7,5 t'), (3, '7,5 - 12 t'), (4, 'nad 12 t');

-- volnenm: the free space in m3, what reservations of cargo space are counted in
CREATE TABLE a_volne_misto (id_volnemisto INT PRIMARY KEY, volne VARCHAR(30), volnenm DECIMAL(10,2));
INSERT INTO a_volne_misto VALUES (1, '1 m3', 1), (2, '2 m3', 2), (3, '5 m3', 5), (4, '10 m3', 10), (5, '20 m3', 20), (6, '40 m3', 40);

CREATE TABLE a_vozidla (
  id_vozidlo INT AUTO_INCREMENT PRIMARY KEY, id_uzivatele INT, id_znacka INT, model VARCHAR(50), id_typ INT,
  id_typhmotnost INT, id_barvy INT);

CREATE TABLE a_inzeraty (
  id_inzeratu INT AUTO_INCREMENT PRIMARY KEY, id_uzivatele INT, id_typinzeratu INT, id_typdopravy INT,
  id_misto_odkud INT, id_misto_pres INT, id_misto_kam INT, cena DECIMAL(10,2), pocetosob INT, id_volnemisto INT,
  id_vozidlo INT, poznamka VARCHAR(500), vytvoreno DATE, datum DATE);

CREATE TABLE a_reakce (
  id_reakce INT AUTO_INCREMENT PRIMARY KEY, id_uzivatele INT, id_inzeratu INT, pocet_mist INT, pozn VARCHAR(500),
  id_volnemisto INT, id_uzivatelezr INT);

CREATE VIEW a_odkud AS SELECT i.id_inzeratu, m.nazev_mesta odkud FROM a_inzeraty i JOIN a_mesta m ON m.id_mesta = i.id_misto_odkud;
CREATE VIEW a_kam AS SELECT i.id_inzeratu, m.nazev_mesta kam FROM a_inzeraty i JOIN a_mesta m ON m.id_mesta = i.id_misto_kam;
CREATE VIEW a_pres AS SELECT i.id_inzeratu, m.nazev_mesta pres FROM a_inzeraty i JOIN a_mesta m ON m.id_mesta = i.id_misto_pres;
-- the space an ad offers, and the space its reactions ask for (one row per ad)
CREATE VIEW Inzerovano AS SELECT i.id_inzeratu, v.volnenm inz_misto FROM a_inzeraty i JOIN a_volne_misto v ON v.id_volnemisto = i.id_volnemisto;
CREATE VIEW Pozadovane AS SELECT r.id_inzeratu, SUM(v.volnenm) poz_misto FROM a_reakce r JOIN a_volne_misto v ON v.id_volnemisto = r.id_volnemisto GROUP BY r.id_inzeratu;
