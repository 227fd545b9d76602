/*
 * Runs Oracle queries and statements for a web application's listings (a_inzeraty), the rows of
 * a_reakce attached to them, vehicles, users and lookup tables. Each public method builds SQL,
 * binds values through Parametr and passes it to one of two helpers: TableDataLoad fills a
 * DataTable, and UPDATE_SELECT_DELETE_SQL runs a statement that returns no rows. Every helper call
 * opens and closes its own OracleConnection from ConnString, so no connection is held between
 * calls. The logged-in user lives in session state and the page grid lives in HttpContext.Items.
 * The static fields aInzeraty, GridRowFocused, userPass and InzeratyRowState are each a single
 * value for the whole application. Passwords are stored as base64 of a 16-byte random salt
 * followed by 16 bytes of PBKDF2-SHA256 output.
 */
using System.Web.UI.WebControls;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Web.UI;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;

namespace VytezovaniVozidel
{
    /// <summary>
    /// Most methods call the helpers through I, not through this, so they use the singleton's
    /// ConnString whichever instance they are called on.
    /// </summary>
    public class DB
    {
        
        /// <summary>
        /// Holds only the select list and joins, with no WHERE or GROUP BY; DT_INZERATY(string)
        /// appends both. The a_reakce subquery sums pocet_mist per listing before the join, so that
        /// join adds at most one row per listing. zbyva is pocetosob minus the reserved seats; for
        /// example, pocetosob 4 and a summed pocet_mist of 3 give 1. The inner joins drop any
        /// listing that lacks a user, type, transport, a_odkud row or a_kam row.
        /// </summary>
        private const string sqlInzeraty = @"SELECT
a_inzeraty.ID_INZERATU,
jmeno || ' ' || prijmeni as JMENO,inz_misto,
barva,uziv_jmeno,
e_mail,hmotnost,
mobil,km,delka,
nazev_inzeratu,cena,poznamka,
doprava,
datum,
odkud,
pres,
kam,
pocetOsob,
volne,
znacka,
model,typ,

(pocetosob - sum(nvl(pocet_mist,0))) zbyva,
sum(pocet_mist) rezervovano,
(inz_misto  - sum(nvl(poz_misto,0))) rozdil


FROM a_inzeraty
join a_uzivatele on a_uzivatele.id_uzivatele=a_inzeraty.id_uzivatele
join a_typ_inzeratu on a_typ_inzeratu.id_typinzeratu=a_inzeraty.id_typinzeratu
join a_typ_dopravy on a_typ_dopravy.id_typdopravy=a_inzeraty.id_typdopravy
join a_odkud on a_odkud.id_inzeratu = a_inzeraty.id_inzeratu
join a_kam on a_kam.id_inzeratu = a_inzeraty.id_inzeratu
left join a_pres on a_pres.id_inzeratu = a_inzeraty.id_inzeratu
left join a_vozidla on a_vozidla.id_vozidlo = a_inzeraty.id_vozidlo
left join a_znacky on a_znacky.id_znacky=a_vozidla.id_znacka
left join a_barvy on a_barvy.id_barvy =a_vozidla.id_barvy
left join a_typ on a_typ.id_typ=a_vozidla.id_typ
left join a_typ_hmotnost on a_typ_hmotnost.id_typhmotnost = a_vozidla.id_typhmotnost
left join a_Volne_misto on a_volne_misto.id_volnemisto=a_inzeraty.id_volnemisto
left join (select id_inzeratu, sum(pocet_mist) pocet_mist from a_reakce group by id_inzeratu) a_reakce on a_reakce.id_inzeratu=a_inzeraty.id_inzeratu

left join Inzerovano on Inzerovano.id_inzeratu = a_inzeraty.id_inzeratu
left join Pozadovane on Pozadovane.id_inzeratu = Inzerovano.id_inzeratu
";
        /// <summary>
        /// Used for a user's own listings, and DT_INZERATY(int) appends the filter. Because
        /// a_reakce is left-joined, count(a_reakce.id_reakce) counts only matching rows, so a
        /// listing with no reactions gets pocet 0.
        /// </summary>
        private const string AddInzeraty = @"SELECT 
a_inzeraty.id_inzeratu, 
cena, 
pocetosob, 
poznamka, 
datum,
Odkud, 
Kam, 
Pres, 
a_inzeraty.id_typdopravy, 
nazev_inzeratu, 
doprava, 
a_inzeraty.id_typinzeratu,  
a_inzeraty.id_volnemisto,  
volne,  
a_inzeraty.id_vozidlo, 
model, 
typ, 
znacka, 
hmotnost, 
count(a_reakce.id_reakce) pocet
FROM a_inzeraty
join a_odkud on a_odkud.id_inzeratu = a_inzeraty.id_inzeratu
join a_kam on a_kam.id_inzeratu = a_inzeraty.id_inzeratu
join a_typ_dopravy on a_typ_dopravy.id_typdopravy=a_inzeraty.id_typdopravy
join a_typ_inzeratu on a_typ_inzeratu.id_typinzeratu=a_inzeraty.id_typinzeratu
left join a_pres on a_pres.id_inzeratu = a_inzeraty.id_inzeratu
left join a_Volne_misto on a_volne_misto.id_volnemisto=a_inzeraty.id_volnemisto
left join a_vozidla on a_vozidla.id_vozidlo = a_inzeraty.id_vozidlo
left join a_typ on a_typ.id_typ=a_vozidla.id_typ
left join a_typ_hmotnost on a_typ_hmotnost.id_typhmotnost = a_vozidla.id_typhmotnost
left join a_znacky on a_znacky.id_znacky=a_vozidla.id_znacka
left join a_reakce on a_reakce.id_inzeratu=a_inzeraty.id_inzeratu
";
        
