// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadToolBarItemCollection : Collection<RadToolBarButton> { }

    /// <summary>A toolbar button. It is a Control only so that buttons with an ID can be page fields.</summary>
    public class RadToolBarButton : Control
    {
        public string Text { get; set; }
        public string CommandName { get; set; }
    }

    /// <summary>Plain buttons that call the client function named by OnClientButtonClicking with their CommandName.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadToolBar : WebControl
    {
        private readonly RadToolBarItemCollection items = new RadToolBarItemCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadToolBarItemCollection Items { get { return items; } }

        public string OnClientButtonClicking { get; set; }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (RadToolBarButton button in items)
            {
                writer.Write("<button type=\"button\"");
                if (!string.IsNullOrEmpty(button.ID))
                    writer.Write(" id=\"" + HttpUtility.HtmlAttributeEncode(button.ClientID) + "\"");
                if (!string.IsNullOrEmpty(OnClientButtonClicking))
                {
                    string script = OnClientButtonClicking + "('" + HttpUtility.JavaScriptStringEncode(button.CommandName ?? "") + "'); return false;";
                    writer.Write(" onclick=\"" + HttpUtility.HtmlAttributeEncode(script) + "\"");
                }
                writer.Write(">" + HttpUtility.HtmlEncode(button.Text ?? "") + "</button>");
            }
        }
    }
}
