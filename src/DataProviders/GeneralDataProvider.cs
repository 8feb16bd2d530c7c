using System;
using System.Collections;
using System.Data;
using COMPONENTS.Data;
using PROJETO.DataAccessObjects;

namespace PROJETO.DataProviders
{
    /// <summary>
    /// One table of the database: its fields (read from the table itself), the current record,
    /// and the selection, insert, update and delete of its records. Records are numbered from 1
    /// in key order, within the current filter.
    /// </summary>
    public class GeneralDataProvider
    {
        private readonly DataTable columns;

        private string keyName;

        public GeneralDataProvider(string TableName, string DatabaseName)
        {
            this.TableName = TableName;
            Dao = new DataAccessObject(DatabaseName);
            columns = Dao.Query("PRAGMA table_info(" + Dao.PoeColAspas(TableName) + ")");
            foreach (DataRow column in columns.Rows)
                if (Convert.ToInt32(column["pk"]) > 0)
                    keyName = (string)column["name"];
            Item = NewItem();
        }

        public DataAccessObject Dao { get; private set; }

        public string TableName { get; private set; }

        public string KeyName
        {
            get { return keyName; }
        }

        /// <summary>The current record; null when no record is shown.</summary>
        public GeneralDataProviderItem Item { get; set; }

        /// <summary>SQL condition that limits the records; empty for all.</summary>
        public string FiltroAtual { get; set; }

        /// <summary>SQL order of the records; empty for key order.</summary>
        public string OrderBy { get; set; }

        /// <summary>Number of the record that the last selection or insert landed on.</summary>
        public int PageNumber { get; private set; }

        private string From
        {
            get
            {
                string from = " FROM " + Dao.PoeColAspas(TableName);
                return string.IsNullOrEmpty(FiltroAtual) ? from : from + " WHERE " + FiltroAtual;
            }
        }

        private string Order
        {
            get { return " ORDER BY " + (string.IsNullOrEmpty(OrderBy) ? Dao.PoeColAspas(keyName) : OrderBy); }
        }

        /// <summary>
        /// A record with every field of the table and no values.
        /// </summary>
        public GeneralDataProviderItem NewItem()
        {
            GeneralDataProviderItem item = new GeneralDataProviderItem();
            foreach (DataRow column in columns.Rows)
            {
                string type = column["type"].ToString().ToLowerInvariant();
                string name = (string)column["name"];
                item.Fields.Add(name, new FieldBase(name, type == "integer" ? FieldType.Number : type == "blob" ? FieldType.Binary : FieldType.Text));
            }
            return item;
        }

        /// <summary>
        /// Makes current the record that Positioning reaches from record PageNumber, stopping at
        /// the first and the last; null when there are no records.
        /// </summary>
        public GeneralDataProviderItem SelectItem(int PageNumber, FormPositioningEnum Positioning)
        {
            int count = Convert.ToInt32(Dao.Scalar("SELECT COUNT(*)" + From));
            int target = Positioning == FormPositioningEnum.First ? 1
                : Positioning == FormPositioningEnum.Previous ? PageNumber - 1
                : Positioning == FormPositioningEnum.Next ? PageNumber + 1
                : Positioning == FormPositioningEnum.Last ? count
                : PageNumber;
            this.PageNumber = Math.Max(1, Math.Min(target, count));
            Item = count == 0 ? null : ToItem(Dao.Query("SELECT *" + From + Order + " LIMIT 1 OFFSET @p0", this.PageNumber - 1));
            return Item;
        }

        /// <summary>
        /// The records of one page (PageIndex from 0), with Total set to the count of all records.
        /// </summary>
        public DataTable SelectItems(int PageIndex, int PageSize, ref int Total)
        {
            Total = Convert.ToInt32(Dao.Scalar("SELECT COUNT(*)" + From));
            return Dao.Query("SELECT *" + From + Order + " LIMIT @p0 OFFSET @p1", PageSize, PageIndex * PageSize);
        }

        /// <summary>
        /// Makes current the record whose key value Keys holds under the key's name.
        /// </summary>
        public GeneralDataProviderItem FindItem(IDictionary Keys)
        {
            Item = ToItem(Dao.Query("SELECT * FROM " + Dao.PoeColAspas(TableName) + " WHERE " + Dao.PoeColAspas(keyName) + " = @p0", Keys[keyName]));
            return Item;
        }

        /// <summary>
        /// Inserts the record; a record without a key value gets the next one.
        /// </summary>
        public void InsertItem(GeneralDataProviderItem Item)
        {
            string names = "", values = "";
            ArrayList parameters = new ArrayList();
            foreach (FieldBase field in Item.Fields.Values)
            {
                if (field.Name == keyName && field.Value == null)
                    continue;
                names += (names.Length == 0 ? "" : ", ") + Dao.PoeColAspas(field.Name);
                values += (values.Length == 0 ? "" : ", ") + "@p" + parameters.Count;
                parameters.Add(field.Value);
            }
            Item[keyName].Value = Convert.ToInt64(Dao.Scalar("INSERT INTO " + Dao.PoeColAspas(TableName) + " (" + names + ") VALUES (" + values + "); SELECT last_insert_rowid()", parameters.ToArray()));
            PageNumber = Convert.ToInt32(Dao.Scalar("SELECT COUNT(*) FROM " + Dao.PoeColAspas(TableName) + " WHERE " + Dao.PoeColAspas(keyName) + " <= @p0", Item[keyName].Value));
        }

        public void UpdateItem(GeneralDataProviderItem Item)
        {
            string sets = "";
            ArrayList parameters = new ArrayList();
            foreach (FieldBase field in Item.Fields.Values)
            {
                if (field.Name == keyName)
                    continue;
                sets += (sets.Length == 0 ? "" : ", ") + Dao.PoeColAspas(field.Name) + " = @p" + parameters.Count;
                parameters.Add(field.Value);
            }
            parameters.Add(Item[keyName].Value);
            Dao.Execute("UPDATE " + Dao.PoeColAspas(TableName) + " SET " + sets + " WHERE " + Dao.PoeColAspas(keyName) + " = @p" + (parameters.Count - 1), parameters.ToArray());
        }

        public void DeleteItem(GeneralDataProviderItem Item)
        {
            Dao.Execute("DELETE FROM " + Dao.PoeColAspas(TableName) + " WHERE " + Dao.PoeColAspas(keyName) + " = @p0", Item[keyName].Value);
        }

        /// <summary>
        /// Adds to the record's errors each NOT NULL text field of the table that is empty.
        /// </summary>
        public void Validate(GeneralDataProviderItem Item)
        {
            foreach (DataRow column in columns.Rows)
            {
                string name = (string)column["name"];
                if (Convert.ToInt32(column["notnull"]) == 1 && column["type"].ToString().ToLowerInvariant() == "text"
                    && string.IsNullOrWhiteSpace(Item[name].Value as string))
                    Item.Errors.Add(string.Format("O campo {0} é obrigatório.", name));
            }
        }

        private GeneralDataProviderItem ToItem(DataTable rows)
        {
            if (rows.Rows.Count == 0)
                return null;
            GeneralDataProviderItem item = NewItem();
            foreach (FieldBase field in item.Fields.Values)
                field.Value = rows.Rows[0][field.Name] is DBNull ? null : rows.Rows[0][field.Name];
            return item;
        }
    }
}
