/*
 * Acts as a minimal browser over HttpClient for WebForms pages. Get and Post load a response into
 * Page and Url, and every Post rebuilds the form from the current Page, so each call must follow
 * the page it acts on. Fields collects what the form would submit; Post overrides chosen values
 * and sets __EVENTTARGET and __EVENTARGUMENT. The grid helpers read rows, cells and visible
 * indices back out of the returned markup. The CookieContainer carries the session between
 * requests, which keeps a user logged in from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// The site keeps its grids and ads in static fields (DB.cs): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Site.Tests
{
    // Works the site as a browser does: GET a page, then POST it back with its fields, a button or an event target.
    public sealed class Browser
    {
        /// <summary>
        /// Prefix of the control names inside the master page's content placeholder. The helpers
        /// take ids without it and add it themselves.
        /// </summary>
        public const string P = "ctl00$DefaultDomu$";
        /// <summary>
        /// SITE_URL, when set, overrides the default local address.
        /// </summary>
        public static readonly Uri SiteUrl = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient http;

        /// <summary>
        /// The handler uses Cookies directly, so a cookie a test adds, as AdTests.Save does, goes
        /// with the next request.
        /// </summary>
        public Browser() { http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = SiteUrl }; }

        public string Page { get; private set; } = "";
        public Uri Url { get; private set; }

        public string Get(string path) { return Load(http.GetAsync(path).Result); }

        public string Post(Dictionary<string, string> values = null, string target = "", string argument = "", string button = null)
        {
            // Starting from the page's own fields, hidden view state included, makes the post look
            // like a postback from that page.
            Dictionary<string, string> form = Fields();
            foreach (var v in values ?? new Dictionary<string, string>()) form[v.Key] = v.Value;
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // A submit button is posted only when it is the one clicked; its value is not checked,
            // so x is sent.
            if (button != null) form[button] = "x";
            // The action attribute is HTML-encoded and may be relative, so it is decoded and
            // resolved against Url. An empty action resolves to Url itself.
            string action = WebUtility.HtmlDecode(Regex.Match(Page, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
            return Load(http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
        }

        public string Click(string button, Dictionary<string, string> values = null) { return Post(values, button: P + button); }

        string Load(HttpResponseMessage response)
        {
            // The body is read before the status assertion, so a failing request reports the page
            // it returned.
            Page = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, Page);
            // RequestUri of the final request reflects any redirect HttpClient followed, which is
            // what tests check with AbsolutePath.
            Url = response.RequestMessage.RequestUri;
            return Page;
        }

        // what the form posts back: inputs (not buttons), selected options, text areas
        Dictionary<string, string> Fields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Page, "<input([^>]*)>"))
            {
                string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type");
                // Radio buttons and checkboxes count only when the word checked occurs anywhere in
                // their tag.
                bool unchecked_ = (type == "radio" || type == "checkbox") && !m.Value.Contains("checked");
                // An input with no value attribute posts an empty string.
                if (name != null && type != "submit" && type != "button" && !unchecked_) form[name] = Attribute(m.Value, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(Page, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
                form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\" selected").Groups[1].Value);
            foreach (Match m in Regex.Matches(Page, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value).Trim();
            return form;
        }

        static string Attribute(string tag, string name)
        {
            // The leading space keeps a name from matching the tail of a longer attribute name
            // such as data-name.
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public static string Text(string html)
        {
            // Scripts are removed first so their code does not show up as text. Tags then become
            // spaces, entities are decoded, and whitespace is collapsed.
            html = Regex.Replace(html, "<script.*?</script>", "", RegexOptions.Singleline);
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")), @"\s+", " ");
        }

        public string Text() { return Text(Page); }

        /// <summary>
        /// Throws if the page has no such field.
        /// </summary>
        public string Value(string id) { return Fields()[P + id]; }

        /// <summary>
        /// Takes the first element whose id ends in _ plus id, and its content up to the next
        /// closing tag.
        /// </summary>
        public string Label(string id) { return Text(Regex.Match(Page, "id=\"[^\"]*_" + id + "\"[^>]*>(.*?)</").Groups[1].Value).Trim(); }

        // the cells of a grid's data rows (the rows that focus when clicked)
        public List<string[]> Rows(string grid)
        {
            // Data rows are recognised by the focus script in their tr tag that looks up the
            // grid's hidden field; header and filter rows do not carry it. Each row's td cells are
            // turned into text.
            return Regex.Matches(Page, "<tr[^>]*getElementsByName\\(&#39;" + Regex.Escape(P + grid) + "&#39;\\)\\[0\\][^>]*>(.*?)</tr>", RegexOptions.Singleline)
                .Select(m => Regex.Matches(m.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline).Select(c => Text(c.Groups[1].Value).Trim()).ToArray())
                .ToList();
        }

        // a row's visible index: counted over all pages
        public int RowIndex(string grid, string cell)
        {
            int row = Rows(grid).FindIndex(r => r.Contains(cell));
            // -1 when no row on this page contains the cell. Otherwise the page position plus
            // First gives the visible index.
            return row < 0 ? -1 : row + First(grid);
        }

        // the visible index of the grid's first row on this page
        int First(string grid)
        {
            // The first data row's script assigns its visible index to the focus field. With no
            // such script, as on an empty grid, the result is 0.
            Match m = Regex.Match(Page, "getElementsByName\\(&#39;" + Regex.Escape(P + grid) + "&#39;\\)\\[0\\];f.value=(\\d+);");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        // types or picks a value in the filter row cell of the column bound to field
        public void Filter(string grid, string field, string value)
        {
            // F as the event argument applies the value posted in the filter cell named $f plus
            // field.
            Post(new Dictionary<string, string> { [P + grid + "$f" + field] = value }, P + grid, "F");
        }

        // a row's cell under the column captioned so
        public string Cell(string grid, int row, string caption)
        {
            // Client ids use _ where control names use $, so the grid's header row is found by its
            // id with $ replaced.
            string header = Regex.Match(Page, "id=\"[^\"]*_" + Regex.Escape(grid.Replace("$", "_")) + "\">.*?<tr>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
            List<string> captions = Regex.Matches(header, "<th>(.*?)</th>").Select(m => Text(m.Groups[1].Value).Trim()).ToList();
            // row - First turns a visible index back into a position on this page. An unknown
            // caption gives index -1 and throws.
            return Rows(grid)[row - First(grid)][captions.IndexOf(caption)];
        }

        // a new user, registered and logged in
        public static Browser NewUser(out string nick)
        {
            // A random 10-hex-digit nick keeps each new user apart from those of other tests and
            // runs.
            nick = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Browser b = new Browser();
            b.Get("Registrace.aspx");
            b.Click("ASPxBtnRegistrovat", new Dictionary<string, string> {
                [P + "ASPxTB_Jmeno"] = "Jan", [P + "ASPxTB_Prijmeni"] = "Novák", [P + "ASPxTB_Nick"] = nick, [P + "ASPxTB_Heslo"] = "heslo",
                [P + "ASPxTB_Email"] = nick + "@example.cz", [P + "ASPxTB_Mobil"] = "777123456", [P + "ASPxCB_Opravneni"] = "2" });
            // Logs in with the same password, heslo, that tests use when they log in again later.
            b.LogIn(nick, "heslo");
            return b;
        }

        public void LogIn(string nick, string password)
        {
            Get("Prihlaseni.aspx");
            Click("ASPxBtnSend", new Dictionary<string, string> { [P + "ASPxTB_Nick"] = nick, [P + "ASPxTB_Heslo"] = password });
        }

        /// <summary>
        /// Each menu item posts back with the menu as the event target and the item's index as the
        /// argument.
        /// </summary>
        public void Menu(int item) { Post(target: "ctl00$ASPxMenu1", argument: item.ToString()); }
    }
}