        /// <summary>
        /// DS_VOZIDLA appends a WHERE clause to this text, which is why it ends in a space.
        /// </summary>
        private const string sqlVozidla = @"SELECT * FROM A_VOZIDLA ";
        /// <summary>
        /// Static, so one value is shared by every session and request in the application.
        /// </summary>
        public static DataTable aInzeraty;
        public static int GridRowFocused;
        /// <summary>
        /// TableDataLoad and UPDATE_SELECT_DELETE_SQL build a new OracleConnection from this string
        /// on every call.
        /// </summary>
        public string ConnString =
                "Data Source=oracle.example/oracle10;Persist Security Info=True;User ID=DB_USER;Password=DB_PASSWORD;Unicode=True";


        public ASPxGridView Grid_Inzeraty // grid inzerátů právě zpracovávané stránky Default
        {
            // Items lasts only for the current request, so the getter returns null until a page
            // assigns the grid during that same request.
            get { return (ASPxGridView)HttpContext.Current.Items["Grid_Inzeraty"]; }
            set { HttpContext.Current.Items["Grid_Inzeraty"] = value; }
        }
        
        #region Singleton
        /// <summary>
        /// Created once when the type is first used, so all requests share this instance.
        /// </summary>
        private static DB i = new DB();
        public static DB I
        {
            get
            {
                return i;
            }
        }
        #endregion;
        
        /// <summary>
        /// If the connection fails to open, the boolean from TableDataLoad is ignored and an empty
        /// table with no columns is returned. The same holds for the other lookup loaders below.
        /// </summary>
        public DataTable DT_TypInzeratu()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT nazev_inzeratu  FROM a_typ_inzeratu  ");

