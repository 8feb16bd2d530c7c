/*
 * Drives the menu data pages through toolbar commands as a browser would, with one Visitor per
 * session. Each test checks the record shown, whether the title box is enabled, and what a fresh
 * session sees afterwards. A fresh Visitor opening a page shows the table's first record, so it
 * confirms that a change was really stored.
 */
using System;
using PROJETO.DataPages;
using Xunit;

namespace PraOnde.Tests
{
    /// <summary>
    /// The record jobs on the menu pages, each test on a table of its own.
    /// </summary>
    public class MenuPageTests
    {
        /// <summary>
        /// Returns the same Visitor, now showing the record just saved.
        /// </summary>
        private static Visitor Insert(Visitor page, string title)
        {
            return page.Command("New").Command("Save", "RadTextBox2", title);
        }

        [Fact]
        public void BrowsingStopsAtTheFirstAndLastRecords()
        {
            Visitor page = new Visitor().Open("DataPages/Menu_Baile.aspx");
            // The table starts empty here, so the title box shows nothing.
            Assert.Equal("", page.Value("RadTextBox2"));
            foreach (string title in new[] { "Forró", "Gafieira", "Vanerão" })
                Insert(page, title);
            // After three inserts the page is on the last one, so Next stays there.
            Assert.Equal("Vanerão", page.Command("Next").Value("RadTextBox2"));
            Assert.Equal("Gafieira", page.Command("Previous").Value("RadTextBox2"));
            // Previous on the first record keeps it.
            Assert.Equal("Forró", page.Command("First").Command("Previous").Value("RadTextBox2"));
            Assert.Equal("Vanerão", page.Command("Last").Value("RadTextBox2"));
            Assert.Equal("Forró", new Visitor().Open("DataPages/Menu_Baile.aspx").Value("RadTextBox2"));
        }

        [Fact]
        public void NewAndSaveInsertsARecord()
        {
            Visitor page = new Visitor().Open("DataPages/Menu_Balada.aspx").Command("New");
            // New unlocks the title box, and after Save it is locked again.
            Assert.False(page.Disabled("RadTextBox2"));
            page.Command("Save", "RadTextBox2", "Noite eletrônica");
            Assert.Equal("Noite eletrônica", page.Value("RadTextBox2"));
            Assert.True(page.Disabled("RadTextBox2"));
            Assert.Equal("Noite eletrônica", new Visitor().Open("DataPages/Menu_Balada.aspx").Value("RadTextBox2"));
        }

        [Fact]
        public void EditAndSaveChangesTheRecordShown()
        {
            Visitor page = Insert(new Visitor().Open("DataPages/Menu_Teatro.aspx"), "Hamlet");
            // RadTextBox1 holds the record's key, which the edit must keep instead of adding a
            // record.
            string id = page.Value("RadTextBox1");
            page.Command("Edit").Command("Save", "RadTextBox2", "Macbeth");
            Visitor again = new Visitor().Open("DataPages/Menu_Teatro.aspx");
            Assert.Equal(id, again.Value("RadTextBox1"));
            Assert.Equal("Macbeth", again.Value("RadTextBox2"));
        }

        [Fact]
        public void CancelDropsTheChanges()
        {
            Visitor page = Insert(new Visitor().Open("DataPages/Menu_Beleza.aspx"), "Manicure");
            // Cancel posts a changed title, yet the page shows the stored one again, and after New
            // it returns to the record shown before.
            Assert.Equal("Manicure", page.Command("Edit").Command("Cancel", "RadTextBox2", "Pedicure").Value("RadTextBox2"));
            Assert.Equal("Manicure", page.Command("New").Command("Cancel", "RadTextBox2", "Maquiagem").Value("RadTextBox2"));
            // Manicure still being the last record shows that neither cancel wrote anything.
            Assert.Equal("Manicure", new Visitor().Open("DataPages/Menu_Beleza.aspx").Command("Last").Value("RadTextBox2"));
        }

        [Fact]
        public void RemoveDeletesTheRecordAndShowsItsNeighbour()
        {
            Visitor page = Insert(Insert(new Visitor().Open("DataPages/Menu_Comida.aspx"), "Pizza"), "Sushi");
            // Removing Sushi, the last record, shows Pizza, and removing the only one left shows
            // an empty page.
            Assert.Equal("Pizza", page.Command("Remove").Value("RadTextBox2"));
            Assert.Equal("", page.Command("Remove").Value("RadTextBox2"));
            Assert.Equal("", new Visitor().Open("DataPages/Menu_Comida.aspx").Value("RadTextBox1"));
        }

        [Fact]
        public void SaveWithAnEmptyTitleWritesNothingAndShowsTheError()
        {
            // A title of one space is refused like an empty one, so the box stays open and nothing
            // is stored.
            Visitor page = Insert(new Visitor().Open("DataPages/Menu_Esporte.aspx"), " ");
            Assert.Equal("O campo titulo é obrigatório.", page.Text("labError"));
            Assert.False(page.Disabled("RadTextBox2"));
            Assert.Equal("", new Visitor().Open("DataPages/Menu_Esporte.aspx").Value("RadTextBox1"));
        }

        [Fact]
        public void APictureSavedWithTheRecordIsShownWhenBrowsedBackTo()
        {
            // Arbitrary bytes, since the check only needs their base64 text in the page.
            byte[] picture = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            string shown = "data:image/png;base64," + Convert.ToBase64String(picture);
            Visitor page = new Visitor().Open("DataPages/Menu_Feira.aspx").Command("New");
            // Posted directly because Command sends no file.
            page.Post(GeneralDataPage.CommandTarget, "Save", new[] { "RadTextBox2", "Feira hippie" }, picture);
            // A record saved with no picture shows none.
            Assert.DoesNotContain("base64,", Insert(page, "Feira do livro").Html);
            Assert.Contains(shown, page.Command("Previous").Html);
            // Editing without a new file keeps the stored picture, and a fresh session opens on
            // this record and must still show it.
            page.Command("Edit").Command("Save", "RadTextBox2", "Feira hippie da praça");
            Assert.Contains(shown, new Visitor().Open("DataPages/Menu_Feira.aspx").Html);
        }
    }
}
