/*
 * Binds a single-record form to one table row holding an id, a text title and an image stored as
 * bytes, and lets the user view the row or, after PageEdit, change the title and image.
 * CreateProvider must build the provider first. DefinePageContent then copies an item into the
 * controls, and UpdateItemFromControl or LoadItemFromControl copy the controls back into an item.
 * The image is not read from a control property: it travels through the session entry named
 * "fttitulo" plus FormID, which MediaHandlerHelper is primed with on display and which is
 * Base64-decoded on save. InitializeAlias republishes the id and title to the provider whenever an
 * item is read back.
 */
namespace PROJETO.DataPages {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Resources;
    using PROJETO.DataProviders;
    using Telerik.Web.UI;
    
    /// <summary>
    ///Web data form Menu_Baile.
    ///</summary>
    public class Menu_Baile : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Set by CreateProvider; LoadItemFromControl and InitializeAlias dereference it, so
        /// CreateProvider must have run before either is called.
        /// </summary>
        protected PROJETO.DataProviders.Menu_BailePageProvider PageProvider;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        /// <summary>
        /// Shows the row's id; no method here writes it back to an item and DisableEnableContros
        /// never touches it, so it stays display-only while the title box is toggled.
        /// </summary>
        protected Telerik.Web.UI.RadTextBox RadTextBox1;
        protected Telerik.Web.UI.RadLabel Label1;
        /// <summary>
        /// Holds the title; it is the only text control read back into the item, as the "titulo"
        /// field.
        /// </summary>
        protected Telerik.Web.UI.RadTextBox RadTextBox2;
        protected Telerik.Web.UI.RadLabel Label2;
        /// <summary>
        /// Image control, enabled and disabled together with the title box through
        /// DisableEnableContros.
        /// </summary>
        protected COMPONENTS.GMultiMedia GMultiMedia1;
        protected System.Web.UI.WebControls.Label labError;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        // Properties

        /// <summary>
        /// FormID
        /// </summary>
        public override string FormID {
            // The FormID also names the session key "fttitulo27297" used for the image, so both
            // must change together with the page's markup.
            get { return "27297"; }
        }

        /// <summary>
        /// Table name
        /// </summary>
        public override string TableName { 
            get { return "Mbaile"; }
        }

        /// <summary>
        /// DataBase name
        /// </summary>
        public override string DatabaseName { 
            get { return "26043PRAONDE"; }
        }

        /// <summary>
        /// Page name
        /// </summary>
        public override string PageName { 
            get { return "Menu_Baile.aspx"; }
        }

        /// <summary>
        /// ProjectID
        /// </summary>
        public override string ProjectID { 
            get { return "1E08565E"; }
        }

        /// <summary>
        /// TableParameters
        /// </summary>
        public override string TableParameters { 
            get { return "false"; }
        }

        /// <summary>
        /// PageInsert
        /// </summary>
        public override bool PageInsert { 
            // Because this is constant false, OnInit always starts with the editing controls
            // disabled, and ClearFields disables them whenever the page is in View state.
            get { return false; }
        }

        /// <summary>
        /// CanEdit
        /// </summary>
        public override bool CanEdit { 
          get { 

                // Evaluated on every read of CanEdit rather than cached, so the answer can differ
                // between requests; CanInsert and CanDelete below work the same way.
                return UpdateValidation();
   
              }
        }

        /// <summary>
        /// CanInsert
        /// </summary>
        public override bool CanInsert { 
          get { 

                return InsertValidation();
   
              }
        }

        /// <summary>
        /// CanDelete
        /// </summary>
        public override bool CanDelete { 
          get { 

                return DeleteValidation();
   
              }
        }

        /// <summary>
        /// CanView
        /// </summary>
        public override bool CanView { 
            get { 

                // Viewing is never restricted by this page.
                return true;

              }
        }

        /// <summary>
        /// OpenInEditMode
        /// </summary>
        public override bool OpenInEditMode {
            // The page opens read-only; PageEdit is what enables the title box and image control.
            get { return false; }
        }

        /// <summary>
        /// Filled by InitializeAlias from the item's formatted id; 0 when the id is missing or does
        /// not parse as a 64-bit integer.
        /// </summary>
        public Int64 idField =0;
    
