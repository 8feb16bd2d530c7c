/*
 * Checks the start page's frame links and toolbar script, logoff, and how BlankPage forwards an
 * error to ErrorPage.
 */
using PROJETO.DataPages;
using Xunit;

namespace PraOnde.Tests
{
    public class StartPageTests
    {
        [Fact]
        public void StartPageOpensEachDataPageInTheFrameAndPostsTheToolbarCommandsToIt()
        {
            Visitor visitor = new Visitor().Open("Default.aspx");
            Assert.Equal("PraOnde", visitor.Text("labProjectTitle"));
            // Each data page opens inside the IFrame1 frame.
            foreach (string page in new[] { "Menu_Baile", "Menu_Balada", "Menu_Beleza", "Menu_Comida", "Menu_Esporte", "Menu_Feira", "Menu_Passeio", "Menu_Samba", "Menu_Show", "Menu_Teatro", "Tipo_Evento" })
                Assert.Contains("href=\"DataPages/" + page + ".aspx\" target=\"IFrame1\"", visitor.Html);
            // Each toolbar button calls OnToolbarClick with its command name, as RadToolBar
            // renders a CommandName.
            foreach (string command in new[] { "First", "Previous", "Next", "Last", "New", "Edit", "Save", "Cancel", "Remove", "Logoff" })
                Assert.Contains("OnToolbarClick('" + command + "')", visitor.Html);
            // The script posts the command back in the frame's window, to the same target that
            // Visitor.Command posts to.
            Assert.Contains("w.__doPostBack('" + GeneralDataPage.CommandTarget + "', command)", visitor.Open("Scripts/praonde.js").Html);
        }

        [Fact]
        public void LogoffClearsTheSessionAndReturnsToTheStartPage()
        {
            // Gives the session an error before logging off, so that afterwards ErrorPage opened
            // directly shows no code.
            Visitor visitor = new Visitor().Open("Pages/BlankPage.aspx?errorCode=42&errorMessage=Falhou");
            // HttpClient follows the redirect, so Url ends on the start page.
            visitor.Open("Default.aspx").Post("LOGOFF", "", new string[0]);
            Assert.Equal("/Default.aspx", visitor.Url.AbsolutePath);
            Assert.Equal("", visitor.Open("Pages/ErrorPage.aspx").Text("errorCode"));
        }

        [Fact]
        public void BlankPageForwardsAnErrorToTheErrorPageOnlyWithBothValues()
        {
            Visitor visitor = new Visitor().Open("Pages/BlankPage.aspx?errorCode=42&errorMessage=Falhou");
            Assert.Equal("/Pages/ErrorPage.aspx", visitor.Url.AbsolutePath);
            Assert.Equal("42", visitor.Text("errorCode"));
            Assert.Equal("Falhou", visitor.Text("errorMessage"));
            // With only errorCode, BlankPage stays put.
            Assert.Equal("/Pages/BlankPage.aspx", new Visitor().Open("Pages/BlankPage.aspx?errorCode=42").Url.AbsolutePath);
        }
    }
}
