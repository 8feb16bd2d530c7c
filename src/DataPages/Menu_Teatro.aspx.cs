/*
 * Binds a data page to a table whose records have an id, a title and a binary media field, and
 * moves values between those records and the page's controls. OnInit wires the AJAX panel and
 * error label and locks the inputs. DefinePageContent fills the controls from a record and
 * prepares the media handler. LoadItemFromControl and UpdateItemFromControl copy the title and the
 * media back into a record. The media bytes travel through the session as base64 text under the
 * key "fttitulo" plus FormID, a key the media handler calls also use. InitializeAlias publishes
 * the current id and title to the provider before validation.
 */
namespace PROJETO.DataPages
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;
	using System.Data.SqlClient;
	using PROJETO;
	using PROJETO.DataProviders;
	using Telerik.Web.UI;
	
	public partial class Menu_Teatro : GeneralDataPage, IRequiresSessionState
	{
			/// <summary>
			/// Hold the values last copied by InitializeAlias; they fall back to 0 and "" when
			/// reading or parsing fails.
			/// </summary>
			public long idField = 0;
			public string tituloField = "";

			protected PROJETO.DataProviders.Menu_TeatroPageProvider PageProvider;
			
			#region GENERATED ORIGINAL PROPERTIES
			#region External Properties
			public override string FormID
			{
				get
				{
					return "27306";
				}
			}
			public override string TableName
			{
				get
				{
					return "Mteatro";
				}
			}
			public override string DatabaseName
			{
				get
				{
					return "26043PRAONDE";
				}
			}
			public override string PageName
			{
				get
				{
					return "Menu_Teatro.aspx";
				}
			}
			public override string ProjectID
			{
				get
				{
					return "1E08565E";
				}
			}
			public override string TableParameters
			{
				get
				{
					return "false";
				}
			}
			public override bool PageInsert
			{
				get
				{
					return false;
				}
			}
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
			
			public override void CreateProvider()
			{
				// Every member below that touches PageProvider relies on the instance created
				// here.
				this.PageProvider = new PROJETO.DataProviders.Menu_TeatroPageProvider(this);
			}
			#endregion

			#region GENERATED METHODS
			private void InitializePageContent()
			{

			}

			protected override void OnInit(EventArgs e)
			{
				this.AjaxPanel = MainAjaxPanel;
				// On postback, InitializeClient is queued to run 100 ms after the AJAX response
				// arrives.
				if (this.IsPostBack)
					AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
                this.ErrorLabel = labError;
				// PageInsert is always false, so the inputs start locked until PageEdit or
				// ClearFields unlocks them.
				if (!this.PageInsert)
					DisableEnableContros(false);
				base.OnInit(e);
			}

			public override void UpdateItemFromControl(GeneralDataProviderItem Item)
			{
				// Control values are copied into Item only on postback and outside View state;
				// otherwise Item keeps the values it already holds.
				if (this.PageState != FormStateEnum.View && this.IsPostBack)
				{
					Item.SetFieldValue(Item["titulo"],RadTextBox2.Text);
					// A missing session entry stores null in the media field; a present one is
					// decoded from base64 into bytes.
					if (Session["fttitulo" + FormID] != null)
						Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((String)Session["fttitulo" + FormID]));
					else
						Item.SetFieldValue(Item["fttitulo"], null);
				}
				InitializeAlias(Item);
			}

			public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
			{

				// In View state this item is replaced by the record reread from the provider.
				GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
				if (PageState != FormStateEnum.View)
				{
					Item.SetFieldValue(Item["titulo"],RadTextBox2.Text);
					if (Session["fttitulo" + FormID] != null)
						Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((String)Session["fttitulo" + FormID]));
					else
						Item.SetFieldValue(Item["fttitulo"], null);
					
				}
				else
				{
					// In View state the item is reread from the provider at PageNumber rather
					// than built from the controls.
					Item = this.PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
				}
				// Without validation the item is returned unvalidated, but any errors it already
				// carries are still added to PageErrors.
				if (EnableValidation)
				{
					InitializeAlias(Item);
					// Auxiliary tables are filled only when validating an insert.
					if (this.PageState == FormStateEnum.Insert)
						this.FillAuxiliarTables();
					this.PageProvider.Validate(Item);
				}
				if (Item != null)
					this.PageErrors.Add(Item.Errors);
				return Item;
			}	

			public override void DefineMask()
			{
				// Restricts the read-only id box to at most ten digits.
				PROJETO.Mask.SetMask(RadTextBox1, "9999999999", 10);
			}
			
			public override void DefineStartScripts()
			{
				Utility.SetControlTabOnEnter(RadTextBox2);
			}
			
			
			
			public override void DisableEnableContros(bool Action)
			{
				RadTextBox2.Enabled = Action;
				// Disabled is set to the inverse so that both controls follow the same Action
				// flag.
				GMultiMedia1.Disabled = !Action;
			}

			public override void ClearFields(bool ShouldClearFields)
			{	
			   		// The id box is cleared on every call; the title and media are cleared only
			   		// when ShouldClearFields is true.
			   		RadTextBox1.Text = ""; 
			   	if (ShouldClearFields)
				{ 
			   		RadTextBox2.Text = "";
			   		// Passing null bytes under the page's key empties the displayed media.
			   		MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false); 
				}
				// Fields stay locked in View state and are unlocked in every other state.
				if (!this.PageInsert && PageState == FormStateEnum.View)
					DisableEnableContros(false);
				else
					DisableEnableContros(true);
			}
			
			
			
			public override void ShowInitialValues()
			{
			}
			
			public override void PageEdit()
			{
				DisableEnableContros(true);
				base.PageEdit();
			}

			public override void ShowFormulas()
			{
				// Angle brackets are turned into entities so that each label's text is shown
				// literally rather than read as markup.
				Label1.Text = Label1.Text.Replace("<", "&lt;");
				Label1.Text = Label1.Text.Replace(">", "&gt;");
				Label2.Text = Label2.Text.Replace("<", "&lt;");
				Label2.Text = Label2.Text.Replace(">", "&gt;");
				Label3.Text = Label3.Text.Replace("<", "&lt;");
				Label3.Text = Label3.Text.Replace(">", "&gt;");
			}

			public override void DefinePageContent(GeneralDataProviderItem Item)
			{
				// The catches cover a null Item or a missing field and leave the box empty instead
				// of throwing.
				try {RadTextBox1.Text=Item["id"].GetFormattedValue();} catch {RadTextBox1.Text="";}
				try {RadTextBox2.Text=Item["titulo"].GetFormattedValue();} catch {RadTextBox2.Text="";}
				// Both null and DBNull count as no media, so the handler is given null in either
				// case.
				if ((Item != null) && (Item["fttitulo"].GetValue() != null) && (!(Item["fttitulo"].GetValue() is DBNull)))
				{
					MediaHandlerHelper.PrepareMediaHandler((Byte[])Item["fttitulo"].GetValue(), "fttitulo" + FormID, false, false);
				}
				else
				{
					MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false, false);
				}
				ApplyMasks(RadTextBox1);
				ApplyMasks(RadTextBox2);
				InitializePageContent();
				base.DefinePageContent(Item);
			}
			
			public override void InitializeAlias(GeneralDataProviderItem Item)
			{
				// A fresh dictionary is built on each call, so the aliases reflect only the item
				// passed in.
				this.PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string, object>();
				this.PageProvider.AliasVariables.Clear();
				// A formatted id of "42" gives idField 42; empty or non-numeric text gives 0.
				try {idField = long.Parse(Item["id"].GetFormattedValue());	} catch {idField = 0;}
				try {tituloField = Item["titulo"].GetFormattedValue();	} catch {tituloField = "";}
				this.PageProvider.AliasVariables.Add("idField", idField);
				this.PageProvider.AliasVariables.Add("tituloField", tituloField);
				// Adding BasePage gives the provider's expressions a reference back to this page.
				this.PageProvider.AliasVariables.Add("BasePage", this);
			}
			public override void ExecuteServerCommandRequest(String CommandName, String TargetName, String[] Parameters)
			{
				// Server command requests are passed to the local command handler with their
				// arguments unchanged.
				this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
			}

			

			
			#endregion

			
	}
	
	
}