        /// <summary>
        /// Filled by InitializeAlias from the item's title; empty when the item or field cannot be
        /// read.
        /// </summary>
        public String tituloField ="";
        //Local Field declarations
        /////////////////////////////////////////////////////////////////////////////
        protected System.Web.Profile.DefaultProfile Profile { 
          // Direct cast, so it throws InvalidCastException if the context's profile is not a
          // DefaultProfile.
          get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
        }
        /////////////////////////////////////////////////////////////////////////////
        protected ASP.global_asax ApplicationInstance {
          get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// CreateProvider
        /// </summary>
        public override void CreateProvider() {
        
            // The page passes itself in, so the provider is tied to this instance.
            PageProvider = new PROJETO.DataProviders.Menu_BailePageProvider(this);
        
        }

        /// <summary>
        /// Initialize Page content
        /// </summary>
        private void InitializePageContent() {

        
        }
        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Page initialization.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e) {
        
            
            
            // Assigned before base.OnInit so the panel is already in place when the base
            // initialization runs.
            AjaxPanel = this.MainAjaxPanel;
        
            if (IsPostBack)
            {
              // Only on postbacks: queues a client script that calls InitializeClient after a 100
              // ms delay instead of immediately.
              AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
        
            
            ErrorLabel = labError;
            // PageInsert is constant false, so every request begins with the title box and image
            // control disabled; PageEdit or ClearFields re-enable them.
            if(!PageInsert) DisableEnableContros(false);
            

            base.OnInit(e);
        }
        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Update Item from PageControl
        /// </summary>
        public override void UpdateItemFromControl(PROJETO.DataProviders.GeneralDataProviderItem Item) {
        

            // Only a postback outside View state copies control values in, so a first load or a
            // read-only view leaves the item untouched apart from the aliases set below.
            if (PageState!=FormStateEnum.View &&  IsPostBack) {
            
            
            
                // The trailing false is passed only for the title; the image call below uses the
                // two-argument overload.
                Item.SetFieldValue(Item["titulo"], RadTextBox2.Text, false);
            

		// The session entry must hold a Base64 string: a non-string value fails the cast and
		// malformed text makes Convert.FromBase64String throw FormatException. No entry stores
		// null, which clears the item's image.
		if(Session["fttitulo" + FormID] != null) 
			Item.SetFieldValue(Item["fttitulo"], System.Convert.FromBase64String((string)Session["fttitulo" + FormID]));
		else 
			Item.SetFieldValue(Item["fttitulo"], null);
		
            
            
            
            
            }
        
            
            
            // Runs in every state, so the aliases reflect whatever the item holds after the copy
            // above.
            InitializeAlias(Item);
            
        }

        /// <summary>
        /// Load Item from PageControl
        /// </summary>
        public override PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromControl(Boolean EnableValidation) {
        
            PROJETO.DataProviders.GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            
            // Unlike UpdateItemFromControl this does not require a postback, so a non-View first
            // request still reads the controls.
            if (PageState!=FormStateEnum.View) {
            
            
            
                Item.SetFieldValue(Item["titulo"], RadTextBox2.Text, false);
            

		if(Session["fttitulo" + FormID] != null) 
			Item.SetFieldValue(Item["fttitulo"], System.Convert.FromBase64String((string)Session["fttitulo" + FormID]));
		else 
			Item.SetFieldValue(Item["fttitulo"], null);
		
            
            } else {
            
            
                  // In View state the controls are disabled, so the record at the current position
                  // of PageNumber is read from the data provider instead.
                  Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }
            
              // Aliases are set before Validate runs, so the provider already holds the current
              // idField and tituloField; auxiliary tables are filled only when inserting.
              if(EnableValidation) {
            
                InitializeAlias(Item);

                if(PageState  == FormStateEnum.Insert) {
              
                  FillAuxiliarTables(); 
         
                }
 
                PageProvider.Validate(Item); 

              }

              // Errors are collected even when validation was skipped; a null item from SelectItem
              // adds nothing.
              if(Item != null) PageErrors.Add(Item.Errors);
            
              return Item;
        }
        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// DefineMask
        /// </summary>
        public override void DefineMask() {
        
          // Applies the mask "9999999999" with length 10 to the id box; mask and length agree at
          // ten digit positions.
          Mask.SetMask(RadTextBox1, "9999999999", 10, true);
        
            
        }

        /// <summary>
        /// DefineStartScripts
        /// </summary>
        public override void DefineStartScripts() {
        
            // Only the title box gets Enter-to-tab handling, since the id box is never made
            // editable here.
            Utility.SetControlTabOnEnter(RadTextBox2);
        
        }

        /// <summary>
        /// Disable or enable controls
        /// </summary>
        public override void DisableEnableContros(bool Action) {
        
                // True enables editing; GMultiMedia1 takes an inverted Disabled flag, hence the
                // negation.
                RadTextBox2.Enabled = Action;
        
                GMultiMedia1.Disabled = !Action;
        
        }

        /// <summary>
        /// Clear all Items at Page 
        /// </summary>
        public override void ClearFields(bool ShouldClearFields) {

             
            // The id box is cleared on every call, even when ShouldClearFields is false.
            RadTextBox1.Text = "";
             
                if(ShouldClearFields) {
                
                    // Only with ShouldClearFields are the title and image cleared; the image key
                    // is primed with no bytes, as DefinePageContent does for an empty field.
                    RadTextBox2.Text = "";

		MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
	
            
                }

                // With PageInsert constant false this reduces to disabling in View state and
                // enabling in any other state.
                if (!PageInsert && PageState == FormStateEnum.View)
                    DisableEnableContros(false);
                else
                    DisableEnableContros(true);
            
        }

        public override void ShowInitialValues() {
        
        
        }

        public override void PageEdit() {
          // Controls are enabled before base.PageEdit runs, so they are already editable when the
          // base logic continues.
          DisableEnableContros(true);
          
          
base.PageEdit();

        }

        /// <summary>
        /// show the formulas
        /// </summary>
        public override void ShowFormulas() {
        
            // Escapes angle brackets so the label text renders literally, e.g. "a<b" becomes
            // "a&lt;b"; "&lt;" contains no brackets, so a second pass changes nothing.
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
            Label2.Text = Label2.Text.Replace("<", "&lt;");
            Label2.Text = Label2.Text.Replace(">", "&gt;");
        
        }

    
        /// <summary>
        /// Set page components values
        /// </summary>
        public override void DefinePageContent(PROJETO.DataProviders.GeneralDataProviderItem Item){


            // set the code of this field in control "RadTextBox1"
            try {
                // Inside try so a null Item or a missing field leaves the box empty instead of
                // throwing.
                RadTextBox1.Text = Item["id"].GetFormattedValue();
            } catch {
                RadTextBox1.Text = "";
            }

            // set the code of this field in control "RadTextBox2"
            try {
                RadTextBox2.Text = Item["titulo"].GetFormattedValue();
            } catch {
                RadTextBox2.Text = "";
            }

            // Null and DBNull both count as no image; any other value must be a byte array or the
            // cast throws.
            if ((Item != null) && (Item["fttitulo"].GetValue() != null) && !(Item["fttitulo"].GetValue() is DBNull)) {
			// The bytes go under "fttitulo" plus FormID, the same key UpdateItemFromControl and
			// LoadItemFromControl read back from the session.
			MediaHandlerHelper.PrepareMediaHandler((byte[]) Item["fttitulo"].GetValue(), "fttitulo" + FormID, false, false);
            } else {
			MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
            }

            // Masks are applied only after the texts are set.
            ApplyMasks(this.RadTextBox1);
            ApplyMasks(this.RadTextBox2);

            
            InitializePageContent();

            // The base call comes last, after every control holds the item's values.
            base.DefinePageContent(Item);
            
        }

        /// <summary>
        /// Returns aliases based on form controls
        /// </summary>
        public override void InitializeAlias(PROJETO.DataProviders.GeneralDataProviderItem Item) {

            // A fresh dictionary on each call, so the Add calls below cannot hit keys left by an
            // earlier call.
            PageProvider.AliasVariables = new Dictionary<string,object>();
            PageProvider.AliasVariables.Clear();

            try {
               // Parses the formatted text, not the raw value: "42" gives 42, while empty or
               // non-numeric text throws and falls back to 0.
               idField = Int64.Parse(Item["id"].GetFormattedValue());
            } catch {
               idField = 0;
            }

            try {
               tituloField = Item["titulo"].GetFormattedValue();
            } catch {
               tituloField = "";
            }

           // Three entries are published: the id, the title and the page itself under "BasePage".
           PageProvider.AliasVariables.Add("idField", idField);
           PageProvider.AliasVariables.Add("tituloField", tituloField);

           PageProvider.AliasVariables.Add("BasePage", this);
	    }


        public override void ExecuteServerCommandRequest(String CommandName, String TargetName, String[] Parameters) {

            // Every server command is handled by the local command handler.
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);

        }
    }
}
