using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Security;
using Telerik.Web.UI;

namespace PROJETO.DataPages
{
	/// <summary>
	/// Contains the logic that loads, first the component values from the provider's Item object
	/// and then the Item with the values from the components after their event became actions.
	/// It has methods that handle each of the component's events, change the page appearance,
	/// prepare the dependent components,
	/// interpret and execute the resulted actions from the ViewEvents.
	/// </summary>
	public partial class Menu_Samba : GeneralDataPage, IRequiresSessionState
	{
		/// <summary>
		/// Alias values for the current record, refreshed by InitializeAlias and handed to the
		/// provider for calculated values.
		/// </summary>
		public long idField = 0;
		public string tituloField = "";

		public override string FormID
		{
			// These identifiers are fixed per page; the form id is also the suffix of the session
			// key that holds the uploaded title image.
			get { return "27298"; }
		}

		public override string TableName
		{
			get { return "Msamba"; }
		}

		public override string DatabaseName
		{
			get { return "26043PRAONDE"; }
		}

		public override string PageName
		{
			get { return "Menu_Samba.aspx"; }
		}

		public override string ProjectID
		{
			get { return "1E08565E"; }
		}

		public override string TableParameters
		{
			get { return "false"; }
		}

		public override bool PageInsert
		{
			get { return false; }
		}

		public override bool CanEdit
		{
			// Edit, insert and delete rights are evaluated again on each read, so they follow the
			// current user and record.
			get { return UpdateValidation(); }
		}

		public override bool CanInsert
		{
			get { return InsertValidation(); }
		}

		public override bool CanDelete
		{
			get { return DeleteValidation(); }
		}

		public override bool CanView
		{
			get { return true; }
		}

		public override bool OpenInEditMode
		{
			get { return false; }
		}

		/// <summary>
		/// Creates a new instance of the PROJETO.DataProviders.Menu_SambaPageProvider class 
		/// that handle the events for the Menu_Samba.aspx page.
		/// </summary>
		public override void CreateProvider()
		{
			PageProvider =
				new PROJETO.DataProviders.Menu_SambaPageProvider(this);
		}

		/// <summary>
		/// Defines dynamic page content
		/// Should be called from DefinePageContent
		/// </summary>
		private void InitializePageContent()
		{
		}

		/// <summary>
		/// Sets the AJAX panel and the error label and disables the controls when the page doesn't insert.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			AjaxPanel = MainAjaxPanel;
			if (IsPostBack)
			{
				// On a postback the client init script is queued with a short delay, so it runs
				// after the AJAX panel has replaced its content.
				AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}

			//If the page should be opened in edit mode and the user doesn't have enough access when the page is open the error is displayed in a Label with the ErrorLabel ID
			ErrorLabel = labError;

			// This page never inserts, so controls start disabled and are only enabled by PageEdit
			// or by ClearFields outside the View state.
			if (!PageInsert)
				DisableEnableContros(false);

			base.OnInit(e);
		}

