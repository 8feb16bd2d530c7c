using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PROJETO.Pages
{
	/// <summary>
	/// Blank page that only forwards an error given in the address to the error page.
	/// </summary>
	public class BlankPage : System.Web.UI.Page
	{		
		/// <summary>
		/// Head1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		
		/// <summary>
		/// Form1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Verifies that the error code didn't come by the url, or makes the redirect to the error page.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e) {
            // Both errorCode and errorMessage must be present. If either is missing, nothing is
            // forwarded.
            if (Request["errorCode"] != null && Request["errorMessage"] != null) {
                // The values are kept in the session because the redirect address carries no query
                // string.
                Session["errorCode"] = Request["errorCode"];
                Session["errorMessage"] = Request["errorMessage"];

                // Redirect with a single argument ends the response, so the base call below is
                // skipped on this path.
                Response.Redirect("../Pages/ErrorPage.aspx");
            }
            base.OnLoadComplete(e);
        }
		/// <summary>
		/// Access the Profile object
		/// </summary>
		protected global::System.Web.Profile.DefaultProfile Profile {
			get {
				return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		
		/// <summary>
		/// Access the global_asax class
		/// </summary>
		protected global::ASP.global_asax ApplicationInstance {
			get {
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
	}
}
