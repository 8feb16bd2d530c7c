using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.Web.UI;
using Telerik.Web.UI;
using COMPONENTS;
using PROJETO.DataProviders;

namespace PROJETO.DataPages
{
	/// <summary>
	/// Form page for the "Mcomida" table. Its identity comes from the overrides below, and its
	/// edit, insert and delete rights are computed by the validation methods each time they are
	/// read.
	/// </summary>
	public class Menu_Comida : GeneralDataPage
	{
		/// <summary>
		/// Head1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		
		/// <summary>
		/// MainScriptManager control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.ScriptManager MainScriptManager;
		
		/// <summary>
		/// labModuleTitle control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.WebControls.Label labModuleTitle;
		
		/// <summary>
		/// Div1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		
		/// <summary>
		/// RadTextBox1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadTextBox RadTextBox1;
		
		/// <summary>
		/// Label1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadLabel Label1;
		
		/// <summary>
		/// RadTextBox2 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadTextBox RadTextBox2;
		
		/// <summary>
		/// Label2 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadLabel Label2;
		
		/// <summary>
		/// GMultiMedia1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::COMPONENTS.GMultiMedia GMultiMedia1;
		
		/// <summary>
		/// Label3 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadLabel Label3;
		
		/// <summary>
		/// labError control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.WebControls.Label labError;
		
		/// <summary>
		/// ___Form1_AjaxLoading control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
		
		/// <summary>
		/// MainAjaxPanel control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
		
		/// <summary>
		/// Form1 control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
		
		/// <summary>
		/// PageProvider control.
		/// Auto-generated field.
		/// To modify move field declaration from designer file to code-behind file.
		/// </summary>
		protected global::PROJETO.DataProviders.Menu_ComidaPageProvider PageProvider;
		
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
		
		/// <summary>
		/// Set by InitializeAlias from the current Item and passed to the provider as "idField". It
		/// falls back to 0 when the id cannot be parsed.
		/// </summary>
		public long idField = 0L;
		
		/// <summary>
		/// Set by InitializeAlias and passed to the provider as "tituloField". It falls back to an
		/// empty string when reading fails.
		/// </summary>
		public string tituloField = "";
		
		/// <summary>
		/// Defines the table's unique id at the database.
		/// </summary>
		public override string FormID {
			get {
				// This value is also the suffix of the session key "fttitulo27304" used for the
				// picture, as in the page's markup, so changing one means changing the other.
				return "27304";
			}
		}
		
		/// <summary>
		/// Defines the table's name for the form.
		/// </summary>
		public override string TableName {
			get {
				return "Mcomida";
			}
		}

        /// <summary>
        /// Defines the database name for the form.
        /// </summary>
        public override string DatabaseName {
            get {
                return "26043PRAONDE";
            }
        }
				
        /// <summary>
        /// Defines the aspx page name for the form.
        /// </summary>
        public override string PageName {
            get {
                return "Menu_Comida.aspx";
            }
        }

        /// <summary>
        /// Defines the project unique code for the form.
        /// </summary>
        public override string ProjectID {
            get {
                return "1E08565E";
            }
        }

        /// <summary>
        /// Defines the table's parameters for the form.
        /// </summary>
        public override string TableParameters {
            get {
                return "false";
            }
        }

        /// <summary>
        /// Defines if the page is dedicated to insertion only.
        /// </summary>
        public override bool PageInsert {
            get {
                return false;
            }
        }

        /// <summary>
        /// Defines if the user can edit information in this form.
        /// </summary>
        public override bool CanEdit {
            get {
                return this.UpdateValidation();
            }
        }

        /// <summary>
        /// Defines if the user can insert information in this form.
        /// </summary>
        public override bool CanInsert {
            get {
                return this.InsertValidation();
            }
        }

        /// <summary>
        /// Defines if the user can delete information in this form.
        /// </summary>
        public override bool CanDelete {
            get {
                return this.DeleteValidation();
            }
        }

        /// <summary>
        /// Defines if the user can view information in this form.
        /// </summary>
        public override bool CanView {
            get {
                // Viewing is always allowed, whatever the validation methods return.
                return true;
            }
        }

        /// <summary>
        /// Defines if the form content should be opened in edit mode.
        /// </summary>
        public override bool OpenInEditMode {
            get {
                return false;
            }
        }

