/*
 * An ASP.NET Web Forms page that edits one record with two text boxes (tpevento and nomeev) and
 * shows a Telerik RadGrid whose rows are filtered to the main record's tpevento. GeneralDataPage
 * calls the overrides here as hooks. OnInit wires the ajax panel and the error label.
 * DefinePageContent copies item fields into the boxes, and LoadItemFromControl and
 * UpdateItemFromControl copy them back. InitializeAlias publishes the field values into
 * PageProvider.AliasVariables before validation. Grid events pick their provider through
 * GetGridProvider: NeedDataSource builds the filter and sort, then pages the rows in, while
 * Update, Insert and Delete commands pass the row's values to that provider and either cancel with
 * PageErrors or rebind.
 */
namespace PROJETO.DataPages
{
    using System;
    using System.Linq;
    using Telerik.Web.UI;
    using System.Data.Odbc;
    using PROJETO.DataProviders;
    using System.Collections;
    using System.Data.OleDb;
    using PROJETO.DataAccessObjects;
    
    
    /// <summary>
    /// Implements the IRequiresSessionState marker interface, so ASP.NET gives the page read/write
    /// session state for each request.
    /// </summary>
    public class Tipo_Evento : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {

        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.ScriptManager MainScriptManager;

        protected System.Web.UI.WebControls.Label labModuleTitle;

        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;

        protected Telerik.Web.UI.RadTextBox RadTextBox1;

        protected Telerik.Web.UI.RadLabel Label1;

        protected Telerik.Web.UI.RadTextBox RadTextBox2;

        protected Telerik.Web.UI.RadLabel Label2;

        protected System.Web.UI.WebControls.Label labError;

        protected Telerik.Web.UI.RadGrid Grid1;

        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;

        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Assigned by CreateProvider and then used by most members; it holds both MainProvider
        /// (the edited record) and Tipo_Evento_Grid1Provider (the grid rows).
        /// </summary>
        protected PROJETO.DataProviders.Tipo_EventoPageProvider PageProvider;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override string FormID
        {
            get
            {
                return "27296";
            }
        }

        public override string TableName
        {
            get
            {
                return "Tipoevento";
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
                return "Tipo_Evento.aspx";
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

        /// <summary>
        /// Because this is false, OnInit disables both text boxes, and ClearFields keeps them
        /// disabled while the page is in View state.
        /// </summary>
        public override bool PageInsert
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// CanEdit, CanInsert and CanDelete run their validation method on every read instead of
        /// caching a result.
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                return UpdateValidation();
            }
        }

        public override bool CanInsert
        {
            get
            {
                return InsertValidation();
            }
        }

