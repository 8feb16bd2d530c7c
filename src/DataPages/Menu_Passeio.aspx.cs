namespace PROJETO.DataPages
{
    using PROJETO.DataProviders;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;

    /// <summary>
    /// Layout definition for System.Web.UI.Page class which interacts
    /// with the provider, displays values in its associated view (.aspx),
    /// and evaluates user input.
    /// <br />
    /// Although further modifications can be applied to this file, it
    /// is STRONGLY recommended that instead you derive your custom 
    /// Page class in Menu_Passeio.cs and associate it with
    /// this aspx page.
    /// </summary>
    public class Menu_Passeio : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected Telerik.Web.UI.RadTextBox RadTextBox1;
        protected Telerik.Web.UI.RadLabel Label1;
        protected Telerik.Web.UI.RadTextBox RadTextBox2;
        protected Telerik.Web.UI.RadLabel Label2;
        protected COMPONENTS.GMultiMedia GMultiMedia1;
        protected Telerik.Web.UI.RadLabel Label3;
        protected System.Web.UI.WebControls.Label labError;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected Menu_PasseioPageProvider PageProvider;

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
		/// Refreshed by InitializeAlias from the item being loaded or validated. A value that
		/// cannot be read leaves 0 or an empty string, never a stale value from an earlier item.
		/// </summary>
		public Int64 idField = 0;
		public String tituloField = "";
        
        #region Properties --------------------------------------------------------------------------------

        /// <summary>
        /// Gets a <code>String</code> value indicating this Page Unique Identification.
        /// </summary>
        /// <value>The page form ID.</value>
        public override String FormID { get { return "27303"; } }

        /// <summary>
        /// Gets a <code>String</code> value indicating the database table associated with this page.
        /// </summary>
        /// <value>The name of the table.</value>
        public override String TableName { get { return @"Mpasseio"; } }

        /// <summary>
        /// Gets a <code>String</code> value indicating the database reference associated with this page.
        /// </summary>
        /// <value>The name of the database.</value>
        public override String DatabaseName { get { return @"26043PRAONDE"; } }

        /// <summary>
        /// Gets a <code>String</code> value indicating the filename which defines this page.
        /// </summary>
        /// <value>The name of the page.</value>
        public override String PageName { get { return @"Menu_Passeio.aspx"; } }

        /// <summary>
        /// Gets a <code>String</code> value indicating the PROJETO reference associated with this page.
        /// </summary>
        /// <value>The project ID.</value>
        public override String ProjectID { get { return @"1E08565E"; } }

        /// <summary>
        /// Gets a <code>String</code> value indicating the table parameters.
        /// The left character, if set to true, would show the parameters on table fetching; the right character, if set to true, would show the parameters on save.
        /// </summary>
        /// <value>The table parameters.</value>
        public override String TableParameters { get { return "false"; } }

        /// <summary>
        /// Gets a value indicating whether new registers can be created.
        /// </summary>
        /// <value><c>true</c> if page insert; otherwise, <c>false</c>.</value>
        public override Boolean PageInsert { get { return false; } }

        /// <summary>
        /// Can the editing command can be executed?
        /// </summary>
        /// <value><c>true</c> if this instance can edit; otherwise, <c>false</c>.</value>
        public override Boolean CanEdit { get { return UpdateValidation(); } }

        /// <summary>
        /// Can the inserting command can be executed?
        /// </summary>
        /// <value><c>true</c> if this instance can insert; otherwise, <c>false</c>.</value>
        public override Boolean CanInsert { get { return InsertValidation(); } }

        /// <summary>
        /// Can the erasing command can be executed?
        /// </summary>
        /// <value><c>true</c> if this instance can delete; otherwise, <c>false</c>.</value>
        public override Boolean CanDelete { get { return DeleteValidation(); } }

        /// <summary>
        /// Gets a value indicating whether visualization is allowed.
        /// </summary>
        /// <value><c>true</c> if this instance can view; otherwise, <c>false</c>.</value>
        public override Boolean CanView { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether the fields should be rendered in editing mode or visibilization mode.
        /// </summary>
        /// <value><c>true</c> if [open in edit mode]; otherwise, <c>false</c>.</value>
        public override Boolean OpenInEditMode { get { return false; } }

        #endregion ----------------------------------------------------------------------------------------

        /// <summary>
        /// Creates a new provider and associates it with this page. 
        /// </summary>
        public override void CreateProvider()
        {
            this.PageProvider = new Menu_PasseioPageProvider(this);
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
        }

        #region Event Handlers ----------------------------------------------------------------------------

        /// <summary>
        /// Raises the <see cref="E:Init"/> event.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The panel and error label are assigned before base.OnInit is called, so base code
            // that runs during init already sees this page's controls.
            this.AjaxPanel = MainAjaxPanel;

            // restore initial state
            if (this.IsPostBack)
                MainAjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");

            this.ErrorLabel = labError;

            // PageInsert is always false on this page, so the title and picture controls start
            // disabled on every request. Only PageEdit and ClearFields enable them again.
            if (!this.PageInsert) this.DisableEnableContros(false);

            // refresh page layout
            base.OnInit(e);
        }
        #endregion ----------------------------------------------------------------------------------------

        /// <summary>
        /// Updates a <code>Item</code> with the values found in the Control fields. 
        /// </summary>
        /// <param name="Item">Item to be updated</param>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // editing goes here
            if ((this.PageState != FormStateEnum.View) && this.IsPostBack)
            {
                // Control values are copied only outside View state and only on a postback. On the
                // first request the item keeps the values it already had.
                Item.SetFieldValue(Item["titulo"], RadTextBox2.Text, false);
                // The picture is kept in session as Base64 under "fttitulo27303", which is the
                // field name followed by FormID. DefinePageContent and ClearFields use the same
                // key, so renaming it means changing all of them. When no key is stored, the field
                // is set to null and the picture is cleared.
                if (Session["fttitulo" + FormID] != null) Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((String)Session["fttitulo" + FormID])); else Item.SetFieldValue(Item["fttitulo"], null);
            }

            // This runs in every state, so the alias variables always match the item, even when
            // nothing was copied from the controls.
            InitializeAlias(Item);
        }

        /// <summary>
        /// Loads an item from database. 
        /// </summary>
        /// <remarks>This method does not update controls with read values.</remarks>
        /// <param name="EnableValidation">if set to <c>true</c> [enable validation].</param>
        /// <returns>Loaded <code>Item</code>, or <code>null</code> if nothing has found.</returns>
        public override GeneralDataProviderItem LoadItemFromControl(Boolean EnableValidation)
        {
            GeneralDataProviderItem ret = this.PageProvider.GetDataProviderItem(this.DataProvider);

            if (this.PageState != FormStateEnum.View)
            {
                // Unlike UpdateItemFromControl, this copy has no IsPostBack check. It applies in
                // any non-View state.
                ret.SetFieldValue(ret["titulo"], RadTextBox2.Text, false);
                if (Session["fttitulo" + FormID] != null) ret.SetFieldValue(ret["fttitulo"], Convert.FromBase64String((String)Session["fttitulo" + FormID])); else ret.SetFieldValue(ret["fttitulo"], null);
            }
            else
            {
                // In View state the controls are ignored. The record at PageNumber is read again
                // and replaces the item obtained above. The result is null when nothing is found.
                ret = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.Current);
            }

            if (EnableValidation)
            {
                // Aliases are set before Validate so that validation rules see the current idField
                // and tituloField.
                InitializeAlias(ret);
                if (this.PageState == FormStateEnum.Insert)
                {
                    // Auxiliary tables are filled only when inserting, before validation runs.
                    this.FillAuxiliarTables();
                }
                this.PageProvider.Validate(ret);
            }

            // With a null item no errors are added, and null is returned to the caller.
            if (ret != null) this.PageErrors.Add(ret.Errors);

            return ret;
        }

        /// <summary>
        /// This method defines all input mask routines used for specific controls for which masks will be applied.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        public override void DefineMask()
        {
			// The id box gets the pattern "9999999999" with length 10, so it shows at most ten
			// characters.
			Mask.SetMask(this.RadTextBox1, "9999999999", 10, true);
        }

        /// <summary>
        /// This method defines all client side functions in its pertinent moments.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        public override void DefineStartScripts()
        {
           // In the title box, Enter moves focus as Tab does.
           Utility.SetControlTabOnEnter(this.RadTextBox2);
        }

        /// <summary>
        /// Disables/enables components thus enabling or not user changes on those components.
        /// </summary>
        /// <param name="Action">If set to <c>true</c> enables controls. Otherwise, disables them.</param>
        public override void DisableEnableContros(bool Action) 
        {
			// The id box is never toggled here. Only the title and the picture follow the edit
			// state.
			this.RadTextBox2.Enabled = Action;
			GMultiMedia1.Disabled = !Action;
        }

        /// <summary>
        /// This method erases the whole content in display controls.
        /// </summary>
        /// <param name="ShouldClearFields">if set to <c>true</c> [should clear fields].</param>
        public override void ClearFields(Boolean ShouldClearFields)
        {
			// The id box is cleared on every call, even when ShouldClearFields is false. Only the
			// title and the picture depend on the flag.
			this.RadTextBox1.Text = "";

            if (ShouldClearFields)
            {
				this.RadTextBox2.Text = "";
				// This resets the picture held under "fttitulo27303", the same key that
				// UpdateItemFromControl and LoadItemFromControl read back when saving.
				MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
            }
            // Controls stay locked only while viewing, that is, in View state with inserting off.
            // Every other state unlocks them.
            if (!this.PageInsert && this.PageState == FormStateEnum.View) 
                this.DisableEnableContros(false);
            else
                this.DisableEnableContros(true);
        }

        /// <summary>
        /// This method defines the initial values for insert statements.
        /// 
        /// This method SHOULD NOT be used on Generated file. It's made available here only for further descendance.
        /// </summary>
        public override void ShowInitialValues() 
        { 
        }

        /// <summary>
        /// Overridden. 
        /// </summary>
        /// <Remarks>Ensures that the controls of the current page will be allowed to be modified.</Remarks>
        public override void PageEdit()
        {
            // Controls are enabled before base.PageEdit runs, so the switch to editing happens
            // with the fields already editable.
            DisableEnableContros(true);
            base.PageEdit();
        }

        /// <summary>
        /// Method which defines all formula fields assigned in Projeto.
        /// </summary>
        public override void ShowFormulas()
        {
            // Angle brackets are escaped so the label text renders literally instead of as markup.
            // The ampersand is not escaped, so text already holding "&lt;" is left as it is.
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
            Label2.Text = Label2.Text.Replace("<", "&lt;");
            Label2.Text = Label2.Text.Replace(">", "&gt;");
            Label3.Text = Label3.Text.Replace("<", "&lt;");
            Label3.Text = Label3.Text.Replace(">", "&gt;");
        }

        /// <summary>
        /// Method which fills the controls with the values referred in the <code>Item</code>.
        /// </summary>
        /// <param name="Item">The Item to be read from</param>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
			// Each field is read in its own try block, so a missing field or a null Item empties
			// that one box instead of aborting the whole fill.
			try { RadTextBox1.Text = Item["id"].GetFormattedValue(); }
            catch { RadTextBox1.Text = ""; }
			try { RadTextBox2.Text = Item["titulo"].GetFormattedValue(); }
            catch { RadTextBox2.Text = ""; }

			// Both null and DBNull mean no picture. Any other value is cast to Byte[] and placed
			// under the shared session key.
			if (Item != null && Item["fttitulo"].GetValue() != null && !(Item["fttitulo"].GetValue() is System.DBNull))
			{
				MediaHandlerHelper.PrepareMediaHandler((Byte[])Item["fttitulo"].GetValue(), "fttitulo" + FormID, false, false);
			}
			else
			{
				MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
			}

            // get latest version of masks
            this.ApplyMasks(RadTextBox1);
            // Masks are applied after the text is set, so the newly loaded value is shown in its
            // masked form.
            this.ApplyMasks(RadTextBox2);

            // This runs before base.DefinePageContent, so client-side variables defined there are
            // in place when the layout refreshes.
            InitializePageContent();
            
            // refresh page layout
            base.DefinePageContent(Item); 
        }

        /// <summary>
        /// Initializes the alias variables.
        /// </summary>
        /// <param name="Item">The item.</param>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary is created on each call, so aliases from a previous item never
            // linger. Adding the same keys to an old dictionary would throw on the duplicates.
            this.PageProvider.AliasVariables = new Dictionary<String, Object>();
            this.PageProvider.AliasVariables.Clear();

			// The id is parsed from its formatted text. An empty text, a null Item or a missing
			// field throws, and idField falls back to 0.
			try { idField = Int64.Parse(Item["id"].GetFormattedValue()); }
			catch { idField = 0; }
			try { tituloField = Item["titulo"].GetFormattedValue(); }
			catch { tituloField = ""; }

			this.PageProvider.AliasVariables.Add("idField", idField);
			this.PageProvider.AliasVariables.Add("tituloField", tituloField);
            // The page itself is exposed to provider code under the alias "BasePage".
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Executes a server command request
        /// </summary>
        /// <param name="CommandName">Command name</param>
        /// <param name="TargetName">Target control name</param>
        /// <param name="Parameters">A sequence of name=value separated by "&"</param>
        public override void ExecuteServerCommandRequest(String CommandName, String TargetName, String[] Parameters)
        {
            // Every server command is handled as a local command. Target and parameters are passed
            // through unchanged.
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
    }
}
