using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PROJETO.DataPages;

namespace PROJETO.DataProviders
{
    /// <summary>
    /// The table behind a grid of a page, whose records belong to the record the page shows
    /// through a relation field. Insert, update and delete take the values typed in the grid
    /// (GridData) through the page's LoadItemFromGridControl; PageErrors is null on success.
    /// </summary>
    public class GeneralGridProvider
    {
        private readonly GeneralDataProvider mainProvider;

        private readonly string relationField;

        public GeneralGridProvider(GeneralDataProvider MainProvider, string TableName, string DatabaseName, string RelationField)
        {
            mainProvider = MainProvider;
            relationField = RelationField;
            DataProvider = new GeneralDataProvider(TableName, DatabaseName);
        }

        public GeneralDataProvider DataProvider { get; private set; }

        /// <summary>The values typed in the grid row, keyed by field name.</summary>
        public Hashtable GridData { get; private set; }

        public List<string> PageErrors { get; private set; }

        public Dictionary<string, object> AliasVariables { get; set; }

        public GeneralDataProviderItem GetDataProviderItem()
        {
            return DataProvider.NewItem();
        }

        /// <summary>
        /// Sets the relation field of Item to the record the page shows, and gives it to the
        /// grid row when the row left it empty.
        /// </summary>
        public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
        {
            object value = mainProvider.Item == null ? null : mainProvider.Item[relationField].Value;
            Item[relationField].Value = value;
            if (string.IsNullOrEmpty(Provider.GridData[relationField] as string))
                Provider.GridData[relationField] = Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public void InitializeAlias(GeneralDataProviderItem Item)
        {
            AliasVariables = Item.Fields.ToDictionary(field => field.Key + "Field", field => field.Value.Value);
        }

        public void Validate(GeneralDataProviderItem Item)
        {
            DataProvider.Validate(Item);
        }

        public void InsertItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            DataProvider.Item = GetDataProviderItem();
            Save(Page, GridId, Values, DataProvider.InsertItem);
        }

        public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys)
        {
            DataProvider.FindItem(Keys);
            Save(Page, GridId, Values, DataProvider.UpdateItem);
        }

        public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys)
        {
            PageErrors = null;
            try
            {
                DataProvider.DeleteItem(DataProvider.FindItem(Keys));
            }
            catch (Exception ex)
            {
                PageErrors = new List<string> { ex.Message };
            }
        }

        private void Save(GeneralDataPage page, string gridId, Hashtable values, Action<GeneralDataProviderItem> write)
        {
            PageErrors = null;
            GridData = values;
            try
            {
                GeneralDataProviderItem item = page.LoadItemFromGridControl(true, gridId);
                if (item.Errors.Count == 0)
                    write(item);
                else
                    PageErrors = item.Errors;
            }
            catch (Exception ex)
            {
                PageErrors = new List<string> { ex.Message };
            }
        }
    }
}