        /// <summary>
        /// Prepares the page's specific data provider.
        /// </summary>
        public override void CreateProvider() {
            this.PageProvider = new global::PROJETO.DataProviders.Menu_ComidaPageProvider(this);
        }

		/// <summary>
		/// Defines all get/set calls to special page content.
		/// </summary>
		private void InitializePageContent() {
			
		}

		/// <summary>
		/// Handles page's Init event, initializing the UI settings and default method calls.
		/// </summary>
		protected override void OnInit(global::System.EventArgs e) {
			// AjaxPanel must be assigned first, because the postback script below is added to its
			// ResponseScripts.
			this.AjaxPanel = MainAjaxPanel;
                        
			// On every postback the client is told to run InitializeClient again, 100 ms after the
			// script executes.
			if (this.IsPostBack) {
				this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			
			this.ErrorLabel = labError;
						
			// PageInsert is always false here, so controls always start disabled. PageEdit enables
			// them.
			if (!this.PageInsert) this.DisableEnableContros(false);
			
			base.OnInit(e);
		}

		/// <summary>
		/// Updates the DataProviderItem with the page values from controls.
		/// </summary>
		public override void UpdateItemFromControl(global::PROJETO.DataProviders.GeneralDataProviderItem Item) {
			// Controls are copied into the Item only on postbacks outside View. In View the
			// controls stay disabled, so the Item keeps its stored values.
			if (this.PageState != FormStateEnum.View && this.IsPostBack) {
				Item.SetFieldValue(Item["titulo"], this.RadTextBox2.Text, false);
			    // The picture is read from the session as Base64 text, not from a control. A
			    // missing key writes null and clears the stored picture. Text that is not valid
			    // Base64 makes FromBase64String throw.
			    if (this.Session["fttitulo" + FormID] != null) Item.SetFieldValue(Item["fttitulo"], System.Convert.FromBase64String((string) this.Session["fttitulo" + FormID])); else Item.SetFieldValue(Item["fttitulo"], null);
			}
			
			this.InitializeAlias(Item);
		}

		/// <summary>
		/// Loads a new Item with the current form controls values, and validates the Item if EnableValidation is true.
		/// </summary>
		public override global::PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
			global::PROJETO.DataProviders.GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
			
			// RadTextBox1 (id) is never read back here. The id is display-only.
			if (this.PageState != FormStateEnum.View) {
				Item.SetFieldValue(Item["titulo"], this.RadTextBox2.Text, false);
			    if (this.Session["fttitulo" + FormID] != null) Item.SetFieldValue(Item["fttitulo"], System.Convert.FromBase64String((string) this.Session["fttitulo" + FormID])); else Item.SetFieldValue(Item["fttitulo"], null);
			} else {
				// In View the control values are ignored, and the Item built above is replaced
				// by the current record at PageNumber.
				Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.Current);
			}
			
			if(EnableValidation) {
				// Aliases must be set before Validate runs, so validation sees this Item's id and
				// title.
				this.InitializeAlias(Item);
				
				if (this.PageState == FormStateEnum.Insert) { 
					this.FillAuxiliarTables(); 
				} 

				
				this.PageProvider.Validate(Item);
			}
			
			// Errors are collected only for a non-null Item. A null Item is still returned.
			if (Item != null) this.PageErrors.Add(Item.Errors);
			
			return Item;
		}

		/// <summary>
		/// Defines the form's mask input characters.
		/// </summary>
		public override void DefineMask() {
			// The id box accepts at most 10 digits.
			Mask.SetMask(this.RadTextBox1, "9999999999", 10, true);
		}

		/// <summary>
		/// Defines some page elements after the page controls are initialized.
		/// </summary>
		public override void DefineStartScripts() {
			Utility.SetControlTabOnEnter(this.RadTextBox2);
		}

		/// <summary>
		/// Enables or disables all controls on the form regarding the Actions parameter.
		/// </summary>
		public override void DisableEnableContros(bool Action) {
			// RadTextBox1 is not toggled, since the id is never edited.
			this.RadTextBox2.Enabled = Action;
			this.GMultiMedia1.Disabled = ! Action;
			
		}

