/*
 * Tests adding, editing and deleting vehicles through the grid's edit form. Add opens the form
 * with the insert button and posts the editors in order as $e0 to $e4, with event argument U to
 * update; AdTests and BoardTests use it to give an ad a vehicle. The grid shows names for the
 * posted codes, and each user sees only their own vehicles.
 */
using System.Collections.Generic;
using Xunit;
using static Site.Tests.Browser;

namespace Site.Tests
{
    // Vozidla: the grid's edit form over the page's SqlDataSources
    public class VehicleTests
    {
        const string Grid = "ASPxGridVozidla";

        // brand, model, type, weight class and colour, as the edit form's editors are ordered
        static Dictionary<string, string> Form(params string[] values)
        {
            var form = new Dictionary<string, string>();
            // Position i in values becomes editor suffix $ei, so callers must pass values in the
            // form's editor order.
            for (int i = 0; i < values.Length; i++) form[P + Grid + "$e" + i] = values[i];
            return form;
        }

        internal static void Add(Browser b, string brand, string model, string type, string weight, string colour)
        {
            b.Get("Vozidla.aspx");
            // The insert button has to come first so that Page holds the edit form and its fields
            // for the next Post.
            b.Click("ASPxBtnInsert");
            b.Post(Form(brand, model, type, weight, colour), P + Grid, "U");
        }

        [Fact]
        public void AddListsTheVehicleWithTheNamesOfItsChoicesForItsOwnerOnly()
        {
            string nick;
            Browser b = NewUser(out nick);
            Add(b, "1", "Octavia", "1", "1", "4");
            // Codes posted as 1, 1, 1, 4 come back as names.
            Assert.Equal(new[] { "Škoda", "Octavia", "osobní", "do 3,5 t", "modrá" }, Assert.Single(b.Rows(Grid)));

            Browser other = NewUser(out nick);
            other.Get("Vozidla.aspx");
            // A second user's grid shows none of the first user's vehicles.
            Assert.Empty(other.Rows(Grid));
        }

        [Fact]
        public void EditChangesTheFocusedVehicle()
        {
            string nick;
            Browser b = NewUser(out nick);
            Add(b, "1", "Octavia", "1", "1", "4");
            Add(b, "6", "Daily", "3", "2", "1");
            // Focuses row 1, the second vehicle, while clicking edit; the form then shows that
            // vehicle's brand selected.
            b.Click("ASPxBtnEdit", new Dictionary<string, string> { [P + Grid] = "1" });
            Assert.Contains("<option value=\"6\" selected=\"selected\">Iveco</option>", b.Page);
            b.Post(Form("6", "Daily 35S", "2", "2", "3"), P + Grid, "U");
            // Only the focused row changes; row 0 keeps its original values.
            Assert.Equal(new[] { "Škoda", "Octavia", "osobní", "do 3,5 t", "modrá" }, b.Rows(Grid)[0]);
            Assert.Equal(new[] { "Iveco", "Daily 35S", "dodávka", "3,5 - 7,5 t", "červená" }, b.Rows(Grid)[1]);
        }

        [Fact]
        public void DeleteRemovesTheFocusedVehicleOnly()
        {
            string nick;
            Browser b = NewUser(out nick);
            Add(b, "1", "Octavia", "1", "1", "4");
            Add(b, "6", "Daily", "3", "2", "1");
            // Focusing row 0 and deleting leaves only the second vehicle.
            b.Click("ASPxBtnDelete", new Dictionary<string, string> { [P + Grid] = "0" });
            Assert.Equal("Daily", Assert.Single(b.Rows(Grid))[1]);
        }
    }
}