        public override bool CanDelete
        {
            get
            {
                return DeleteValidation();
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

        /// <summary>
        /// Passes this page to the provider; it must run before any member that reads PageProvider.
        /// </summary>
        public override void CreateProvider()
        {
            this.PageProvider = new PROJETO.DataProviders.Tipo_EventoPageProvider(this);
        }

        private void InitializePageContent()
        {

        }

        /// <summary>
        /// Sets the grid back to the first page and clears DataSource, so Rebind raises
        /// NeedDataSource and reloads rows from the provider instead of reusing the old list.
        /// </summary>
        public override void GridRebind()
        {
            this.Grid1.CurrentPageIndex = 0;
            this.Grid1.DataSource = null;
            this.Grid1.Rebind();


        }


        protected override void OnInit(System.EventArgs e)
        {
            // These assignments come before base.OnInit(e), so AjaxPanel and ErrorLabel are
            // already set when the base initialization runs.
            this.AjaxPanel = this.MainAjaxPanel;
            if (this.IsPostBack)
            {
                // InitializeClient is queued 100 ms after the ajax response only on postbacks;
                // RegisterClientValidateScript is queued on every request, first load included.
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
            this.ErrorLabel = this.labError;
            // PageInsert is always false here, so both boxes start disabled; PageEdit and
            // ClearFields turn them back on.
            if ((this.PageInsert == false))
                this.DisableEnableContros(false);
            base.OnInit(e);
        }

        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // Writes nomeev only outside View state and only on postback; RadTextBox1 (tpevento)
            // is never read back into the item, so that field keeps the item's own value.
            if (((this.PageState != FormStateEnum.View) && this.IsPostBack))
            {
                Item.SetFieldValue(Item["nomeev"], this.RadTextBox2.Text);
            }
            // Runs whether or not the field was written, so the alias values always match the item
            // as it ends up.
            InitializeAlias(Item);
        }

        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            // Outside View state a fresh provider item is filled from RadTextBox2; in View state
            // that item is thrown away and replaced by the record at PageNumber.
            GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
            if ((this.PageState != FormStateEnum.View))
            {
                Item.SetFieldValue(Item["nomeev"], this.RadTextBox2.Text);
            }
            else
            {
                Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.Current);
            }
            // With validation on, the aliases are refreshed first, auxiliary tables are filled
            // only when inserting, and then the provider validates the item.
            if ((EnableValidation == true))
            {
                this.InitializeAlias(Item);
                if ((this.PageState == FormStateEnum.Insert))
                {
                    this.FillAuxiliarTables();
                }
                this.PageProvider.Validate(Item);
            }
            // Errors are collected even when validation is off; the null check skips the merge
            // when no item was obtained.
            if ((Item != null))
                this.PageErrors.Add(Item.Errors);
            return Item;
        }

        public override void DefineMask()
        {
            // Gives RadTextBox1 (tpevento) the same five-character "99999" mask that
            // Grid1_ItemCreated puts on the grid's GridColumn1 editor.
            Mask.SetMask(this.RadTextBox1, "99999", 5, true);
        }

        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(this.RadTextBox2);
        }

        public override void DisableEnableContros(bool Action)
        {
            this.RadTextBox1.Enabled = Action;
            this.RadTextBox2.Enabled = Action;
        }

        public override void ClearFields(bool ShouldClearFields)
        {
            // RadTextBox1 is always emptied, but RadTextBox2 only when ShouldClearFields is true;
            // afterwards the boxes are enabled unless the page is in View state.
            this.RadTextBox1.Text = "";
            if (ShouldClearFields)
            {
                this.RadTextBox2.Text = "";
            }
            if (((this.PageInsert == false) && (this.PageState == FormStateEnum.View)))
                this.DisableEnableContros(false);
            else
                this.DisableEnableContros(true);
        }

        public override void ShowInitialValues()
        {
        }

        public override void PageEdit()
        {
            // Enables the boxes before base.PageEdit() runs, so the form is editable once edit
            // mode begins.
            this.DisableEnableContros(true);
            base.PageEdit();
        }

        public override void ShowFormulas()
        {
            // Escapes angle brackets so each label shows its text literally; for example, "<b>"
            // becomes "&lt;b&gt;". Ampersands are left alone.
            this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
            this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
            this.Label2.Text = this.Label2.Text.Replace("<", "&lt;");
            this.Label2.Text = this.Label2.Text.Replace(">", "&gt;");
        }

