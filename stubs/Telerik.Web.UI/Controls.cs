// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadLabel : Label { }

    public class RadComboBox : DropDownList { }

    /// <summary>Shown only during AJAX requests, which never happen here, so it renders hidden.</summary>
    public class RadAjaxLoadingPanel : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }
    }

    /// <summary>A plain container: every postback is a full postback.</summary>
    public class RadAjaxControl : Panel
    {
        private readonly List<string> responseScripts = new List<string>();

        /// <summary>Scripts to run on the client after this response; filled on each request.</summary>
        public List<string> ResponseScripts { get { return responseScripts; } }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            if (responseScripts.Count > 0)
                Page.ClientScript.RegisterStartupScript(typeof(RadAjaxControl), ClientID, string.Join("\n", responseScripts), true);
        }
    }

    public class RadAjaxPanel : RadAjaxControl { }
}