            return dt;
        }
        public DataTable DT_TypDopravy()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT doprava FROM a_typ_dopravy ");
            return dt;
        }
        public DataTable DT_TypVozu()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT typ FROM a_typ ");
            return dt;
        }
        public DataTable DT_OPRAVNENI()
        {
            string sql = "SELECT opravneni,id_opravneni  FROM a_opravneni";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql);
            return dt;
        }
        public DataTable DT_ZNACKY()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, " SELECT  id_znacky, znacka FROM a_znacky");
            return dt;
        }
        public DataTable DT_BARVY()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, " SELECT  id_barvy, barva FROM a_barvy");
            return dt;
        }
        /// <summary>
        /// ProviderName makes the data source use the OracleClient factory. IDuzivatel is formatted
        /// into the WHERE text with its ToString value.
        /// </summary>
        public SqlDataSource DS_VOZIDLA(object IDuzivatel)
        {
            SqlDataSource sds = new SqlDataSource(ConnString, sqlVozidla + string.Format(" WHERE ID_UZIVATELE = {0}", IDuzivatel));
            sds.ProviderName = "System.Data.OracleClient";
            return sds;
        }
        /// <summary>
        /// Returns the seats still free, not a count of reservations. For example, pocetosob 5 with
        /// reactions of 2 and 1 seats gives 5 - 3 = 2. With no reactions, the left join gives one
        /// null pocet_mist, nvl turns it into 0 and the result equals pocetosob. A null zbyva
        /// returns 0. Rows[0] is read without a count check, so an id that matches no listing
        /// throws.
        /// </summary>
        public int PocetRezervaci(object IDinz)
        {
            int value = 0;
            string sql = "select a_inzeraty.id_inzeratu, pocetosob, (pocetosob - sum(nvl(pocet_mist,0))) zbyva from a_inzeraty left join a_reakce on a_reakce.id_inzeratu=a_inzeraty.id_inzeratu where a_inzeraty.id_inzeratu = :id_inzeratu GROUP BY a_inzeraty.id_inzeratu, pocetosob ";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("id_inzeratu", IDinz));
            if (Convert.IsDBNull(dt.Rows[0]["ZBYVA"]))
            {
                return 0;
            }
            value = Convert.ToInt32(dt.Rows[0]["ZBYVA"]);
            return value;
        }
        /// <summary>
        /// Same pattern as PocetRezervaci, but on inz_misto and poz_misto, and it returns a double.
        /// For example, inz_misto 10 with poz_misto values 3.5 and 2 gives 4.5. It also throws when
        /// no listing matches.
        /// </summary>
        public double PocetRezervaciNakladni(object IDinz)
        {
            double value = 0;
            string sql = "select a_inzeraty.id_inzeratu,inz_misto, inz_misto  - sum(nvl(poz_misto,0)) rozdil from a_inzeraty left join Inzerovano on Inzerovano.id_inzeratu = a_inzeraty.id_inzeratu left join Pozadovane on Pozadovane.id_inzeratu = Inzerovano.id_inzeratu where a_inzeraty.id_inzeratu = :id_inzeratu group by a_inzeraty.id_inzeratu, inz_misto ";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("id_inzeratu", IDinz));
            if (Convert.IsDBNull(dt.Rows[0]["ROZDIL"]))
            {
                return 0;
            }
            value = Convert.ToDouble(dt.Rows[0]["ROZDIL"]);
            return value;
        }
        public static int userID // přihlášený uživatel dané session
        {
            // -1 means no user is logged in for this session. The cast requires that an int was
            // stored.
            get { object id = HttpContext.Current.Session["loged_IDuser"]; return id == null ? -1 : (int)id; }
            set { HttpContext.Current.Session["loged_IDuser"] = value; }
        }
        public static string userName
        {
            // Returns null when nothing has been set for the session.
            get { return (string)HttpContext.Current.Session["loged_userName"]; }
            set { HttpContext.Current.Session["loged_userName"] = value; }
        }
        /// <summary>
        /// Static, not per session, so every user sees the last value assigned.
        /// </summary>
        public static string userPass;
        public DataTable DT_MESTA()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT nazev_mesta,id_mesta  FROM a_mesta  order by nazev_mesta ");
            return dt;
        }
        public DataTable DT_TYP_HMOTNOST()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT id_typhmotnost, hmotnost FROM a_typ_hmotnost");
            return dt;
        }
        public DataTable DT_TYP()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT ID_TYP, TYP FROM A_TYP");
            return dt;
        }
        public DataTable DT_VOLNE_MISTO()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT id_volnemisto,volne FROM a_volne_misto");
            return dt;
        }
        public DataTable DT_VOLNE()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT volne FROM a_volne_misto");
            return dt;
        }
        public DataTable DT_ZNACKA()
        {
            // Filters by the session's userID. When no one is logged in this is -1.
            string sql = string.Format("SELECT a_vozidla.id_vozidlo,a_vozidla.id_znacka, znacka, model, typ, hmotnost from a_vozidla left join a_znacky on a_znacky.id_znacky=a_vozidla.id_znacka left join a_typ on a_typ.id_typ = a_vozidla.id_typ left join a_typ_hmotnost on a_typ_hmotnost.id_typhmotnost = a_vozidla.id_typhmotnost where id_uzivatele = {0}", userID);
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql);
            return dt;
        }
        public DataTable DT_VOZIDLA()
        {
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, @"SELECT id_vozidlo, model FROM a_vozidla");
            return dt;
        }
        public DataTable DT_INZERATY(int id_uzivatele)
        {
            // The GROUP BY must list every non-aggregate column of AddInzeraty because of count().
            // Adding a column there means adding it here too. Results are newest first.
            string w = string.Format("WHERE a_inzeraty.id_uzivatele = {0} GROUP BY a_inzeraty.id_inzeratu, cena, pocetosob, poznamka, datum, Odkud, Kam, Pres, a_inzeraty.id_typdopravy, nazev_inzeratu, doprava, a_inzeraty.id_typinzeratu, a_inzeraty.id_volnemisto, volne, a_inzeraty.id_vozidlo, model, typ, znacka, hmotnost ORDER BY datum desc", id_uzivatele);
            
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, AddInzeraty + w);
            return dt;
        }
        public double DT_VOLNE_ID(object IDmaster)
        {
            double value = 0;
            // A null id returns 0 without querying. A non-null id that matches no row throws at
            // Rows[0].
            if (IDmaster == null) return value;
            string sql = "  select volnenm from a_volne_misto where id_volnemisto = :id_volnemisto ";
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("id_volnemisto", IDmaster));
            if (Convert.IsDBNull(dt.Rows[0]["VOLNENM"]))
            {
                return 0;
            }
            value = Convert.ToDouble(dt.Rows[0]["VOLNENM"]);
            return value;
        }
        public DataTable DT_INZERATY()
        {
            // An empty filter leaves only the date condition, so all listings dated after sysdate
            // are returned.
            string w = "";
            return DT_INZERATY(w);
        }
        public DataTable DT_REAKCE(object IDmaster)
        {
            DataTable dt = new DataTable();
            // The inner join to a_uzivatele drops any reaction whose user row is missing.
            // a_volne_misto is left-joined, so volne may be null.
            I.TableDataLoad(dt, @"SELECT a_reakce.*,jmeno || ' ' || prijmeni as JMENO, uziv_jmeno, e_mail,mobil, volne FROM a_reakce JOIN a_uzivatele ON a_uzivatele.id_uzivatele=a_reakce.id_uzivatele left join a_Volne_misto on a_volne_misto.id_volnemisto=a_reakce.id_volnemisto  WHERE ID_INZERATU = :id_inzeratu ", Parametr("id_inzeratu", IDmaster));
            return dt;
        }
        public DataTable DT_INZERATY(string w)
        {
            // w is placed before "where", not after it, so it can only be text that is valid at
            // that point (for example extra joins) or empty. Only listings dated after sysdate are
            // returned, oldest first. The GROUP BY must match the non-aggregate columns of
            // sqlInzeraty.
            string sql = string.Format(@" {0} where datum > sysdate GROUP BY a_inzeraty.ID_INZERATU, jmeno || ' ' || prijmeni,inz_misto,barva,uziv_jmeno, e_mail, hmotnost, mobil, km, delka, nazev_inzeratu, cena, poznamka, doprava, datum, odkud, pres, kam, pocetOsob, volne, znacka, model, typ  ORDER BY datum ", w);
                
            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sqlInzeraty + sql);
            return dt;
        }
        public static int GetID_MESTA(string text)
        {
            DataTable dt = new DataTable();
            int value = 0;

            I.TableDataLoad(dt, "SELECT id_mesta  FROM a_mesta WHERE nazev_mesta = :nazev_mesta", Parametr("nazev_mesta", text));
            // Returns 0 when the name is unknown. If names repeat, the first returned row wins.
            if (dt.Rows.Count == 0) return 0;
            value = Convert.ToInt32(dt.Rows[0][0]);

            return value;
        }
        public int GetNewIDAInzeraty()
        {
            // Returns the highest existing id, not a new one. MAX always yields one row, so -1
            // comes only from a failed open. On an empty table the row holds NULL and
            // Convert.ToInt32 throws.
            string sql = "SELECT MAX(ID_Inzeratu) MaxID FROM A_Inzeraty";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql);
            if (dt.Rows.Count == 0)
                return -1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }
        public int GetCountIDAInzeraty()
        {
            string sql = "SELECT COUNT(*) pocet FROM A_Inzeraty where ID_UZIVATELE = :id_uzivatele";

            DataTable dt = new DataTable();
            // Counts the listings of the session's user. -1 comes only when the connection fails
            // to open.
            I.TableDataLoad(dt, sql, Parametr("id_uzivatele", userID));
            if (dt.Rows.Count == 0)
                return -1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }
        public bool GetCountRecordReakce(object idInz)
        {
            DataTable dt = new DataTable();
            // Returns true when the listing has no reactions. It also returns true when the id
            // does not exist or the connection fails to open.
            I.TableDataLoad(dt, "select  count(a_reakce.id_reakce) from a_inzeraty left join a_reakce on a_reakce.id_inzeratu=a_inzeraty.id_inzeratu where a_inzeraty.id_inzeratu = :id_inzeratu", Parametr("id_inzeratu", idInz));
            if (dt.Rows.Count == 0 || Convert.ToInt32(dt.Rows[0][0]) == 0)
                return true;
            return false;
        }
        public bool GetUsedName(object uzivatel)
        {
            bool value = false;

            // The match is an exact comparison of uziv_jmeno, so whether case matters depends on
            // the database comparison.
            string sql = " SELECT uziv_jmeno FROM a_uzivatele WHERE uziv_jmeno = :uziv_jmeno";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("uziv_jmeno", uzivatel));

            if (dt.Rows.Count > 0)
            {
                value = true;
            }

            return value;
        }
        public DataRow LOGIN(object uzivatel)
        {
            // Returns the whole user row, or null if there is none. No password is checked here,
            // so callers compare it with OveritHeslo.
            string sql = " SELECT * FROM a_uzivatele WHERE uziv_jmeno = :uziv_jmeno";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("uziv_jmeno", uzivatel));

            if (dt.Rows.Count == 0)
                return null;
            return dt.Rows[0];
        }
        public static string HashHesla(object heslo) // Heslo se ukládá jako base64(sůl + PBKDF2 hash)
        {
            // A fresh random salt on every call means two hashes of the same password differ.
            // Convert.ToString turns null into an empty string. The password is trimmed here, but
            // OveritHeslo hashes its argument as given, so a password with surrounding spaces
            // verifies only if the caller trims it first.
            byte[] sul = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(sul);
            return HashHesla(Convert.ToString(heslo).Trim(), sul);
        }
        private static string HashHesla(string heslo, byte[] sul)
        {
            // 10000 iterations of SHA-256. Bytes 0-15 hold the salt and bytes 16-31 hold the first
            // 16 derived bytes. The 32 bytes encode to a 44-character base64 string.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(heslo, sul, 10000, HashAlgorithmName.SHA256))
            {
                byte[] ulozit = new byte[32];
                sul.CopyTo(ulozit, 0);
                kdf.GetBytes(16).CopyTo(ulozit, 16);
                return Convert.ToBase64String(ulozit);
            }
        }
        public static bool OveritHeslo(string heslo, object ulozene) // Porovná heslo s uloženým hashem
        {
            byte[] data;
            // Text that is not base64 returns false. A null ulozene throws on ToString.
            try { data = Convert.FromBase64String(ulozene.ToString()); }
            catch (FormatException) { return false; }
            if (data.Length != 32) return false;
            byte[] sul = new byte[16];
            Array.Copy(data, sul, 16);
            // Recomputes the hash with the stored salt and compares the whole base64 strings, salt
            // included, with ordinary string equality.
            return HashHesla(heslo, sul) == ulozene.ToString();
        }
        public int GetIdUser(string nick)
        {
            string sql = " SELECT id_uzivatele FROM a_uzivatele WHERE uziv_jmeno = :uziv_jmeno";

            DataTable dt = new DataTable();
            I.TableDataLoad(dt, sql, Parametr("uziv_jmeno", nick));

            // -1 for an unknown name, the same value userID uses for no login.
            if (dt.Rows.Count == 0)
                return -1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        private static OracleParameter Parametr(string name, object value)
        {
            // Null or empty text is bound as DBNull, so the column receives NULL. Other values are
            // bound with the type OracleParameter infers from the value, matched by name to the
            // :name markers in the SQL.
            if (value == null || (value is string && (string)value == string.Empty))
                return new OracleParameter(name, DBNull.Value);
            return new OracleParameter(name, value);
        }

        public bool TableDataLoad(DataTable dt, string sql)
        {
            return TableDataLoad(dt, sql, new OracleParameter[0]);
        }

        /// <summary>
        /// Returns false and leaves dt unchanged if Open fails. Errors from ExecuteReader are not
        /// caught and propagate to the caller. Clear followed by Load replaces the rows and takes
        /// columns from the reader. Oracle returns unquoted aliases in upper case, which is why
        /// callers read "ZBYVA", "ROZDIL" and "VOLNENM".
        /// </summary>
        private bool TableDataLoad(DataTable dt, string sql, params OracleParameter[] parameters)
        {
            OracleConnection OracleCon = new OracleConnection(ConnString);
            OracleCommand cmd = new OracleCommand(sql, OracleCon);
            foreach (OracleParameter p in parameters)
                cmd.Parameters.Add(p);

            bool value = true;

            try
            {
                OracleCon.Open();
            }
            catch
            {
                value = false;
                OracleCon.Close();
            }
            if (!value) return value;

            OracleDataReader dataReader = cmd.ExecuteReader();
            dt.Clear();
            dt.Load(dataReader);
            OracleCon.Close();
            return true;
        }
        public object IsEmptyStr(object value)
        {
            // value is typed object, so == compares references and matches the interned empty
            // literal. The result is the four-letter text "null", not DBNull.
            if ((value == "") || (value == string.Empty) || (value == null)) return "null";
            return value;
        }
        public object IsEmptyPozn(object value)
        {
            // Empty text becomes a single space, so Parametr does not bind it as NULL. A null
            // still passes through and becomes DBNull.
            if ((value == "") || (value == string.Empty)) return " ";
            return value;
        }
        /// <summary>
        /// Argument order puts idKAM before idPRES, unlike INSERT_INZERATY. Values bind by name,
        /// and idINZERATU is formatted into the text as an int. The return value is false on any
        /// database error.
        /// </summary>
        public bool UPDATE_INZERATY(object typInzeratu, object typDopravy, object idODKUD, object idKAM, object idPRES, object DATUM, object idVOZIDLO, object CENA, object POZNAMKA, object PO, object idVOLNEMISTO, int idINZERATU)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE  A_INZERATY SET ");
            sb.Append(" ID_TYPINZERATU = :typInzeratu, ");
            sb.Append(" ID_TYPDOPRAVY  = :typDopravy, ");
            sb.Append(" ID_misto_ODKUD = :idOdkud, ");
            sb.Append(" ID_misto_KAM   = :idKam, ");
            sb.Append(" ID_misto_PRES  = :idPres, ");
            sb.Append(" Datum          = :datum, ");
            sb.Append(" ID_vozidlo      = :idVozidlo, ");
            sb.Append(" Cena            = :cena, ");
            sb.Append(" Poznamka        = :poznamka, ");
            sb.Append(" PocetOsob       = :pocetOsob, ");
            sb.Append(" ID_VolneMisto   = :idVolneMisto  ");
            sb.Append(string.Format(" WHERE ID_inzeratu = {0} ", idINZERATU));

            return UPDATE_SELECT_DELETE_SQL(sb.ToString(),
                Parametr("typInzeratu", typInzeratu),
                Parametr("typDopravy", typDopravy),
                Parametr("idOdkud", idODKUD),
                Parametr("idKam", idKAM),
                Parametr("idPres", idPRES),
                Parametr("datum", DATUM),
                Parametr("idVozidlo", idVOZIDLO),
                Parametr("cena", CENA),
                Parametr("poznamka", IsEmptyPozn(POZNAMKA)),
                Parametr("pocetOsob", PO),
                Parametr("idVolneMisto", idVOLNEMISTO));
        }
        public bool INSERT_REZERVACE(object IDmaster, object pocetOs, object IDcomboVolno, object poznamka)
        {
            StringBuilder sb = new StringBuilder();
            // The user id comes from the session at call time (-1 if no one is logged in), and
            // ID_UZIVATELEZR is always inserted as NULL.
            sb.Append("INSERT INTO  A_REAKCE( ID_UZIVATELE, ID_INZERATU, POCET_MIST, POZN, ID_VOLNEMISTO, ID_UZIVATELEZR) VALUES(");
            sb.Append(string.Format(" {0}, ", userID));
            sb.Append(" :idInzeratu, ");
            sb.Append(" :pocetMist, ");
            sb.Append(" :pozn, ");
            sb.Append(" :idVolneMisto, ");
            sb.Append("null)");
            return UPDATE_SELECT_DELETE_SQL(sb.ToString(),
                Parametr("idInzeratu", IDmaster),
                Parametr("pocetMist", pocetOs),
                Parametr("pozn", IsEmptyPozn(poznamka)),
                Parametr("idVolneMisto", IDcomboVolno));
        }

        /// <summary>
        /// Argument order is odkud, pres, kam. VYTVORENO is set by the database clock, while DATUM
        /// comes from the caller.
        /// </summary>
        public bool INSERT_INZERATY(object typInzeratu, object typDopravy, object idODKUD, object idPRES, object idKAM, object CENA, object PocOS, object idVOLNEMISTO, object idVozidlo, object POZNAMKA, object datum)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO  A_INZERATY(ID_UZIVATELE,ID_TYPINZERATU,ID_TYPDOPRAVY,ID_MISTO_ODKUD,ID_MISTO_PRES,ID_MISTO_KAM,CENA,POCETOSOB,ID_VOLNEMISTO,ID_VOZIDLO,POZNAMKA,VYTVORENO,DATUM) VALUES(");
            sb.Append(string.Format(" {0}, ", userID));
            sb.Append(" :typInzeratu, ");
            sb.Append(" :typDopravy, ");
            sb.Append(" :idOdkud, ");
            sb.Append(" :idPres, ");
            sb.Append(" :idKam, ");
            sb.Append(" :cena, ");
            sb.Append(" :pocetOsob, ");
            sb.Append(" :idVolneMisto, ");
            sb.Append(" :idVozidlo, ");
            sb.Append(" :poznamka, ");
            sb.Append("sysdate, ");
            sb.Append(" :datum) ");

            return UPDATE_SELECT_DELETE_SQL(sb.ToString(),
                Parametr("typInzeratu", typInzeratu),
                Parametr("typDopravy", typDopravy),
                Parametr("idOdkud", idODKUD),
                Parametr("idPres", idPRES),
                Parametr("idKam", idKAM),
                Parametr("cena", CENA),
                Parametr("pocetOsob", PocOS),
                Parametr("idVolneMisto", idVOLNEMISTO),
                Parametr("idVozidlo", idVozidlo),
                Parametr("poznamka", IsEmptyPozn(POZNAMKA)),
                Parametr("datum", datum));
        }
        public bool DELETE_INZERATY(int idINZERATU)
        {
            StringBuilder sb = new StringBuilder();
            // Only the A_INZERATY row is deleted here. Any error returns false.
            sb.Append(string.Format("DELETE A_INZERATY WHERE ID_inzeratu = {0} ", idINZERATU));

            return UPDATE_SELECT_DELETE_SQL(sb.ToString());
        }
        public bool DELETE_REAKCE(int idREAKCE)
        {
            StringBuilder sb = new StringBuilder();
            // Any error, such as a constraint violation, returns false.
            sb.Append(string.Format("DELETE A_REAKCE WHERE ID_reakce = {0} ", idREAKCE));

            return UPDATE_SELECT_DELETE_SQL(sb.ToString());
        }
        /// <summary>
        /// The password is hashed with a new salt before binding, roky is stored in the DELKA
        /// column and ID_PRAVA is always 2.
        /// </summary>
        public bool INSERT_UZIVATELE(object jmeno, object prijmeni, object nick, object heslo, object email, object mobil, object km, object roky, object id_opravneni)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Insert into A_UZIVATELE (JMENO,PRIJMENI,UZIV_JMENO,HESLO,VYTVOREN_UZIV,E_MAIL,MOBIL,KM,DELKA,ID_OPRAVNENI,ID_PRAVA) values (");
            sb.Append(" :jmeno, ");
            sb.Append(" :prijmeni, ");
            sb.Append(" :nick, ");
            sb.Append(" :heslo, ");
            sb.Append(" sysdate, ");
            sb.Append(" :email, ");
            sb.Append(" :mobil, ");
            sb.Append(" :km, ");
            sb.Append(" :roky, ");
            sb.Append(" :idOpravneni, ");
            sb.Append(" 2) ");
            
            return UPDATE_SELECT_DELETE_SQL(sb.ToString(),
                Parametr("jmeno", jmeno),
                Parametr("prijmeni", prijmeni),
                Parametr("nick", nick),
                Parametr("heslo", HashHesla(heslo)),
                Parametr("email", email),
                Parametr("mobil", mobil),
                Parametr("km", km),
                Parametr("roky", roky),
                Parametr("idOpravneni", id_opravneni));
        }
        public bool UPDATE_SELECT_DELETE_SQL(string sql)
        {
            return UPDATE_SELECT_DELETE_SQL(sql, new OracleParameter[0]);
        }
        /// <summary>
        /// Any exception is swallowed and reported as false. The finally block closes the
        /// connection whether or not the statement ran. The row count from ExecuteNonQuery is
        /// ignored, so a statement that matches no rows still returns true.
        /// </summary>
        private bool UPDATE_SELECT_DELETE_SQL(string sql, params OracleParameter[] parameters)
        {
            bool value = true;
            OracleConnection OracleCon = new OracleConnection(ConnString);
            OracleCommand cmd = new OracleCommand(sql, OracleCon);
            cmd.CommandType = CommandType.Text;
            foreach (OracleParameter p in parameters)
                cmd.Parameters.Add(p);
            if (OracleCon.State == ConnectionState.Open) return value;
            try
            {
                OracleCon.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                value = false;
                OracleCon.Close();
            }
            finally
            {
                if (OracleCon != null && OracleCon.State != ConnectionState.Closed)
                    OracleCon.Close();
            }
            return value;
         
        }
        /// <summary>
        /// InzeratyRowState below is static, so a single state is shared by all sessions, not kept
        /// per user.
        /// </summary>
        public enum RowState { Insert, Edit, Browse }
        public static RowState InzeratyRowState = RowState.Browse;
    }
}
