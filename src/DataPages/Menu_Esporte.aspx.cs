/*
 * Runs a single-record form over the Mesporte table with an id box, a title box and a picture that
 * lives in session as Base64 text. DefinePageContent copies an item's id, title and picture into
 * the controls, while UpdateItemFromControl and LoadItemFromControl copy the title and the decoded
 * session picture back into an item. InitializeAlias sets idField and tituloField from the item
 * and places them, with the page, in the provider's AliasVariables, which the provider has when
 * LoadItemFromControl asks it to validate. OnInit disables the title box and picture, and in this
 * file PageEdit, or ClearFields outside View state, enables them again.
 */
namespace PROJETO.DataPages
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Collections.Generic;
    using System.Data;
    
    using Telerik.Web.UI;
    
    using PROJETO.DataProviders;
    
    public partial class Menu_Esporte : GeneralDataPage, IRequiresSessionState
    {
        /// <summary>
        /// Provider created in CreateProvider; loading, validation and alias variables all depend
        /// on it being set first.
        /// </summary>
        protected PROJETO.DataProviders.Menu_EsportePageProvider PageProvider;
        #region Override Properties
        
        /// <summary>
        /// Also the suffix of the session key "fttitulo27301" that holds the picture; the key must
        /// match the one in the page's markup.
        /// </summary>
        public override string FormID
        {
            get
            {
                return @"27301";
            }
        }
        
        /// <summary>
        /// Name of the table behind this page, read by the base page.
        /// </summary>
        public override string TableName
        {
            get
            {
                return @"Mesporte";
            }
        }
        
        public override string DatabaseName
        {
            get
            {
                return @"26043PRAONDE";
            }
        }
        
        public override string PageName
        {
            get
            {
                return @"Menu_Esporte.aspx";
            }
        }

        public override string ProjectID
        {
            get
            {
                return @"1E08565E";
            }
        }
                
        public override string TableParameters
        {
            get
            {
                return @"false";
            }
        }

		/// <summary>
		/// Because this is false, OnInit disables the inputs on every request and ClearFields
		/// decides enabling purely on whether the page is in View state.
		/// </summary>
		public override bool PageInsert
		{
			get
			{
				return false;
			}
		}
				
        /// <summary>
        /// Permissions for edit, insert and delete are delegated to the base page's validation
        /// methods on each read.
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                return this.UpdateValidation();
            }
        }
        
        public override bool CanInsert
        {
            get
            {
                return this.InsertValidation();
            }
        }
        
        public override bool CanDelete
        {
            get
            {
                return this.DeleteValidation();
            }
        }
        
        /// <summary>
        /// View access is never denied here.
        /// </summary>
        public override bool CanView
        {
            get
            {
                return true;
            }
        }
        
        public override bool OpenInEditMode
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Page Properties

        /// <summary>
        /// Numeric id of the current item, filled by InitializeAlias; 0 if reading or parsing
        /// fails.
        /// </summary>
        public long idField = 0;

        /// <summary>
        /// Current item's title, filled by InitializeAlias; "" if reading fails.
        /// </summary>
        public string tituloField = @"";
        
        #endregion
        
        #region Override Methods
        
        /// <summary>
        /// The base page calls this to create the page's own provider, giving it a reference to the
        /// page.
        /// </summary>
        public override void CreateProvider()
        {
            this.PageProvider = new PROJETO.DataProviders.Menu_EsportePageProvider(this);
        }
        
        /// <summary>
        /// Define tudo que é conteúdo da página
        /// </summary>
        private void InitializePageContent()
        {
        }

        /// <summary>
        /// Sets the Ajax panel and error label, schedules client start-up on postbacks and disables
        /// the inputs, all before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.AjaxPanel = this.MainAjaxPanel;
                        
            // InitializeClient is queued only on postbacks, delayed by about 100 ms on the client.
            if(this.IsPostBack)
            {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }

            this.ErrorLabel = this.labError;
            
            // Disables actions that not allowed to users, depending of the table access and records access
            if(!this.PageInsert)
                DisableEnableContros(false);
            
            base.OnInit(e);
        }

        /// <summary>
        /// On postbacks outside View state the title box and session picture are copied into the
        /// item; InitializeAlias then runs unconditionally so the provider sees this item's id and
        /// title.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            if (this.PageState != FormStateEnum.View && this.IsPostBack)
            {
              
                Item.SetFieldValue(Item["titulo"], this.RadTextBox2.Text, false);
                // Base64 text from the session is decoded into the picture bytes; no entry means
                // the field becomes null, and invalid Base64 raises a FormatException from
                // Convert.FromBase64String.
                if(this.Session["fttitulo" + FormID] != null)
                    Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((string)this.Session["fttitulo" + FormID]));
                else
                    Item.SetFieldValue(Item["fttitulo"], null);
                
            }
            this.InitializeAlias(Item);
        }
        /// <summary>
        /// Carrega os controles de edição
        /// </summary>
       public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
             // The provider's item is used outside View state; in View state the current record at
             // PageNumber from the main provider replaces it, ignoring the controls.
             GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
            if(this.PageState != FormStateEnum.View)
            {
              
                Item.SetFieldValue(Item["titulo"], this.RadTextBox2.Text, false);
                if(this.Session["fttitulo" + FormID] != null)
                    Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((string)this.Session["fttitulo" + FormID]));
                else
                    Item.SetFieldValue(Item["fttitulo"], null);
                
            }
            else
            {
                // Recover a copy of current item, so the freeze fields keep data
                Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber,FormPositioningEnum.Current); 
            }
            
            // Enable Item Valitations 
            if(EnableValidation)
            {
                // Initialize Provider variables with Page values
                this.InitializeAlias(Item);
                // Fill Auxiliar tables, like Domains //
                if(this.PageState == FormStateEnum.Insert)
                {
                    // Only Insert state fills auxiliary tables, and it does so before Validate is
                    // called.
                    base.FillAuxiliarTables();
                }
                // Do validation defined in Data Base //
                this.PageProvider.Validate(Item);
            }
            
            // PageErrors receives the item's Errors regardless of EnableValidation, as long as the
            // item isn't null.
            if(Item != null)
                this.PageErrors.Add(Item.Errors);
            
            return Item;
            
        }

        public override void DefineMask()
        {
            // The id box is masked to ten digits ("9999999999", length 10).
            Mask.SetMask(this.RadTextBox1, "9999999999", 10, true);
        }
        
        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(this.RadTextBox2);
        }

        /// <summary>
        /// Only the title box and the picture control are toggled; the id box is not. The picture
        /// control's Disabled flag takes the inverse of Action.
        /// </summary>
        public override void DisableEnableContros(bool Action)
        {
            this.RadTextBox2.Enabled = Action;
            this.GMultiMedia1.Disabled = !Action;
        }

        /// <summary>
        /// Always empties the id box; the title and picture are cleared only if ShouldClearFields
        /// is true. Example: ClearFields(true) in Edit state empties all three and enables the
        /// inputs.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            this.RadTextBox1.Text = "";
            if (ShouldClearFields)
            {
                this.RadTextBox2.Text = "";
                MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID,false, false);
            }
            // Esta lógica faz com que se os controles estiverem desabilitados por falta de direito de acesso
            // À registros, o sistema irá apenas desabilitá-los, independente de serem de import
            // exclus ou atualiza
            if (!this.PageInsert && this.PageState == FormStateEnum.View)
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
        }
        
        public override void ShowInitialValues()
        {
          
        }

        public override void PageEdit()
        {
            // Enables the inputs before the base edit logic runs, reversing the disabling from
            // OnInit.
            DisableEnableContros(true); 
            base.PageEdit();
        }
        
        public override void ShowFormulas()
        {
            // Each label's < and > are replaced with entities so they appear as text instead of
            // being parsed as markup.
            this.Label1.Text = Label1.Text.Replace("<","&lt;");
            this.Label1.Text = Label1.Text.Replace(">","&gt;");                        
            this.Label2.Text = Label2.Text.Replace("<","&lt;");
            this.Label2.Text = Label2.Text.Replace(">","&gt;");                        
        }
        
        /// <summary>
        /// The try/catch around each text read means a null item or a formatting error just leaves
        /// that box empty.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            
            try{this.RadTextBox1.Text = Item["id"].GetFormattedValue(); }
            catch {this.RadTextBox1.Text = "";}
                        
            try{this.RadTextBox2.Text = Item["titulo"].GetFormattedValue(); }
            catch {this.RadTextBox2.Text = "";}
            
            // Bytes are handed on only if the item exists and its picture is neither null nor
            // DBNull; otherwise null is passed under the same session key.
            if ((Item != null) && (Item["fttitulo"].GetValue() != null) && !(Item["fttitulo"].GetValue() is DBNull))
                MediaHandlerHelper.PrepareMediaHandler((Byte[]) Item["fttitulo"].GetValue(), "fttitulo" + FormID,false, false);
            else
                MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID,false, false);
            
            // Masks apply to the values just written into both boxes.
            this.ApplyMasks(this.RadTextBox1);
            this.ApplyMasks(this.RadTextBox2);
            
            this.InitializePageContent();
            
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// The id is parsed from its formatted text with Int64.Parse, so "7" gives 7, while empty
        /// text or a null item is caught and yields 0.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // Replacing the dictionary on each call means the Add calls below never meet a key
            // from a previous call, which would make Add throw.
            this.PageProvider.AliasVariables = new Dictionary<string, Object>();
            this.PageProvider.AliasVariables.Clear();
                        
            // Just fill Page Variables that depends of Item (for technical restrictions the provider can't call every variable directly)
              
            try{idField = Int64.Parse(Item["id"].GetFormattedValue());}
            catch{idField = 0;}

            try{tituloField = Item["titulo"].GetFormattedValue(); }
            catch{tituloField = "";}
                        
            // Include this page variables in provider variables list 
            this.PageProvider.AliasVariables.Add("idField",idField);
            this.PageProvider.AliasVariables.Add("tituloField",tituloField);
            this.PageProvider.AliasVariables.Add("BasePage", this);
            
        }     
                
        #endregion
        
        #region Custom Methods
        
        /// <summary>
        /// Forwards any server command and its parameters unchanged to the local command handler.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        #endregion
        
    }
}
