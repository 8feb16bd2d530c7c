using System.Globalization;
using System.Threading;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PROJETO
{
    /// <summary>
    /// Helpers shared by the pages.
    /// </summary>
    public static class Utility
    {
        /// <summary>The start page, where Logoff returns.</summary>
        public const string StartPageName = "Default.aspx";

        /// <summary>
        /// Gives the request thread the site's culture and UI culture (web.config globalization).
        /// </summary>
        public static void SetThreadCulture()
        {
            GlobalizationSection globalization = (GlobalizationSection)WebConfigurationManager.GetSection("system.web/globalization");
            Thread.CurrentThread.CurrentCulture = new CultureInfo(globalization.Culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(globalization.UICulture);
        }

        /// <summary>
        /// True when the visitor may see the page. Only where web.config turns forms sign-in on is
        /// a visitor who hasn't signed in refused, and with Redirect sent to the sign-in page.
        /// </summary>
        public static bool CheckAuthentication(Page Page, bool Redirect)
        {
            AuthenticationSection authentication = (AuthenticationSection)WebConfigurationManager.GetSection("system.web/authentication");
            if (authentication.Mode != AuthenticationMode.Forms || Page.User.Identity.IsAuthenticated)
                return true;
            if (Redirect)
                FormsAuthentication.RedirectToLoginPage();
            return false;
        }

        /// <summary>
        /// Enter in the box moves on to the next field (client script TabOnEnter).
        /// </summary>
        public static void SetControlTabOnEnter(WebControl Control)
        {
            Control.Attributes["onkeydown"] = "return TabOnEnter(event, this);";
        }
    }
}
