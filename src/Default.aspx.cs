namespace PROJETO
{
    using System;
    using System.Data.OleDb;
    using System.Linq;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// Main start page. Holds the main menu and toolbar.<br />
    /// If changes are required in project layout, consider changing this
    /// page first.<br />
    /// </summary>
    public class Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.HtmlControls.HtmlGenericControl IFrame1;
        protected Telerik.Web.UI.RadMenuItem MenuItem15;
        protected Telerik.Web.UI.RadMenuItem MenuItem16;
        protected Telerik.Web.UI.RadMenuItem MenuItem17;
        protected Telerik.Web.UI.RadMenuItem MenuItem1;
        protected Telerik.Web.UI.RadMenuItem MenuItem18;
        protected Telerik.Web.UI.RadMenuItem MenuItem19;
        protected Telerik.Web.UI.RadMenuItem MenuItem20;
        protected Telerik.Web.UI.RadMenuItem MenuItem21;
        protected Telerik.Web.UI.RadMenuItem MenuItem22;
        protected Telerik.Web.UI.RadMenuItem MenuItem23;
        protected Telerik.Web.UI.RadMenuItem MenuItem24;
        protected Telerik.Web.UI.RadMenuItem MenuItem25;
        protected Telerik.Web.UI.RadMenuItem MenuItem5;
        protected Telerik.Web.UI.RadMenuItem MenuItem26;
        protected Telerik.Web.UI.RadMenuItem MenuItem27;
        protected Telerik.Web.UI.RadMenuItem MenuItem14;
        protected Telerik.Web.UI.RadMenuItem MenuItem30;
        protected Telerik.Web.UI.RadMenuItem MenuItem28;
        protected Telerik.Web.UI.RadMenuItem MenuItem31;
        protected Telerik.Web.UI.RadMenuItem MenuItem32;
        protected Telerik.Web.UI.RadMenuItem MenuItem33;
        protected Telerik.Web.UI.RadMenuItem MenuItem34;
        protected Telerik.Web.UI.RadMenuItem MenuItem35;
        protected Telerik.Web.UI.RadMenuItem MenuItem36;
        protected Telerik.Web.UI.RadMenuItem MenuItem37;
        protected Telerik.Web.UI.RadMenuItem MenuItem38;
        protected Telerik.Web.UI.RadMenuItem MenuItem39;
        protected Telerik.Web.UI.RadMenuItem MenuItem40;
        protected Telerik.Web.UI.RadMenuItem MenuItem41;
        protected Telerik.Web.UI.RadMenuItem MenuItem29;
        protected Telerik.Web.UI.RadMenu mnuMainMenu;
        protected System.Web.UI.WebControls.Label labProjectTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected Telerik.Web.UI.RadToolBarButton Button1;
        protected Telerik.Web.UI.RadToolBarButton Button2;
        protected Telerik.Web.UI.RadToolBarButton Button3;
        protected Telerik.Web.UI.RadToolBarButton Button4;
        protected Telerik.Web.UI.RadToolBarButton Button5;
        protected Telerik.Web.UI.RadToolBarButton Button6;
        protected Telerik.Web.UI.RadToolBarButton Button7;
        protected Telerik.Web.UI.RadToolBarButton Button8;
        protected Telerik.Web.UI.RadToolBarButton Button9;
        protected Telerik.Web.UI.RadToolBarButton Button10;
        protected Telerik.Web.UI.RadToolBarButton Button11;
        protected Telerik.Web.UI.RadToolBar tbMain;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___ajxMainAjaxPanel_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel ajxMainAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Gets the user profile session object.
        /// </summary>
        /// <value>The profile.</value>
        protected new DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
        /// <summary>
        /// Gets the global ASA instance.
        /// </summary>
        /// <value>The application instance.</value>
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

        /// <summary>
        /// Raises the <see cref="E:LOAD"/> event.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // This is queued on every load, including postbacks, so the iframe is resized 100
                // ms after each response reaches the client.
                ajxMainAjaxPanel.ResponseScripts.Add("setTimeout(\"resizeIframe();\",100);");
                
                // postEventSourceID names the standard "__EVENTTARGET" form field. A postback
                // whose event target is "LOGOFF" signs the user out.
                if (Request[postEventSourceID] == "LOGOFF")
                {
                    // Logoff is handled before the authentication check, so it works even when the
                    // login is the thing being ended. SessionClose redirects, which ends this
                    // request.
                    SessionClose();
                }

                // Login is checked on every load, postbacks included.
                Utility.CheckAuthentication(this, true);

                InitializePageContent();
                // Asking for a postback reference makes ASP.NET emit the client __doPostBack
                // script. The "LOGOFF" postback relies on that script.
                Page.ClientScript.GetPostBackEventReference(new PostBackOptions(this));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method which defines all formula fields assigned in Projeto.
        /// </summary>
        public void ShowFormulas()
        {
        }

        /// <summary>
        /// This method is called whenever the user demands to browse or edit a new register, or the form 
        /// returns from a POST operation. In it, all client side scripting variables are defined. You can override
        /// it in the Page derived class to append further client side functionalities.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        private void InitializePageContent()
        {
            // refresh page layout
            ShowFormulas();
        }

        /// <summary>
        /// Performs extra translations to initial culture
        /// </summary>
        protected override void InitializeCulture()
        {
            // InitializeCulture runs before controls are built, so all parsing and formatting on
            // this page uses the culture set here.
            Utility.SetThreadCulture();
        }

        /// <summary>
        /// Called when page loading was completed.
        /// </summary>
        /// <param name="e">Standard classes</param>
        protected override void OnLoadComplete(EventArgs e)
        {
            base.OnLoadComplete(e);
        }

        /// <summary>
        /// Closes user session.
        /// </summary>
        private void SessionClose()
        {
            // Sign-out comes first, so the page reached by the redirect no longer sees the
            // authentication ticket. Clearing the session then drops every per-user value, such as
            // picture data stored by data pages.
            System.Web.Security.FormsAuthentication.SignOut();
            Session.Clear();
            // Redirect(String) ends the current response, so nothing after the SessionClose call
            // in OnLoad runs on a logoff request.
            Response.Redirect(Utility.StartPageName);
        }
    }
}
