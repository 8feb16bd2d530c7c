/*
 * Runs a one-table record form through the page lifecycle. OnInit builds the provider before the
 * page's CreateProvider runs. OnLoad either shows the first record, or rebuilds the current item
 * from view state and the posted controls and then dispatches a posted command. OnPreRender then
 * enables the controls and writes the collected errors. Only PageState and PageNumber survive
 * between requests, in view state, so each postback selects the record again instead of keeping it
 * in memory. ExecuteLocalCommandRequest moves between View, Insert and Update and calls PageShow
 * to select the record again and show it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PROJETO.DataAccessObjects;
using PROJETO.DataProviders;
using Telerik.Web.UI;

namespace PROJETO.DataPages
{
    /// <summary>
    /// Base of every data page: a record form over one table. It keeps the page's state and the
    /// number of the record shown across postbacks, shows the first record on the first request,
    /// and carries out the commands that Default's toolbar posts to the page in its frame (as
    /// the postback target CommandTarget, the command being the argument).
    /// </summary>
    public abstract class GeneralDataPage : System.Web.UI.Page
    {
        /// <summary>
        /// OnLoad compares this with the posted __EVENTTARGET; a postback aimed at it runs
        /// ExecuteServerCommandRequest with the posted __EVENTARGUMENT as the command name.
        /// </summary>
        public const string CommandTarget = "__COMMAND";

        /// <summary>
        /// There is one list per page instance, so it lasts one request; Save and Remove write only
        /// while it is empty, and OnPreRender shows its contents.
        /// </summary>
        private readonly PageErrorList pageErrors = new PageErrorList();

        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        public RadAjaxPanel AjaxPanel { get; set; }

        public Label ErrorLabel { get; set; }

        /// <summary>The page's table.</summary>
        public GeneralDataProvider DataProvider { get; private set; }

        /// <summary>
        /// This works only after OnInit has set DataProvider; before that, reading it throws a
        /// NullReferenceException.
        /// </summary>
        public DataAccessObject Dao
        {
            get { return DataProvider.Dao; }
        }

        public PageErrorList PageErrors
        {
            get { return pageErrors; }
        }

        /// <summary>
        /// Each read builds a new wrapper that reads the Can flags live, so nothing is cached.
        /// </summary>
        public PageOperations PageOperations
        {
            get { return new PageOperations(this); }
        }

        public FormStateEnum PageState
        {
            // When view state has no entry, as on the first request, the state reads as View.
            get { return ViewState["PageState"] == null ? FormStateEnum.View : (FormStateEnum)ViewState["PageState"]; }
            set { ViewState["PageState"] = value; }
        }

        /// <summary>Number of the record shown, from 1, in key order.</summary>
        public int PageNumber
        {
            // When view state has no entry this reads 1; PageShow and Save overwrite it with the
            // provider's PageNumber, so the next postback selects the same record again.
            get { return ViewState["PageNumber"] == null ? 1 : (int)ViewState["PageNumber"]; }
            set { ViewState["PageNumber"] = value; }
        }

        /// <summary>
        /// OnInit calls this right after it sets DataProvider, so overrides can already use
        /// DataProvider.
        /// </summary>
        public abstract void CreateProvider();
        public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public abstract void DefineMask();
        public abstract void DefineStartScripts();
        public abstract void DisableEnableContros(bool Action);
        public abstract void ClearFields(bool ShouldClearFields);
        public abstract void ShowInitialValues();
        public abstract void ShowFormulas();
        public abstract void InitializeAlias(GeneralDataProviderItem Item);
        public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

        public virtual void PageEdit() { }
        public virtual void FillAuxiliarTables() { }
        public virtual void GridRebind() { }
        public virtual void RefreshOnNavigation() { }
        public virtual void setGridPerm() { }
        public virtual void GridItemCreatedFinished(object sender, GridItemEventArgs e) { }

        /// <summary>
        /// A page that contains a RadGrid must override this, because PageShow reads .DataProvider
        /// from the result for every grid it finds.
        /// </summary>
        public virtual GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            return null;
        }

        public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            return null;
        }

        /// <summary>
        /// By default the insert values pass through unchanged.
        /// </summary>
        public virtual Hashtable DefineGridInsertValues(string GridId, Hashtable Values)
        {
            return Values;
        }

        /// <summary>
        /// Shows the record in the controls; the base then refreshes the formulas, the masks and
        /// the start scripts.
        /// </summary>
        public virtual void DefinePageContent(GeneralDataProviderItem Item)
        {
            ShowFormulas();
            DefineMask();
            DefineStartScripts();
        }

        /// <summary>
        /// Removes the rows of each grid of the page, through the page's DeleteGrid.
        /// </summary>
        public virtual void DeleteChildItens()
        {
            // DeleteGrid is looked up by reflection on the runtime type, so a page with grids
            // needs exactly one public method of that name taking three arguments; with no grids
            // the loop does nothing.
            foreach (RadGrid grid in Grids(this))
                GetType().GetMethod("DeleteGrid").Invoke(this, new object[] { grid, true, null });
        }

        public bool InsertValidation()
        {
            // Insert can start only from View; Update and Delete also need a loaded record.
            return PageState == FormStateEnum.View;
        }

        public bool UpdateValidation()
        {
            return PageState == FormStateEnum.View && DataProvider.Item != null;
        }

        public bool DeleteValidation()
        {
            return UpdateValidation();
        }

        /// <summary>
        /// Lets the client script hold a box with a mask to it while typing.
        /// </summary>
        public void ApplyMasks(TextBox Control)
        {
            // Boxes without a mask attribute are left alone; for masked boxes the handler replaces
            // any earlier onkeypress.
            if (Control.Attributes["mask"] != null)
                Control.Attributes["onkeypress"] = "return MaskKeyPress(event, this);";
        }

        /// <summary>
        /// Selects the record that Positioning reaches and shows it (an empty form when there is
        /// none); after a move, refreshes what depends on the record and rebinds the grids.
        /// </summary>
        public void PageShow(FormPositioningEnum Positioning, bool ShowContent, bool RefreshNavigation, bool RebindGrids)
        {
            // SelectItem gets the stored number and the move and returns the record reached, or
            // null; the provider's PageNumber is copied back so later postbacks select this same
            // record.
            GeneralDataProviderItem item = DataProvider.SelectItem(PageNumber, Positioning);
            PageNumber = DataProvider.PageNumber;
            if (ShowContent)
            {
                if (item == null)
                    ClearFields(true);
                else
                    DefinePageContent(item);
            }
            if (RefreshNavigation)
                RefreshOnNavigation();
            if (RebindGrids)
            {
                // The pages add the shown record's relation to the grid filter they find, so a
                // move starts each grid from no filter.
                foreach (RadGrid grid in Grids(this))
                    GetGridProvider(grid).DataProvider.FiltroAtual = null;
                GridRebind();
            }
        }

        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            switch (CommandName)
            {
                // Each move command is parsed as the FormPositioningEnum member of the same name,
                // and it is ignored outside View.
                case "First":
                case "Previous":
                case "Next":
                case "Last":
                    if (PageState == FormStateEnum.View)
                        PageShow((FormPositioningEnum)Enum.Parse(typeof(FormPositioningEnum), CommandName), true, true, true);
                    break;
                case "New":
                    if (CanInsert)
                    {
                        PageState = FormStateEnum.Insert;
                        // A new item replaces the current one so that Save inserts it; while the
                        // state stays Insert, OnLoad builds a new blank item on every postback.
                        DataProvider.Item = DataProvider.NewItem();
                        ClearFields(true);
                        ShowInitialValues();
                    }
                    break;
                case "Edit":
                    if (CanEdit)
                    {
                        // Edit keeps the current item; later postbacks select it again by
                        // PageNumber.
                        PageState = FormStateEnum.Update;
                        PageEdit();
                    }
                    break;
                case "Save":
                    if (PageState != FormStateEnum.View)
                    {
                        // Any error recorded by this point, including errors from loading the
                        // item, blocks the write; the state then stays Insert or Update and
                        // OnPreRender shows the errors.
                        GeneralDataProviderItem item = LoadItemFromControl(true);
                        if (PageErrors.Count == 0)
                        {
                            if (PageState == FormStateEnum.Insert)
                                DataProvider.InsertItem(item);
                            else
                                DataProvider.UpdateItem(item);
                            // The number is read from the provider after the write, and PageShow
                            // with Current then shows the record at that position.
                            PageNumber = DataProvider.PageNumber;
                            PageState = FormStateEnum.View;
                            PageShow(FormPositioningEnum.Current, true, true, true);
                        }
                    }
                    break;
                case "Cancel":
                    // Cancel needs no permission; the new item from Insert is dropped because the
                    // record at PageNumber is selected again.
                    PageState = FormStateEnum.View;
                    PageShow(FormPositioningEnum.Current, true, true, true);
                    break;
                case "Remove":
                    if (CanDelete)
                    {
                        // The child grid rows are removed first, and an error recorded there stops
                        // the record's own deletion; afterwards the form shows whatever record the
                        // provider reaches at the same number, or an empty form.
                        DeleteChildItens();
                        if (PageErrors.Count == 0)
                        {
                            DataProvider.DeleteItem(DataProvider.Item);
                            PageShow(FormPositioningEnum.Current, true, true, true);
                        }
                    }
                    break;
            }
        }

        protected override void InitializeCulture()
        {
            // ASP.NET calls InitializeCulture before posted data is loaded, so the culture set
            // here applies when posted values are parsed.
            Utility.SetThreadCulture();
        }

        protected override void OnInit(EventArgs e)
        {
            // The provider is set before CreateProvider and before base.OnInit raises Init, so the
            // page's setup and its Init handlers find DataProvider in place.
            DataProvider = new GeneralDataProvider(TableName, DatabaseName);
            CreateProvider();
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Load handlers raised here run before the item is built again on a postback.
            base.OnLoad(e);
            // Registering the page as a postback target makes ASP.NET emit the __doPostBack script
            // that the toolbar's command posts use.
            ClientScript.GetPostBackEventReference(this, "");
            if (!IsPostBack)
            {
                // On the first request the first record is shown, and no command can be pending
                // yet.
                PageShow(FormPositioningEnum.First, true, true, true);
                return;
            }
            // On every postback the item is built again before commands run: a blank item in
            // Insert, otherwise the record at PageNumber. The posted control values are then
            // copied into it.
            if (PageState == FormStateEnum.Insert)
                DataProvider.Item = DataProvider.NewItem();
            else
                DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            UpdateItemFromControl(DataProvider.Item);
            // Only a postback aimed at CommandTarget dispatches a command; other postbacks stop
            // after refreshing the item.
            if (Request[postEventSourceID] == CommandTarget)
                ExecuteServerCommandRequest(Request[postEventArgumentID], CommandTarget, new string[0]);
        }

        protected override void OnPreRender(EventArgs e)
        {
            setGridPerm();
            // Controls are editable only in Insert or Update; this runs in PreRender, so it
            // follows the state left by any command.
            DisableEnableContros(PageState != FormStateEnum.View);
            // Each message is HTML-encoded before the join, so it shows as literal text; an empty
            // list leaves the label empty.
            ErrorLabel.Text = string.Join("<br />", PageErrors.Select(HttpUtility.HtmlEncode));
            base.OnPreRender(e);
        }

        private static IEnumerable<RadGrid> Grids(Control Parent)
        {
            // The search goes depth-first through the control tree, but it does not look inside a
            // RadGrid, so a grid nested in another grid is not returned.
            foreach (Control child in Parent.Controls)
            {
                if (child is RadGrid)
                    yield return (RadGrid)child;
                else
                    foreach (RadGrid grid in Grids(child))
                        yield return grid;
            }
        }
    }

    /// <summary>
    /// The errors of a page; Add also takes a record's list of errors.
    /// </summary>
    public class PageErrorList : List<string>
    {
        /// <summary>
        /// This overload takes a record's error list and ignores null, where AddRange would throw
        /// ArgumentNullException.
        /// </summary>
        public void Add(List<string> Errors)
        {
            if (Errors != null)
                AddRange(Errors);
        }
    }

    /// <summary>
    /// What the page allows now, following its CanInsert, CanEdit and CanDelete.
    /// </summary>
    public class PageOperations
    {
        private readonly GeneralDataPage page;

        public PageOperations(GeneralDataPage Page)
        {
            page = Page;
        }

        public bool AllowInsert
        {
            get { return page.CanInsert; }
        }

        public bool AllowUpdate
        {
            get { return page.CanEdit; }
        }

        public bool AllowDelete
        {
            get { return page.CanDelete; }
        }
    }
}