		/// <summary>
		/// Copies the values from the controls to the Item after a postback.
		/// </summary>
		/// <param name="Item">The Item that receives the values of the form's controls.</param>
		public override void UpdateItemFromControl(PROJETO.DataProviders.GeneralDataProviderItem Item)
		{
			// In the View state, or on the first request, the controls hold no edits, so
			// the item keeps its loaded values.
			if (PageState != FormStateEnum.View && IsPostBack)
			{
				Item.SetFieldValue(Item["titulo"], RadTextBox2.Text, false);
			// The uploaded image travels through the session as a Base64 string; when the key is
			// absent the image field is set to null, clearing any stored picture.
			if (Session["fttitulo" + FormID] != null)
				Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((string)Session["fttitulo" + FormID]));
			else
				Item.SetFieldValue(Item["fttitulo"], null);
			}
			// Aliases are rebuilt in every case, so calculated values see the item as it stands
			// after this copy.
			InitializeAlias(Item);
		}

		/// <summary>
		/// Copies the values from the controls to the Data Provider's Item.
		/// Called on Refresh and Save events.
		/// </summary>
		/// <returns>A PROJETO.DataProviders.GeneralDataProviderItem object that contains the new data from components.</returns>
		public override PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			PROJETO.DataProviders.GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

			// Outside the View state the item is built from the controls; in the View state
			// the current record is read again from the provider instead.
			if (PageState != FormStateEnum.View)
			{
				Item.SetFieldValue(Item["titulo"], RadTextBox2.Text, false);
				if (Session["fttitulo" + FormID] != null)
					Item.SetFieldValue(Item["fttitulo"], Convert.FromBase64String((string)Session["fttitulo" + FormID]));
				else
					Item.SetFieldValue(Item["fttitulo"], null);
			}
			else
			{
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, PROJETO.DataProviders.FormPositioningEnum.Current);
			}

			if (EnableValidation)
			{
				// Aliases must be set before validation, since validation rules may read them.
				InitializeAlias(Item);
				if (PageState == FormStateEnum.Insert)
				{
					// Auxiliary tables are only filled on insert, before the item is validated.
					FillAuxiliarTables();
				}

				PageProvider.Validate(Item);
			}

			// SelectItem may return null when there is no current record, so errors are only
			// collected for a real item.
			if (Item != null)
				PageErrors.Add(Item.Errors);

			return Item;
		}

		/// <summary>
		/// Applies the masks format to the page controls.
		/// </summary>
		public override void DefineMask()
		{
			// The id box accepts digits only, at most ten of them.
			PROJETO.Mask.SetMask(RadTextBox1, "9999999999", 10, true);
		}

		/// <summary>
		/// Prepares the client-side JavaScript and CSS files
		/// for the web page controls.
		/// Also prepares scrips that should run at page laod time.
		/// </summary>
		public override void DefineStartScripts()
		{
			PROJETO.Utility.SetControlTabOnEnter(RadTextBox2);
		}


		/// <summary>
		/// Enables or disables the form's controls.
		/// </summary>
		/// <param name="Action">If set to true enables the form's controls, otherwise the controls are disabled.</param>
		public override void DisableEnableContros(bool Action)
		{
			RadTextBox2.Enabled = Action;
			GMultiMedia1.Disabled = !Action;
		}

		/// <summary>
		/// Clears the data from the form's controls.
		/// </summary>
		/// <param name="ShouldClearFields">If set to false will clear only the keys values, else will clear all form's values.</param>
		public override void ClearFields(bool ShouldClearFields)
		{
			RadTextBox1.Text = "";

			if (ShouldClearFields)
			{

				RadTextBox2.Text = "";
				// Clearing the media handler under the same session key also empties the image
				// that UpdateItemFromControl would write back.
				global::MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID, false);

			}

			// Controls stay disabled in the View state of a page that does not insert, and are
			// enabled in any other state.
			if (!PageInsert && PageState == FormStateEnum.View)
				DisableEnableContros(false);
			else
				DisableEnableContros(true);
		}

		/// <summary>
		/// Displays the initial values for the components on the Web Form.
		/// </summary>
		public override void ShowInitialValues()
		{
		}

		/// <summary>
		/// Enables the form's controls and opens the page for editing.
		/// </summary>
		public override void PageEdit()
		{
			DisableEnableContros(true);

			base.PageEdit();
		}

		public override void ShowFormulas()
		{
			// Angle brackets are escaped so label text shows as literal text rather than being
			// read as HTML markup.
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
			Label2.Text = Label2.Text.Replace("<", "&lt;");
			Label2.Text = Label2.Text.Replace(">", "&gt;");
		}

		/// <summary>
		/// Copies data from the Item to the controls that will be rendered on the page
		/// and applies the masks.
		/// </summary>
		/// <param name="Item">The content of the Item is shown in the form's controls.</param>
		public override void DefinePageContent(PROJETO.DataProviders.GeneralDataProviderItem Item)
		{
				try
				{
					// A missing field or null item falls back to an empty box instead of failing
					// the page render.
					RadTextBox1.Text = Item["id"].GetFormattedValue();
				}
				catch
				{
					RadTextBox1.Text = "";
				}
				try
				{
					RadTextBox2.Text = Item["titulo"].GetFormattedValue();
				}
				catch
				{
					RadTextBox2.Text = "";
				}
				// A null or DBNull image resets the handler, so an image from a previously shown
				// record is not kept.
				if (Item != null && Item["fttitulo"].GetValue() != null && !(Item["fttitulo"].GetValue() is System.DBNull))
				{
					// The stored image is placed under the session key that the upload path later
					// reads back.
					global::MediaHandlerHelper.PrepareMediaHandler((byte[])Item["fttitulo"].GetValue(), "fttitulo" + FormID);
				}
				else
				{
					global::MediaHandlerHelper.PrepareMediaHandler(null, "fttitulo" + FormID);
				}
				ApplyMasks(RadTextBox1);
				ApplyMasks(RadTextBox2);

			InitializePageContent();

			base.DefinePageContent(Item);
		}

		/// <summary>
		/// This is required if a calculated value contains aliases
		/// </summary>
		public override void InitializeAlias(PROJETO.DataProviders.GeneralDataProviderItem Item)
		{
			// A fresh dictionary is made on each call, so aliases from an earlier record never
			// linger.
			PageProvider.AliasVariables = new Dictionary<string, object>();
			PageProvider.AliasVariables.Clear();

			try
			{
				// An id that is empty or not a whole number becomes 0; for example an empty id
				// parses to 0 rather than throwing.
				idField = long.Parse(Item["id"].GetFormattedValue());
			}
			catch
			{
				idField = 0;
			}
			try
			{
				tituloField = Item["titulo"].GetFormattedValue();
			}
			catch
			{
				tituloField = "";
			}

			PageProvider.AliasVariables.Add("idField", idField);
			PageProvider.AliasVariables.Add("tituloField", tituloField);

			// The page itself is exposed as an alias so calculated expressions can reach page
			// members.
			PageProvider.AliasVariables.Add("BasePage", this);
		}

		/// <summary>
		/// This handle component events that are specific to this particular page.
		/// </summary>
		/// <param name="CommandName">The event that should be handled.</param>
		/// <param name="TargetName">The name of the component that raised the event.</param>
		/// <param name="Parameters">Various parameters that can be send to client-side javascript functions.</param>
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName,
			string[] Parameters)
		{
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}

	}
}