        public override void DefinePageContent(PROJETO.DataProviders.GeneralDataProviderItem Item)
        {
            // Each field is read in its own try block, so a field that throws blanks only its own
            // box and the other is still filled.
            try
            {
                this.RadTextBox1.Text = Item["tpevento"].GetFormattedValue();
            }
            catch
            {
                this.RadTextBox1.Text = "";
            }
            try
            {
                this.RadTextBox2.Text = Item["nomeev"].GetFormattedValue();
            }
            catch
            {
                this.RadTextBox2.Text = "";
            }
            // Masks are applied after the text is set, so they act on the values just loaded.
            ApplyMasks(this.RadTextBox1);
            ApplyMasks(this.RadTextBox2);
            this.InitializePageContent();
            // The base implementation runs last, after both boxes hold the item's values.
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// Public copies of the current item's fields, rewritten by InitializeAlias; 0 and "" are
        /// also the fallbacks when a read fails.
        /// </summary>
        public int tpeventoField = 0;

        public string nomeevField = "";

        public override void InitializeAlias(PROJETO.DataProviders.GeneralDataProviderItem Item)
        {
            this.PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();
            try
            {
                // The formatted text is parsed as an int: "12" gives 12. Non-numeric text such as
                // "abc" raises FormatException, and "99999999999" raises OverflowException; either
                // one is caught and the field falls back to 0.
                tpeventoField = Convert.ToInt32(Item["tpevento"].GetFormattedValue());
            }
            catch
            {
                tpeventoField = 0;
            }
            try
            {
                nomeevField = Item["nomeev"].GetFormattedValue();
            }
            catch
            {
                nomeevField = "";
            }
            // The dictionary is created fresh at the start of each call, so these Adds never meet
            // an existing key. BasePage exposes the page itself to the provider.
            this.PageProvider.AliasVariables.Add("tpeventoField", tpeventoField);
            this.PageProvider.AliasVariables.Add("nomeevField", nomeevField);
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }

        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Forwards every server command unchanged to the local command handler.
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        /// <summary>
        /// Builds a provider item from the grid's posted data; only the id "Grid1" is handled, and
        /// any other id returns null.
        /// </summary>
        public override PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            GeneralDataProviderItem Item = default(GeneralDataProviderItem);
            switch (GridId)
            {
                case "Grid1":
                    // Reuses the provider's current item when there is one, and creates a new item
                    // only when it is null.
                    if ((this.PageProvider.Tipo_Evento_Grid1Provider.DataProvider.Item == null))
                    {
                        Item = this.PageProvider.Tipo_Evento_Grid1Provider.GetDataProviderItem();
                    }
                    else
                    {
                        Item = this.PageProvider.Tipo_Evento_Grid1Provider.DataProvider.Item;
                    }

                    // Relation fields are set before the two grid values are written, so if the
                    // relation step also sets tpevento or nomeev, the values from GridData win.
                    this.PageProvider.Tipo_Evento_Grid1Provider.RaiseSetRelationFields(this.PageProvider.Tipo_Evento_Grid1Provider, Item);
                    Item.SetFieldValue(Item["tpevento"], this.PageProvider.Tipo_Evento_Grid1Provider.GridData["tpevento"]);
                    Item.SetFieldValue(Item["nomeev"], this.PageProvider.Tipo_Evento_Grid1Provider.GridData["nomeev"]);
                    this.PageProvider.Tipo_Evento_Grid1Provider.InitializeAlias(Item);
                    if ((EnableValidation == true))
                    {
                        this.PageProvider.Tipo_Evento_Grid1Provider.Validate(Item);
                    }

                    break;
            }

            return Item;
        }

        public override void setGridPerm()
        {
            // Hides the grid's insert command bar when inserts are not allowed, the first column
            // when it is the edit column and updates are not allowed, and the last column when it
            // is a Delete button column and deletes are not allowed.
            if ((this.PageOperations.AllowInsert == false))
            {
                this.Grid1.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            }
            if (((this.Grid1.Columns[0] is Telerik.Web.UI.GridEditCommandColumn) 
                        && (this.PageOperations.AllowUpdate == false)))
            {
                this.Grid1.Columns[0].Visible = false;
            }
            if (((this.Grid1.Columns.Count != 0) 
                        && ((this.Grid1.Columns[(this.Grid1.Columns.Count - 1)] is Telerik.Web.UI.GridButtonColumn) 
                        && ((this.Grid1.Columns[(this.Grid1.Columns.Count - 1)] as Telerik.Web.UI.GridButtonColumn).CommandName == "Delete")) 
                        && (this.PageOperations.AllowDelete == false)))
            {
                this.Grid1.Columns[(this.Grid1.Columns.Count - 1)].Visible = false;
            }
        }

