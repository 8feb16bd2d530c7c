/*
 * Checks the Tipo_Evento page, whose Grid1 lists the events belonging to the type record shown,
 * through the grid's own postbacks and the toolbar commands.
 */
using System.Linq;
using Xunit;

namespace PraOnde.Tests
{
    public class TipoEventoTests
    {
        /// <summary>
        /// Each call starts a new session, so the page then shows the type just saved.
        /// </summary>
        private static Visitor NewType(string name)
        {
            return new Visitor().Open("DataPages/Tipo_Evento.aspx").Command("New").Command("Save", "RadTextBox2", name);
        }

        /// <summary>
        /// InitInsert opens the grid's insert row, and PerformInsert posts its GridColumn3 box
        /// holding the name.
        /// </summary>
        private static Visitor AddEvent(Visitor page, string name)
        {
            return page.Grid("InitInsert").Grid("PerformInsert", "Grid1$InsertItem$GridColumn3", name);
        }

        private static string[] EventNames(Visitor page)
        {
            // Cell 3 of a row is the event name, and cell 2 holds the type key.
            return page.GridRows().Select(row => row.Split('|')[3]).ToArray();
        }

        [Fact]
        public void GridAddsEditsSortsPagesAndRemovesTheEventsOfTheTypeShown()
        {
            Visitor page = NewType("Festival");
            for (int i = 1; i <= 6; i++)
                AddEvent(page, "Atração " + i);
            // Six events with five listed means the grid pages by five.
            Assert.Equal(new[] { "Atração 1", "Atração 2", "Atração 3", "Atração 4", "Atração 5" }, EventNames(page));
            Assert.All(page.GridRows(), row => Assert.Equal(page.Value("RadTextBox1"), row.Split('|')[2]));
            Assert.Contains("Página 1 de 2", page.Html);
            Assert.Equal(new[] { "Atração 6" }, EventNames(page.Grid("Page$2")));
            // Sorting by nomeev twice turns the order to descending, which the later steps keep.
            Assert.Equal("Atração 6", EventNames(page.Grid("Sort$nomeev").Grid("Sort$nomeev"))[0]);

            page.Grid("Edit$0").Grid("Update$0", "Grid1$Item0$GridColumn3", "Atração principal");
            // Row 0 was Atração 6, and its new name still sorts first in descending order.
            Assert.Equal("Atração principal", EventNames(page)[0]);
            Assert.Equal(new[] { "Atração 5", "Atração 4", "Atração 3", "Atração 2", "Atração 1" }, EventNames(page.Grid("Delete$0")));
            Assert.Contains("Página 1 de 1", page.Html);

            // An empty name is refused with the error, and the insert row stays open.
            AddEvent(page, "");
            Assert.Equal("O campo nomeev é obrigatório.", page.Text("labError"));
            Assert.Contains("Grid1$InsertItem$GridColumn3", page.Html);
        }

        [Fact]
        public void EditAndSaveRenamesTheTypeAndANewTypeListsNoEvents()
        {
            Visitor page = AddEvent(NewType("Feriado"), "Desfile");
            Assert.Equal("Feriadão", page.Command("Edit").Command("Save", "RadTextBox2", "Feriadão").Value("RadTextBox2"));
            // Renaming the type keeps its events.
            Assert.Equal(new[] { "Desfile" }, EventNames(page));
            Assert.Empty(page.Command("New").GridRows());
        }

        [Fact]
        public void RemovingATypeRemovesItsEventsAndListsTheEventsOfTheTypeShownNext()
        {
            AddEvent(NewType("Réveillon"), "Fogos");
            Visitor page = AddEvent(NewType("Carnaval"), "Bloco");
            string id = page.Value("RadTextBox1");
            page.Command("Remove");
            Assert.Equal("Réveillon", page.Value("RadTextBox2"));
            Assert.Equal(new[] { "Fogos" }, EventNames(page));

            Visitor reused = NewType("Páscoa");
            // The new type gets the removed type's key again, and its empty grid shows that the
            // removed events went with it.
            Assert.Equal(id, reused.Value("RadTextBox1"));
            Assert.Empty(reused.GridRows());
        }
    }
}