		/// <summary>
		/// Clears all form controls.
		/// </summary>
		public override void ClearFields(bool ShouldClearFields) {
			// The id box is always cleared. The title and picture are cleared only when
			// ShouldClearFields is true.
			this.RadTextBox1.Text = "";
			
			if (ShouldClearFields) {
				this.RadTextBox2.Text = "";
				// Uses the same session key that UpdateItemFromControl and LoadItemFromControl
				// read the picture from.
				MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
			}
			
			// Only View leaves the controls disabled. Every other state enables them.
			if (!this.PageInsert && this.PageState == FormStateEnum.View) this.DisableEnableContros(false);
			else this.DisableEnableContros(true);
			
			
		}

		/// <summary>
		/// Shows all form's calculated fields.
		/// </summary>
		public override void ShowInitialValues() {
			
		}
		
		/// <summary>
		/// Forces the form to show no controls as enabled when the EditState is called.
		/// </summary>
		public override void PageEdit() {
			// Controls are enabled before the base edit handling runs.
			this.DisableEnableContros(true);
			base.PageEdit();
		}

        /// <summary>
        /// Defines all labels for formulas existing within the form
        /// </summary>
        public override void ShowFormulas() {
			// Only angle brackets are escaped: "A<B>" becomes "A&lt;B&gt;". The output holds no
			// angle brackets, so repeated calls leave it unchanged.
			this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
			this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
			this.Label2.Text = this.Label2.Text.Replace("<", "&lt;");
			this.Label2.Text = this.Label2.Text.Replace(">", "&gt;");
			this.Label3.Text = this.Label3.Text.Replace("<", "&lt;");
			this.Label3.Text = this.Label3.Text.Replace(">", "&gt;");
		}

		/// <summary>
		/// Updates the Item fields with the control page values.
		/// </summary>
		public override void DefinePageContent(global::PROJETO.DataProviders.GeneralDataProviderItem Item) {
			
			// Any failure reading the field, including a null Item, leaves the box empty.
			try {
				this.RadTextBox1.Text = Item["id"].GetFormattedValue();
			} catch {
				this.RadTextBox1.Text = "";
			}
			
			try {
				this.RadTextBox2.Text = Item["titulo"].GetFormattedValue();
			} catch {
				this.RadTextBox2.Text = "";
			}
			
			// A picture is passed on only when it is neither null nor DBNull. Otherwise the
			// session slot is reset with null.
			if (Item != null && Item["fttitulo"].GetValue() != null && !(Item["fttitulo"].GetValue() is System.DBNull)) {
			    // This cast requires the field to hold a byte array.
			    MediaHandlerHelper.PrepareMediaHandler((byte[]) Item["fttitulo"].GetValue(), "fttitulo" + FormID, false, false);
			} else {
			    MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
			}
			
			// Masks are applied after the loaded values are placed in the boxes.
			this.ApplyMasks(this.RadTextBox1);
			this.ApplyMasks(this.RadTextBox2);
			
			this.InitializePageContent();
			
			// The base handling runs last, after every control has been filled.
			base.DefinePageContent(Item);
		}

		/// <summary>
		/// Defines all variables aliases for calculations.
		/// </summary>
		public override void InitializeAlias(global::PROJETO.DataProviders.GeneralDataProviderItem Item) {
			// A new dictionary is built on each call, because Add throws on a key that already
			// exists.
			this.PageProvider.AliasVariables = new Dictionary<string, object>();
			this.PageProvider.AliasVariables.Clear();
			
			try {
				// Any id that long.Parse rejects becomes 0: a missing field, null, non-digit text,
				// or a value beyond the range of long.
				idField = long.Parse(Item["id"].GetFormattedValue());
			} catch {
				idField = 0L;
			}
			
			try {
				tituloField = Item["titulo"].GetFormattedValue();
			} catch {
				tituloField = "";
			}
			
			this.PageProvider.AliasVariables.Add("idField", idField); 
			this.PageProvider.AliasVariables.Add("tituloField", tituloField); 
			// The page itself is exposed to calculations as "BasePage".
			this.PageProvider.AliasVariables.Add("BasePage", this); 
		}
		
		#region Local Server Action Methods

        /// <summary>
        /// Defines all local action button calls.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
			// Every server command is passed on unchanged to the local command handler.
			this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}

		#endregion
	}
}