        protected void Grid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (((e.Item is Telerik.Web.UI.GridEditableItem) && e.Item.IsInEditMode))
            {
                // In edit mode the first column widens from 20px to 70px to make room for the update
                // and cancel buttons, and stays wide on later passes while the row is edited.
                if (((this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn") 
                            && (this.PageOperations.AllowUpdate == true)))
                {
                    if (((this.Grid1.Columns[0].HeaderStyle.Width == System.Web.UI.WebControls.Unit.Parse("20px")) && this.Grid1.Columns[0].Visible))
                    {
                        this.Grid1.Columns[0].HeaderStyle.Width = System.Web.UI.WebControls.Unit.Parse("70px");
                    }
                    else if ((this.Grid1.Columns[0].Visible == false))
                    {
                        this.Grid1.Columns[0].HeaderStyle.Width = System.Web.UI.WebControls.Unit.Parse("20px");
                    }
                }
                // Each editor is looked up by its column's unique name. GridColumn1 and
                // GridColumn2 get a width, the "99999" mask, an onblur handler and an isGrid
                // attribute; GridColumn3 only gets a width.
                Telerik.Web.UI.GridEditableItem editedItem = ((Telerik.Web.UI.GridEditableItem)(e.Item));
                System.Web.UI.WebControls.TextBox TextBoxColumn;
                TextBoxColumn = ((Telerik.Web.UI.GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn1"))).TextBoxControl;
                TextBoxColumn.Width = System.Web.UI.WebControls.Unit.Parse("15px");
                Mask.SetMask(TextBoxColumn, "99999", 5, true);
                TextBoxColumn.Attributes.Add("onblur", "OnMaskBlur();");
                TextBoxColumn.Attributes.Add("isGrid", "true");
                ApplyMasks(TextBoxColumn);
                TextBoxColumn = ((Telerik.Web.UI.GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn2"))).TextBoxControl;
                TextBoxColumn.Width = System.Web.UI.WebControls.Unit.Parse("78px");
                Mask.SetMask(TextBoxColumn, "99999", 5, true);
                TextBoxColumn.Attributes.Add("onblur", "OnMaskBlur();");
                TextBoxColumn.Attributes.Add("isGrid", "true");
                ApplyMasks(TextBoxColumn);
                TextBoxColumn = ((Telerik.Web.UI.GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn3"))).TextBoxControl;
                TextBoxColumn.Width = System.Web.UI.WebControls.Unit.Parse("217px");

                // Called only for items in edit mode, after their editors have been set up.
                GridItemCreatedFinished(sender, e);


            }
        }

        protected void Grid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // In the pager row, hides the page-size combo box and its label, so users can't change
            // the page size.
            if ((e.Item is Telerik.Web.UI.GridPagerItem))
            {
                Telerik.Web.UI.GridPagerItem pager = ((Telerik.Web.UI.GridPagerItem) e.Item);
                Telerik.Web.UI.RadComboBox PageSizeCombo = ((Telerik.Web.UI.RadComboBox)(pager.FindControl("PageSizeComboBox")));
                PageSizeCombo.Visible = false;
                System.Web.UI.WebControls.Label ChangePageSizeLabel = ((System.Web.UI.WebControls.Label)(pager.FindControl("ChangePageSizeLabel")));
                ChangePageSizeLabel.Visible = false;
            }
            // When a new row is being inserted, moves focus to the first control in the cell of
            // column index 1, if that cell has any controls.
            if (((e.Item is Telerik.Web.UI.GridDataInsertItem) 
                        && (e.Item.OwnerTableView.IsItemInserted == true)))
            {
                Telerik.Web.UI.GridDataInsertItem insertItem = ((Telerik.Web.UI.GridDataInsertItem) e.Item);
                if (((this.Grid1.Columns.Count > 0) 
                            && insertItem[this.Grid1.Columns[1]].Controls.Count > 0))
                {
                    insertItem[this.Grid1.Columns[1]].Controls[0].Focus();
                }
            }
        }

        protected void Grid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.RadGrid gridSource = ((Telerik.Web.UI.RadGrid)(source));
            // Starting an insert closes any row being edited, and starting an edit cancels an
            // insert, so at most one edit form is open at a time.
            if ((e.CommandName == "InitInsert"))
            {
                gridSource.MasterTableView.ClearEditItems();
            }
            if ((e.CommandName == "Edit"))
            {
                e.Item.OwnerTableView.IsItemInserted = false;
            }
            // Collapses every other expanded row, so only the row the command came from can stay
            // expanded.
            if ((e.CommandName == "ExpandCollapse"))
            {
                foreach (Telerik.Web.UI.GridItem item in e.Item.OwnerTableView.Items)
                {
                    if (((item.Expanded == true) 
                                && (item != e.Item)))
                    {
                        item.Expanded = false;
                    }
                }
            }
            // For the four export commands, paging is turned off and ignored so the export holds
            // every row, not just the current page; the result opens in a new window.
            if (((((e.CommandName == "ExportToWord") 
                        || (e.CommandName == "ExportToPdf")) 
                        || (e.CommandName == "ExportToExcel")) 
                        || (e.CommandName == "ExportToCsv")))
            {
                gridSource.AllowPaging = false;
                gridSource.ExportSettings.IgnorePaging = true;
                gridSource.ExportSettings.OpenInNewWindow = true;
            }
        }

        public override void RefreshOnNavigation()
        {
            // Moving to another main record closes any open edit or insert rows, because the
            // grid's rows depend on that record.
            this.Grid1.MasterTableView.ClearEditItems();
            this.Grid1.MasterTableView.IsItemInserted = false;
        }

        protected void Grid_Init(object sender, System.EventArgs e)
        {
            // Removes the Between and NotBetween filter options. The index advances only when
            // nothing is removed, because RemoveAt shifts the next item into slot i. For [EqualTo,
            // Between, NotBetween, Contains]: i=0 keeps EqualTo; i=1 removes Between, then removes
            // NotBetween, which has moved to slot 1; Contains then sits at slot 1 and is kept.
            Telerik.Web.UI.RadGrid GridSource = ((Telerik.Web.UI.RadGrid)(sender));
            Telerik.Web.UI.GridFilterMenu menu = GridSource.FilterMenu;
            int i = 0;
            while ((i < menu.Items.Count))
            {
                if (((menu.Items[i].Value == "Between") 
                            || (menu.Items[i].Value == "NotBetween")))
                {
                    menu.Items.RemoveAt(i);
                }
                else
                {
                    i = (i + 1);
                }
            }
        }

        protected void Grid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // InitializeGridData sets the row filter first. Sort expressions are then joined, for
            // example "<nomeev> ASC, <tpevento> DESC, ", and the trailing ", " is cut off. The cut
            // only happens when at least one expression exists, so Remove never runs on an empty
            // string; with no expressions the provider's OrderBy is left as it was.
            int VirtualItemCount = 0;
            Telerik.Web.UI.RadGrid GridSource = ((Telerik.Web.UI.RadGrid)(source));
            this.InitializeGridData(GridSource);
            if ((GridSource.MasterTableView.SortExpressions.Count > 0))
            {
                string orderBy = "";
                foreach (Telerik.Web.UI.GridSortExpression se in GridSource.MasterTableView.SortExpressions)
                {
                    orderBy = (orderBy + (this.GetGridProvider(GridSource).DataProvider.Dao.PoeColAspas(se.FieldName) + (" " + (se.SortOrderAsString() + ", "))));
                }
                this.GetGridProvider(GridSource).DataProvider.OrderBy = orderBy.Remove((orderBy.Length - 2));
            }
            // The provider returns only the rows for the current page and reports the total row
            // count through the ref parameter; that total goes into VirtualItemCount for the
            // pager.
            GridSource.DataSource = this.GetGridProvider(GridSource).DataProvider.SelectItems(GridSource.CurrentPageIndex, GridSource.PageSize, ref VirtualItemCount);
            GridSource.VirtualItemCount = VirtualItemCount;
        }

        protected void Grid_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.GridEditableItem EditedItem = ((Telerik.Web.UI.GridEditableItem)(e.Item));
            Telerik.Web.UI.RadGrid GridSource = ((Telerik.Web.UI.RadGrid)(source));
            // Item1 holds the values keyed by column name and goes through DefineGridInsertValues;
            // Item2 holds the values keyed by provider field and is passed unchanged.
            Tuple<Hashtable, Hashtable> formValues = FillGridValues(EditedItem, GridSource);
            this.GetGridProvider(GridSource).UpdateItem(this, GridSource.ID, this.DefineGridInsertValues(GridSource.ID, formValues.Item1), formValues.Item2);
            // A non-null PageErrors from the provider cancels the command, so the row stays in
            // edit mode and the errors reach the page. On success the grid reloads, and the main
            // record is shown again at its current position.
            if ((this.GetGridProvider(GridSource).PageErrors != null))
            {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(GridSource).PageErrors);
            }
            else
            {
                GridSource.DataSource = null;
                GridSource.Rebind();
                this.PageShow(FormPositioningEnum.Current, true, false, false);
            }
        }

        protected void Grid_InsertCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.GridEditableItem EditedItem = ((Telerik.Web.UI.GridEditableItem)(e.Item));
            Telerik.Web.UI.RadGrid GridSource = ((Telerik.Web.UI.RadGrid)(source));
            Hashtable newValues = new Hashtable();
            // Unlike the update path, only the values extracted from the row are sent, with no
            // data-key values merged in.
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, EditedItem);
            this.GetGridProvider(GridSource).InsertItem(this, GridSource.ID, this.DefineGridInsertValues(GridSource.ID, newValues));
            if ((this.GetGridProvider(GridSource).PageErrors != null))
            {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(GridSource).PageErrors);
            }
            else
                this.PageShow(FormPositioningEnum.Current, true, false, false);
        }

        protected void Grid_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.RadGrid GridSource = ((Telerik.Web.UI.RadGrid)(source));
            // Deletes only the clicked row; errors cancel the command the same way as an update
            // does.
            this.DeleteGrid(GridSource, false, ((Telerik.Web.UI.GridEditableItem)(e.Item)));
            if ((this.GetGridProvider(GridSource).PageErrors != null))
            {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(GridSource).PageErrors);
            }
            else
                this.PageShow(FormPositioningEnum.Current, true, false, false);
        }

        public override void DeleteChildItens()
        {
            base.DeleteChildItens();
        }

        public void DeleteGrid(Telerik.Web.UI.RadGrid Grid, bool DeleteAllItems, Telerik.Web.UI.GridEditableItem SingleItem)
        {
            // In single mode, only the row at SingleItem's index is deleted, the page is stepped
            // back if needed, and the method returns after one rebind. In all-items mode, the grid
            // first rebinds at page 0; then each pass deletes every row on that page and rebinds
            // page 0, until the grid is empty or PageErrors has an entry. If PageErrors already
            // has entries on entry, nothing is deleted.
            int Position = 0;
            if ((DeleteAllItems == false))
                Position = SingleItem.ItemIndex;
            else
            {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
            while (((Grid.Items.Count != 0) 
                        && (this.PageErrors.Count == 0)))
            {
                for (int i = Position; (Grid.MasterTableView.Items.Count > i); i++)
                {
                    Tuple<Hashtable, Hashtable> formValues = FillGridValues(Grid.MasterTableView.Items[i], Grid);
                    this.GetGridProvider(Grid).DeleteItem(this, Grid.ID, formValues.Item1, formValues.Item2);
                    if ((this.GetGridProvider(Grid).PageErrors != null))
                        this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
                    if ((DeleteAllItems == false))
                        break;
                }
                Grid.DataSource = null;
                if ((DeleteAllItems == true))
                    Grid.CurrentPageIndex = 0;
                // Items.Count is read before Rebind, so it still counts the deleted row. For
                // example, with one row left on page index 2, the grid moves to page index 1, so
                // it doesn't show an empty page.
                if (((DeleteAllItems == false) && ((Grid.Items.Count == 1) && (Grid.CurrentPageIndex > 0))))
                    Grid.CurrentPageIndex = (Grid.CurrentPageIndex - 1);
                Grid.Rebind();
                if ((DeleteAllItems == false))
                    return;
            }
        }

        /// <summary>
        /// Returns two tables from one row. formValues is keyed by column name, and any data-key
        /// name it lacks is added. instances is a copy in which each data key is stored under the
        /// provider field key whose Name equals that data key, overwriting any value already there.
        /// </summary>
        private Tuple<Hashtable, Hashtable> FillGridValues(Telerik.Web.UI.GridEditableItem editableItem, Telerik.Web.UI.RadGrid Grid)
        {
            Hashtable formValues = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(formValues, editableItem);
            Hashtable instances = (formValues.Clone() as Hashtable);
            foreach (string key in Grid.MasterTableView.DataKeyNames)
            {
                // Finds the Fields entry whose Name matches the data-key name and takes that
                // entry's dictionary key.
                string keyField = this.GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
                if ((formValues.ContainsKey(key) == false))
                    formValues.Add(key, editableItem.GetDataKeyValue(key));
                if ((instances.ContainsKey(keyField) == false))
                {
                    instances.Add(keyField, editableItem.GetDataKeyValue(key));
                }
                else
                {
                    instances[keyField] = editableItem.GetDataKeyValue(key);
                }
            }
            return Tuple.Create(formValues, instances);
        }

        /// <summary>
        /// Limits the provider's row filter to the main record's tpevento. An existing filter X
        /// becomes "(X) AND (&lt;tpevento&gt; = value)"; an empty or blank filter is replaced by
        /// the condition alone.
        /// </summary>
        private void InitializeGridData(Telerik.Web.UI.RadGrid Grid)
        {
            switch (Grid.ID)
            {
                case "Grid1":
                    try
                    {
                        if (((this.GetGridProvider(Grid).DataProvider.FiltroAtual != null) 
                                    && (this.GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0)))
                        {
                            this.GetGridProvider(Grid).DataProvider.FiltroAtual = ("(" + (this.GetGridProvider(Grid).DataProvider.FiltroAtual + (") AND (" + (this.Dao.PoeColAspas("tpevento") + (" = " + (this.Dao.ToSql(this.PageProvider.MainProvider.DataProvider.Item["tpevento"].GetFormattedValue(), COMPONENTS.Data.FieldType.Number) + ")"))))));
                        }
                        else
                        {
                            this.GetGridProvider(Grid).DataProvider.FiltroAtual = (this.Dao.PoeColAspas("tpevento") + (" = " + this.Dao.ToSql(this.PageProvider.MainProvider.DataProvider.Item["tpevento"].GetFormattedValue(), COMPONENTS.Data.FieldType.Number)));
                        }
                    }
                    catch
                    {
                        // If reading the main record or building the condition throws, the filter
                        // becomes "1 = 2", which matches no rows, so the grid shows empty.
                        this.GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2";
                    }

                    break;
            }
        }

        /// <summary>
        /// Maps a grid to its provider by ID; only "Grid1" has one, and any other grid gets null.
        /// </summary>
        public override PROJETO.DataProviders.GeneralGridProvider GetGridProvider(Telerik.Web.UI.RadGrid Grid)
        {
            switch (Grid.ID)
            {
                case "Grid1":
                    return this.PageProvider.Tipo_Evento_Grid1Provider;

            }
            return null;
        }
    }
}
