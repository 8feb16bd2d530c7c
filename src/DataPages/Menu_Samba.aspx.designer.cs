#pragma warning disable 1591

namespace PROJETO.DataPages {
    
    
    /// <summary>
    ///Menu_Samba class.
    ///</summary>
    /// <remarks>
    ///Auto-generated class.
    ///</remarks>
    public partial class Menu_Samba {
        
        /// <summary>
        ///Head1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        ///MainScriptManager control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.ScriptManager MainScriptManager;
        
        /// <summary>
        ///labModuleTitle control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label labModuleTitle;
        
        /// <summary>
        ///Div1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        
        /// <summary>
        ///RadTextBox1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadTextBox RadTextBox1;
        
        /// <summary>
        ///Label1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel Label1;
        
        /// <summary>
        ///RadTextBox2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadTextBox RadTextBox2;
        
        /// <summary>
        ///Label2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel Label2;
        
        /// <summary>
        ///GMultiMedia1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::COMPONENTS.GMultiMedia GMultiMedia1;
        
        /// <summary>
        ///labError control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label labError;
        
        /// <summary>
        ///___Form1_AjaxLoading control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        /// <summary>
        ///MainAjaxPanel control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        /// <summary>
        ///Form1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        ///PageProvider control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::PROJETO.DataProviders.Menu_SambaPageProvider PageProvider;
        
        /// <summary>
        ///Profile property.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            // Returns the request's profile cast to the default profile type, so profile members
            // are reached without a cast at each use.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance property.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected new global::ASP.global_asax ApplicationInstance {
            // Hides the inherited member with a typed view of the running application object; the
            // cast fails if the application class is not the global.asax class.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}

#pragma warning restore 1591
