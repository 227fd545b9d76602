/*
 * Tests the public board on Default.aspx: which ads are listed, the filter row, paging, the
 * read-only detail form, and reservations with their limits. Each test creates its ad with
 * AdTests.Owner on a unique date, then Visitor filters the board to that exact date and time so
 * the row can be found among other runs' ads. Reserve depends on calling the focusing callback
 * before the popup's button. Row indices are visible indices counted over all pages, as
 * Browser.RowIndex returns them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static Site.Tests.Browser;

namespace Site.Tests
{
    // Default: upcoming ads, their detail, reservations
    public class BoardTests
    {
        const string Grid = "ASPxGV_Inzeraty";
        /// <summary>
        /// The nested grid inside an expanded detail row is named under the main grid's control
        /// path, so its name is built from Grid.
        /// </summary>
        const string Detail = Grid + "$detail$ASPxGridDetail";

        // another user looking at the board filtered to the owner's ad, and its row there
        internal static Browser Visitor(DateTime when, out int row)
        {
            string nick;
            Browser b = NewUser(out nick);
            // Filtering to the exact date and time leaves the owner's ad on the visitor's board.
            // RowIndex returns -1 when the ad is not there.
            b.Filter(Grid, "DATUM", when.ToString("dd.MM.yyyy HH:mm"));
            row = b.RowIndex(Grid, when.ToString("dd.MM.yyyy HH:mm"));
            return b;
        }

        // the Rezervace button of a row: focus it, then the callback panel's callback
        internal static void Reserve(Browser b, int row, string seats, string space, string note)
        {
            // Posts the row as the grid's focused value with the callback panel as the target,
            // which loads that ad into the popup. The button then posts the popup's seats, space
            // and note for that ad.
            b.Post(new Dictionary<string, string> { [P + Grid] = row.ToString() }, P + "ASPxCallbackPanel");
            b.Click("ASPxButton1", new Dictionary<string, string> { [P + "ASPxPOP_PocOs"] = seats, [P + "ASPxPOP_VolneMisto"] = space, [P + "ASPxPOP_Pozn"] = note });
        }

        [Fact]
        public void BrowseListsUpcomingAdsWithWhatIsLeft()
        {
            DateTime future = AdTests.UniqueDate(), past = AdTests.UniqueDate(-30);
            Browser owner = AdTests.Owner(future, "4", "");
            // The same owner also has an ad in the past, which the board must not list.
            AdTests.Save(owner, 0, past, "2", "", "minulý");
            int row;
            Browser b = Visitor(future, out row);
            // Nothing is reserved yet, so what is left equals the ad's 4 seats.
            Assert.Equal("4", b.Cell(Grid, row, "Zbýva"));
            Assert.Equal("Nabídka", b.Cell(Grid, row, "Typ"));
            Assert.Equal("Nákladní", b.Cell(Grid, row, "Doprava"));
            b.Filter(Grid, "DATUM", past.ToString("dd.MM.yyyy HH:mm"));
            // Filtering to the past ad's date yields no rows, because the board lists upcoming ads
            // only.
            Assert.Empty(b.Rows(Grid));
        }

        [Fact]
        public void FilterRowNarrowsTheBoardAndVymazatClearsIt()
        {
            DateTime when = AdTests.UniqueDate();
            // Tab 3 makes this a request ad, so the Poptávka filter below has a row to keep.
            AdTests.Owner(when, "", "5", tab: 3);
            Browser b = new Browser();
            b.Get("Default.aspx");
            // The unfiltered rows are kept to compare with the board after the filter is cleared.
            List<string[]> all = b.Rows(Grid);
            Assert.DoesNotContain("Vymazat", b.Text());

            b.Filter(Grid, "NAZEV_INZERATU", "Poptávka");
            Assert.All(b.Rows(Grid), r => Assert.Equal("Poptávka", r[1]));
            b.Filter(Grid, "DATUM", when.ToString("dd.MM.yyyy"));
            Assert.All(b.Rows(Grid), r => Assert.StartsWith(when.ToString("dd.MM.yyyy"), r[3]));
            // Odkud matches as begins-with regardless of case, so pRA still keeps the ad, whose
            // origin is Praha in AdTests' rows.
            b.Filter(Grid, "ODKUD", "pRA");
            // The filter bar spells out all three conditions joined with And, followed by the
            // Vymazat link that appears only while a filter is set.
            Assert.Contains("[Typ] = 'Poptávka' And [Datum] Begins with '" + when.ToString("dd.MM.yyyy") + "' And [Odkud] Begins with 'pRA' Vymazat", b.Text());
            Assert.Contains(b.Rows(Grid), r => r.Contains(when.ToString("dd.MM.yyyy HH:mm")));
            // A prefix that the origin does not start with empties the board.
            b.Filter(Grid, "ODKUD", "Brn");
            Assert.Empty(b.Rows(Grid));

            // Z clears every filter, so the board must return to exactly the rows it had before
            // filtering.
            b.Post(target: P + Grid, argument: "Z");
            Assert.Equal(all, b.Rows(Grid));
            Assert.DoesNotContain("Vymazat", b.Text());
        }

        [Fact]
        public void ALoggedInUsersFilterComesBackUntilLogOut()
        {
            DateTime when = AdTests.UniqueDate();
            AdTests.Owner(when, "4", "");
            string nick;
            Browser b = NewUser(out nick);
            b.Filter(Grid, "DATUM", when.ToString("dd.MM.yyyy HH:mm"));
            // Leaving through item 2 and coming back through item 0 reloads the board, and the
            // logged-in user's filter must be restored both in the rows and in the filter cell.
            b.Menu(2);
            b.Menu(0);
            Assert.Single(b.Rows(Grid));
            Assert.Equal(when.ToString("dd.MM.yyyy HH:mm"), b.Value(Grid + "$fDATUM"));

            // After logout the board matches an anonymous one; logging in again brings the filter
            // back.
            b.Menu(3);
            Browser anonymous = new Browser();
            anonymous.Get("Default.aspx");
            Assert.Equal(anonymous.Rows(Grid), b.Rows(Grid));
            b.LogIn(nick, "heslo");
            Assert.Single(b.Rows(Grid));
        }

        [Fact]
        public void TheBoardShowsTenAdsAPageAndReservesOnPageTwo()
        {
            // UniqueDate(1) lands between about 1 and 300 days ahead. Taking that day at 08:00 and
            // adding only minutes below keeps all 12 ads on the same date.
            DateTime first = AdTests.UniqueDate(1).Date.AddHours(8); // a day of its own
            Browser owner = AdTests.Owner(first, "4", "");
            // Eleven more ads at +1 to +11 minutes give the owner 12 ads that day.
            for (int i = 1; i <= 11; i++) AdTests.Save(owner, 1, first.AddMinutes(i), "4", "", "strana");
            string nick;
            Browser b = NewUser(out nick);
            // A fresh board shows a single page of ten rows.
            Assert.Equal(10, b.Rows(Grid).Count);
            b.Filter(Grid, "DATUM", first.ToString("dd.MM.yyyy"));
            // P1 moves to the second page (page index 1).
            b.Post(target: P + Grid, argument: "P1");
            Assert.Contains("< 1 2", b.Text());
            // With the day's 12 ads in date order, the +10 minute ad is the eleventh. Its visible
            // index is 10, the first row of page two.
            int row = b.RowIndex(Grid, first.AddMinutes(10).ToString("dd.MM.yyyy HH:mm"));
            Assert.Equal(10, row);

            // Reserving 1 seat from page two lowers that ad's remaining seats from 4 to 3.
            Reserve(b, row, "1", "", "");
            Assert.Equal("Rezervace byla úspěšná", b.Label("ASPxLabRezervace"));
            Assert.Equal("3", b.Cell(Grid, row, "Zbýva"));
        }

        [Fact]
        public void DetailShowsTheAdvertiserAndVehicleReadOnly()
        {
            DateTime when = AdTests.UniqueDate();
            Browser owner = AdTests.Owner(when, "4", "");
            string nick = owner.Label("LabUser");
            int row;
            Browser b = Visitor(when, out row);
            // E followed by a visible row index opens the grid's form for that row, which here
            // serves as the detail view.
            b.Post(target: P + Grid, argument: "E" + row);
            // Only the text of the form's div is checked, so matching text elsewhere on the page
            // cannot satisfy the assertions.
            string form = Text(Regex.Match(b.Page, "<div class=\"editform\".*?</div>", RegexOptions.Singleline).Value);
            Assert.Contains("Detail", form);
            Assert.Contains("Přezdívka: " + nick, form);
            Assert.Contains("E-mail: " + nick + "@example.cz", form);
            Assert.Contains("Model: Sprinter", form);
            Assert.Contains("Zpět", form);
            // No editor inputs appear inside the form, so the detail cannot be edited.
            Assert.DoesNotContain("<input name=\"" + P + Grid + "$e", b.Page);

            // C closes the form.
            b.Post(target: P + Grid, argument: "C");
            Assert.DoesNotContain("class=\"editform\"", b.Page);
        }

        [Fact]
        public void ReservationIsSavedListedInTheDetailRowAndLowersWhatIsLeft()
        {
            DateTime when = AdTests.UniqueDate();
            AdTests.Owner(when, "4", "5");
            int row;
            Browser b = Visitor(when, out row);
            b.Post(new Dictionary<string, string> { [P + Grid] = row.ToString() }, P + "ASPxCallbackPanel");
            // The focusing callback alone fills the popup's ad id with a number and shows the
            // popup.
            Assert.Matches("^\\d+$", b.Value("ASPxPOP_IDinz"));
            Assert.Contains("display:block", Regex.Match(b.Page, "id=\"ctl00_DefaultDomu_ASPxPopup\"[^>]*").Value);

            Reserve(b, row, "2", "2", "beru kufr");
            Assert.Equal("Rezervace byla úspěšná", b.Label("ASPxLabRezervace"));
            // The board is reloaded. The filter saved for this logged-in user comes back with it,
            // so row still points at the ad.
            b.Get("Default.aspx");
            // 4 seats minus the 2 reserved leaves 2.
            Assert.Equal("2", b.Cell(Grid, row, "Zbýva"));
            b.Post(target: P + Grid, argument: "X" + row);
            Assert.Equal("beru kufr", b.Cell(Detail, 0, "Poznámka"));
            Assert.Equal("2", b.Cell(Detail, 0, "Míst"));
        }

        [Fact]
        public void ReservingMoreSeatsOrSpaceThanIsLeftIsRefused()
        {
            DateTime when = AdTests.UniqueDate();
            AdTests.Owner(when, "3", "3"); // 3 seats, 5 m3
            int row;
            Browser b = Visitor(when, out row);
            // Four seats is more than the 3 left.
            Reserve(b, row, "4", "", "");
            Assert.Equal("Pozor! Není dostatek volných míst!", b.Label("ASPxLabRezervace"));
            // One seat fits, but the space asked for exceeds what the ad offers.
            Reserve(b, row, "1", "4", ""); // 10 m3
            Assert.Equal("Pozor! Není dostatek volného prostoru!", b.Label("ASPxLabRezervace"));
            b.Get("Default.aspx");
            // Neither refused reservation changed what is left.
            Assert.Equal("3", b.Cell(Grid, row, "Zbýva"));
        }

        [Fact]
        public void OnlyOnesOwnReservationCanBeDeleted()
        {
            DateTime when = AdTests.UniqueDate();
            AdTests.Owner(when, "4", "");
            int row;
            Browser first = Visitor(when, out row);
            Reserve(first, row, "1", "", "první");
            Browser second = Visitor(when, out row);
            Reserve(second, row, "1", "", "druhý");

            second.Post(target: P + Grid, argument: "X" + row);
            // The second visitor expands the ad and tries to delete the first visitor's
            // reservation with D followed by its detail row index. Both rows must remain.
            second.Post(target: P + Detail, argument: "D" + second.RowIndex(Detail, "první"));
            Assert.Equal(2, second.Rows(Detail).Count);
            // Deleting the second visitor's own reservation removes it, leaving only the first
            // visitor's reservation, whose note is in column 4.
            second.Post(target: P + Detail, argument: "D" + second.RowIndex(Detail, "druhý"));
            Assert.Equal("první", Assert.Single(second.Rows(Detail))[4]);
        }
    }
}
