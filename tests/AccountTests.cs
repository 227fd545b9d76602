/*
 * Drives registration, login, logout and the master page's menu through Browser, each test
 * starting from a fresh session and a new random nickname so that rows left in the shared database
 * by earlier runs cannot match. NewUser registers and logs in, Menu posts the menu's postback with
 * an item index, and Database reads stored values back directly for checks that no page shows.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Xunit;
using static Site.Tests.Browser;

namespace Site.Tests
{
    // Registrace, Prihlaseni and the master page's menu
    public class AccountTests
    {
        /// <summary>
        /// Builds the registration post keyed by the page's control names; posting it twice with
        /// the same nick is how the taken-nick case is reached.
        /// </summary>
        static Dictionary<string, string> Registration(string nick) => new Dictionary<string, string> {
            [P + "ASPxTB_Jmeno"] = "Eva", [P + "ASPxTB_Prijmeni"] = "Malá", [P + "ASPxTB_Nick"] = nick, [P + "ASPxTB_Heslo"] = "tajne",
            [P + "ASPxCB_Opravneni"] = "3", [P + "ASPxTB_NajetoKM"] = "120000", [P + "ASPxTB_DobaRizeni"] = "12" };

        // what run.sh's MariaDB holds, through its own client
        static string Database(string sql)
        {
            // Runs the command-line client with -N so its output has no column header line, then
            // feeds the query on stdin; closing stdin lets the client finish.
            var run = Process.Start(new ProcessStartInfo("mariadb", "-h127.0.0.1 -P3307 -uDB_USER -pDB_PASSWORD -N vytezovani") { RedirectStandardInput = true, RedirectStandardOutput = true });
            run.StandardInput.Write(sql);
            run.StandardInput.Close();
            // Output is read to the end before WaitForExit, so a full output pipe cannot leave the
            // client blocked while the test waits for it.
            string result = run.StandardOutput.ReadToEnd().Trim();
            run.WaitForExit();
            return result;
        }

        [Fact]
        public void RegisterOffersLicencesSucceedsClearsTheFormAndRefusesATakenNick()
        {
            Browser b = new Browser();
            b.Get("Registrace.aspx");
            Assert.Contains("<option value=\"5\">BE</option>", b.Page);
            // A random 10-hex-digit suffix from the Guid gives a new nick on every run, which the
            // first registration below needs in order to succeed.
            string nick = "r" + System.Guid.NewGuid().ToString("N").Substring(0, 10);

            b.Click("ASPxBtnRegistrovat", Registration(nick));
            Assert.Equal("Vaše registrace byla úspěšná", b.Label("Lab_Registrace"));
            // After a successful registration the form comes back cleared, so the nick and licence
            // fields post back empty.
            Assert.Equal("", b.Value("ASPxTB_Nick"));
            Assert.Equal("", b.Value("ASPxCB_Opravneni"));
            string stored = Database("select heslo from a_uzivatele where uziv_jmeno = '" + nick + "'");
            // The password must not be stored as typed.
            Assert.NotEqual("tajne", stored);
            Assert.Equal(44, stored.Length); // salt and hash

            // The same values again now meet the nick registered just above.
            b.Click("ASPxBtnRegistrovat", Registration(nick));
            Assert.Equal("Zvolte jiné uživatlské jméno.", b.Label("Lab_Registrace"));
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndThenShowsTheUserAndOpensTheMenu()
        {
            string nick;
            // The registering browser logs out through menu item 3, and only its nick is kept, so
            // the login below happens in a separate session.
            Browser.NewUser(out nick).Menu(3);
            Browser b = new Browser();
            b.LogIn(nick, "spatne");
            Assert.Equal("Neznámé uživatelské jméno nebo heslo!", b.Label("ASPxLabZPRAVA"));
            // A refused login leaves the browser on the login page.
            Assert.EndsWith("/Prihlaseni.aspx", b.Url.AbsolutePath);

            b.LogIn(nick, "heslo");
            Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
            Assert.Equal(nick, b.Label("LabUser"));
            Assert.Contains("Inzeráty Vozidla Odhlásit", b.Text());
            // The page holds the menu script HTML-encoded, so it is decoded before looking for
            // item 2's postback call, which the logged-in menu offers.
            Assert.Contains("__doPostBack('ctl00$ASPxMenu1','2')", System.Net.WebUtility.HtmlDecode(b.Page));
        }

        [Fact]
        public void LogOutReturnsHomeAndClosesTheMenu()
        {
            string nick;
            Browser b = Browser.NewUser(out nick);
            b.Menu(3);
            Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
            Assert.Equal("Nepřihlášeno", b.Label("LabUser"));
            Assert.Contains("Přihlásit", b.Text());
            // After logout, item 1's postback must be gone from the decoded page.
            Assert.DoesNotContain("__doPostBack('ctl00$ASPxMenu1','1')", System.Net.WebUtility.HtmlDecode(b.Page));
        }

        [Fact]
        public void MenuItemsLeadToTheirPages()
        {
            Browser anonymous = new Browser();
            anonymous.Get("Default.aspx");
            anonymous.Menu(3);
            Assert.EndsWith("/Prihlaseni.aspx", anonymous.Url.AbsolutePath);
            // Item 1 still posts back here, but the anonymous visitor stays on the login page.
            anonymous.Menu(1); // disabled while nobody is logged in
            Assert.EndsWith("/Prihlaseni.aspx", anonymous.Url.AbsolutePath);

            string nick;
            Browser b = Browser.NewUser(out nick);
            string[] pages = { "/Default.aspx", "/Inzeraty.aspx", "/Vozidla.aspx" };
            // Walks items 2, 1 and 0, and pages[item] is the page each index must land on: 2 goes
            // to Vozidla, 1 to Inzeraty and 0 to Default.
            for (int item = 2; item >= 0; item--)
            {
                b.Menu(item);
                Assert.EndsWith(pages[item], b.Url.AbsolutePath);
            }
        }
    }
}
