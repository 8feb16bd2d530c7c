// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
namespace Telerik.Web.UI
{
    public class RadTextBox : System.Web.UI.WebControls.TextBox { }
}
