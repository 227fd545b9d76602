/*
 * Exercises a logged-in user's ad page: new ads per tab, updating and deleting the focused ad, the
 * vehicle preview, and ads kept per user. Owner chains NewUser, VehicleTests.Add and Save so that
 * every ad has a vehicle to pick, and BoardTests reuses UniqueDate, Owner and Save. Ads are told
 * apart by their dates and notes, so UniqueDate spreads dates widely enough that rows left by
 * earlier runs are unlikely to share them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Site.Tests.Browser;

namespace Site.Tests
{
    // Inzeraty: the user's own ads
    public class AdTests
    {
        const string Grid = "ASPxGV_Inzeraty";
        static readonly Random random = new Random();

        // a date no other ad has, in the future or (days < 0) in the past
        internal static DateTime UniqueDate(int days = 3650)
        {
            // Adds between 1 and 431,999 minutes, just under 300 days, in the direction of days'
            // sign: 3650 gives 3650 days ahead plus up to about 300 more, and -30 gives 30 days
            // back minus up to about 300. With days 0, Math.Sign yields 0 and the result is today
            // at midnight.
            return DateTime.Today.AddDays(days).AddMinutes(random.Next(1, 1440 * 300) * Math.Sign(days));
        }

        internal static string VehicleId(Browser b)
        {
            // Reads the first option value inside the vehicle combo's markup, that is, the user's
            // first listed vehicle. The result is an empty string when the combo has no options.
            return Regex.Match(b.Page, "ASPxCB_Vozidlo\"[^>]*>.*?<option value=\"(\\d+)\"", RegexOptions.Singleline).Groups[1].Value;
        }

        // fills the form of Inzeraty.aspx (tab: 0 nabídka osobní, 1 nabídka nákladní, 2 poptávka osobní, 3 poptávka nákladní) and saves it
        internal static void Save(Browser b, int tab, DateTime when, string persons, string space, string note, string price = "150", bool asNew = true)
        {
            // Added before each new save. With asNew false it is not added, and
            // SaveUpdatesTheFocusedAd expects that save to change the focused ad.
            if (asNew) b.Cookies.Add(SiteUrl, new Cookie("statusinsert", "INSERT")); // what ASPxBtnAdd sets
            // VehicleId reads the current Page, so b must already show Inzeraty.aspx. The tab
            // index is posted both as the label and as the tab control's value.
            b.Click("ASPxBtnUlozit", new Dictionary<string, string> {
                [P + "ASPxCB_Odkud"] = "1", [P + "ASPxCB_Pres"] = "9", [P + "ASPxCB_Kam"] = "2", [P + "ASPxTE_Datum"] = when.ToString("yyyy-MM-dd HH:mm"),
                [P + "ASPxLabTab"] = tab.ToString(), [P + "ASPxTC_InzeratyVyber"] = tab.ToString(), [P + "ASPxCB_Vozidlo"] = VehicleId(b),
                [P + "ASPxTB_Cena"] = price, [P + "ASPxTB_PocetOsob"] = persons, [P + "ASPxCB_VolneMisto"] = space, [P + "ASPxTB_Poznamka"] = note });
        }

        // a new user with a vehicle and one ad
        internal static Browser Owner(DateTime when, string persons, string space, int tab = 1)
        {
            string nick;
            Browser b = NewUser(out nick);
            // The vehicle is added before the ad page is opened, so the page's vehicle combo has
            // an option for Save to pick.
            VehicleTests.Add(b, "5", "Sprinter", "2", "2", "2");
            b.Get("Inzeraty.aspx");
            Save(b, tab, when, persons, space, "jedeme");
            return b;
        }

        [Fact]
        public void NewAdsTakeTheirTypeAndTransportFromTheTab()
        {
            string nick;
            Browser b = NewUser(out nick);
            VehicleTests.Add(b, "5", "Sprinter", "2", "2", "2");
            b.Get("Inzeraty.aspx");
            // Checks the page script that sets the insert cookie, which Save imitates without
            // running it.
            Assert.Contains("document.cookie = &#39;statusinsert=INSERT&#39;", b.Page);
            DateTime first = UniqueDate(), second = first.AddDays(1);
            Save(b, 0, first, "3", "", "osoby");
            Save(b, 3, second, "", "5", "náklad");

            // The ad saved second heads the grid. Its persons cell is empty and its space is
            // filled, following the request-and-cargo tab it was saved from.
            Assert.Equal(new[] { "+", "Poptávka", "Nákladní", second.ToString("dd.MM.yyyy HH:mm"), "Praha", "Pardubice", "Brno", "Mercedes-Benz", "150.00", "", "20 m3", "0", "náklad" },
                b.Rows(Grid)[0]);
            Assert.Equal(new[] { "+", "Nabídka", "Osobní", first.ToString("dd.MM.yyyy HH:mm"), "Praha", "Pardubice", "Brno", "Mercedes-Benz", "150.00", "3", "", "0", "osoby" },
                b.Rows(Grid)[1]);
        }

        [Fact]
        public void PickingAVehicleShowsItsModelTypeAndWeight()
        {
            string nick;
            Browser b = NewUser(out nick);
            VehicleTests.Add(b, "6", "Daily", "3", "4", "1");
            b.Get("Inzeraty.aspx");
            // Posting the combo as the event target together with its value runs the server's
            // change handler, which fills the preview labels.
            b.Post(new Dictionary<string, string> { [P + "ASPxCB_Vozidlo"] = VehicleId(b) }, P + "ASPxCB_Vozidlo");
            Assert.Equal("Daily", b.Label("ASPxLabModel"));
            Assert.Equal("nákladní", b.Label("ASPxLabTyp"));
            Assert.Equal("nad 12 t", b.Label("ASPxLabKatHmot"));
        }

        [Fact]
        public void SaveUpdatesTheFocusedAd()
        {
            DateTime first = UniqueDate();
            Browser b = Owner(first, "3", "");
            // A second ad, a day later, is saved first, so the update below must pick the right
            // one of two.
            Save(b, 1, first.AddDays(1), "4", "", "druhý");
            int row = b.RowIndex(Grid, first.ToString("dd.MM.yyyy HH:mm"));
            // Focuses the first ad by posting its visible index as the grid's value with the grid
            // as the event target.
            b.Post(new Dictionary<string, string> { [P + Grid] = row.ToString() }, P + Grid);
            // Saved without the insert cookie, so this save applies to the focused ad.
            Save(b, 1, first, "3", "", "dražší", "990", asNew: false);

            // Row indices are looked up again after the save instead of reusing row. Only the
            // focused ad takes the new price, and the other keeps 150.
            Assert.Equal("990.00", b.Cell(Grid, b.RowIndex(Grid, first.ToString("dd.MM.yyyy HH:mm")), "Cena"));
            Assert.Equal("150.00", b.Cell(Grid, b.RowIndex(Grid, "druhý"), "Cena"));
            Assert.Equal(2, b.Rows(Grid).Count);
        }

        [Fact]
        public void TheExpandedDetailRowStaysWithItsAdWhenAnAdAboveIsDeleted()
        {
            DateTime first = UniqueDate();
            Browser b = Owner(first, "3", "");
            Save(b, 1, first.AddDays(1), "4", "", "druhý");
            int row;
            // A visitor reserves on the first ad, so that ad has a detail row to show.
            BoardTests.Reserve(BoardTests.Visitor(first, out row), row, "1", "", "reakce");

            b.Menu(1);
            // X followed by a visible row index expands that row's detail, here the ad whose note
            // is jedeme.
            b.Post(target: P + Grid, argument: "X" + b.RowIndex(Grid, "jedeme"));
            // Deleting the other ad leaves the expanded one as the single row. It must still show
            // - (expanded) with the reservation beneath it.
            b.Click("ASPxButton1", new Dictionary<string, string> { [P + Grid] = b.RowIndex(Grid, "druhý").ToString() });
            Assert.Equal(new[] { "-", "jedeme" }, new[] { b.Rows(Grid)[0][0], Assert.Single(b.Rows(Grid))[12] });
            Assert.Equal("reakce", Assert.Single(b.Rows(Grid + "$detail$ASPxGV_DetailInz"))[6]);
        }

        [Fact]
        public void EachUserSavesAndSeesOnlyTheirOwnAdsWhileAnotherIsLoggedIn()
        {
            DateTime first = UniqueDate();
            Browser a = Owner(first, "3", "");
            string nick;
            Browser b = NewUser(out nick);
            // a saves after b has logged in on its own session, and the new ad must still belong
            // to a, giving it two ads.
            Save(a, 1, first.AddDays(1), "4", "", "druhý");
            Assert.Equal(2, a.Rows(Grid).Count);
            b.Menu(1);
            Assert.Empty(b.Rows(Grid));
        }

        [Fact]
        public void DeleteRemovesTheFocusedAd()
        {
            DateTime first = UniqueDate();
            Browser b = Owner(first, "3", "");
            Save(b, 1, first.AddDays(1), "4", "", "druhý");
            // The focused row's index is posted as the grid's value together with the delete
            // button.
            b.Click("ASPxButton1", new Dictionary<string, string> { [P + Grid] = b.RowIndex(Grid, "druhý").ToString() });
            Assert.Equal("jedeme", Assert.Single(b.Rows(Grid))[12]);
        }
    }
}
