/*
 * Checks pages outside the account flow as an anonymous visitor. On the offer and request pages, a
 * radio list swaps the persons field for a free-space editor and back, and the map page renders
 * its button. A field counts as shown when an input name prefixed with P appears in the page.
 */
using System.Collections.Generic;
using Xunit;
using static Site.Tests.Browser;

namespace Site.Tests
{
    // Nabidky, Poptavky and Mapa on the program's master page
    public class SilniceTests
    {
        [Theory]
        [InlineData("Nabidky.aspx", "rdTyp", "Do volného vozidla", "Do volného místa", "TB_PocetOsob", "ASPxDDE_volno")]
        [InlineData("Poptavky.aspx", "rdTyp_P", "Do volného místa", "Do volného vozidla", "TB_PocetOsob_P", "ASPxDDE_volno_P")]
        public void TheRadioListSwitchesPersonsForFreeSpace(string page, string list, string toSpace, string back, string persons, string space)
        {
            Browser b = new Browser();
            b.Get(page);
            Assert.Contains("Domů", b.Text());
            Assert.Contains("name=\"" + P + persons + "\"", b.Page);
            Assert.DoesNotContain("name=\"" + P + space + "\"", b.Page);

            // Posting the radio list as the event target with the new choice runs its server
            // change handler, which swaps the fields.
            b.Post(new Dictionary<string, string> { [P + list] = toSpace }, P + list);
            Assert.DoesNotContain("name=\"" + P + persons + "\"", b.Page);
            Assert.Contains("name=\"" + P + space + "\"", b.Page);
            Assert.Contains("Volno od:", b.Text());

            // Choosing the other item swaps the fields back, restoring the page's first state.
            b.Post(new Dictionary<string, string> { [P + list] = back }, P + list);
            Assert.Contains("name=\"" + P + persons + "\"", b.Page);
            Assert.DoesNotContain("name=\"" + P + space + "\"", b.Page);
        }

        [Fact]
        public void MapaOpensWithItsButton()
        {
            Browser b = new Browser();
            b.Get("Mapa.aspx");
            // The button is identified by its name and its value in the markup.
            Assert.Contains("name=\"" + P + "ASPxButton1\" value=\"ASPxButton\"", b.Page);
            Assert.Contains("Přihlásit", b.Text());
        }
    }
}
