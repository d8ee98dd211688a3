using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
    // One column of an item: its name, type, key flag, value as loaded and as set.
    public class GeneralDataProviderField
    {
        public GeneralDataProviderField(string Name, FieldType Type, bool IsKey)
        {
            this.Name = Name;
            this.Type = Type;
            this.IsKey = IsKey;
        }

        public readonly string Name;
        public readonly FieldType Type;
        public readonly bool IsKey;
        /// <summary>
        /// Load sets both of these; SetValue changes only Value, and WHERE clauses take key values
        /// from OriginalValue.
        /// </summary>
        public object Value, OriginalValue;
        /// <summary>
        /// Only SetValue sets it, and Load leaves it as it is; inserts and updates write just the
        /// fields where it is true.
        /// </summary>
        public bool Changed;

        public object GetValue() { return Value; }

        /// <summary>
        /// Null gives an empty string; under a culture with a comma decimal separator, a double
        /// 1234.5 prints as 1234,5.
        /// </summary>
        public string GetFormattedValue() { return Convert.ToString(Value, CultureInfo.CurrentCulture); }

        public void Load(object Stored) { Value = OriginalValue = Stored is DBNull ? null : Stored; }

        // Sets a value; a string comes from the screen and is read in the current culture.
        public void SetValue(object NewValue)
        {
            var Text = NewValue as string;
            // Whitespace-only text and DBNull both become null, and that null is what a write then
            // sends.
            if (NewValue is DBNull || (Text != null && Text.Trim() == "")) NewValue = null;
            else if (Text != null)
            {
                var Culture = CultureInfo.CurrentCulture;
                // String fields have no case here, so their text is kept as typed.
                switch (Type)
                {
                    // Non-numeric text throws FormatException, which SetFieldValue turns into an
                    // Errors entry; NumberStyles.Number reads "1.234" as 1234 where '.' groups
                    // thousands.
                    case FieldType.Bigint: NewValue = long.Parse(Text, NumberStyles.Number, Culture); break;
                    case FieldType.Double: NewValue = double.Parse(Text, Culture); break;
                    case FieldType.Boolean: NewValue = Utility.StringConverterToBool(Text); break;
                    case FieldType.Date: NewValue = DateTime.Parse(Text, Culture); break;
                }
            }
            else if (NewValue != null)
            {
                // Indexed by the field type's numeric value, in the order the item constructor
                // maps INTEGER, DOUBLE, BOOLEAN and DATETIME, with text in the last two slots; a
                // double 2.7 put into a long slot becomes 3.
                var Types = new[] { typeof(long), typeof(double), typeof(bool), typeof(DateTime), typeof(string), typeof(string) };
                NewValue = Convert.ChangeType(NewValue, Types[(int)Type], CultureInfo.CurrentCulture);
            }
            Value = NewValue;
            Changed = true;
        }
    }

    // A record of one table or view; its fields come from the table's declared columns, keyed by alias.
    public class GeneralDataProviderItem
    {
        /// <summary>
        /// Static, so every request and item in the process shares it; the lock guards it.
        /// </summary>
        private static readonly Dictionary<string, DataTable> Schemas = new Dictionary<string, DataTable>();

        public readonly Dictionary<string, GeneralDataProviderField> Fields = new Dictionary<string, GeneralDataProviderField>();
        public readonly NameValueCollection Errors = new NameValueCollection();

        // Aliases: "Alias=column" for fields whose alias is not the column name.
        public GeneralDataProviderItem(string DataBaseName, string TableName, params string[] Aliases)
        {
            DataTable Columns;
            lock (Schemas)
            {
                if (!Schemas.TryGetValue(DataBaseName + "." + TableName, out Columns))
                    Schemas[DataBaseName + "." + TableName] = Columns = Utility.GetDAO(DataBaseName).Query("PRAGMA table_info([" + TableName + "])");
            }
            var Types = new[] { "INTEGER", "DOUBLE", "BOOLEAN", "DATETIME" };
            foreach (DataRow Column in Columns.Rows)
            {
                string Name = (string)Column["name"];
                // The match ignores case; any other declared type, such as TEXT or VARCHAR(20),
                // gives -1 and becomes String.
                int Type = Array.IndexOf(Types, Column["type"].ToString().ToUpperInvariant());
                // With "Valor=valor" the column valor is keyed as Valor, and columns without an
                // alias keep their own name; each alias string needs an '=' or a[1] throws.
                string Alias = Aliases.Select(a => a.Split('=')).Where(a => a[1] == Name).Select(a => a[0]).FirstOrDefault() ?? Name;
                // pk gives the column's position in the key, so every column of a composite key is
                // marked.
                Fields[Alias] = new GeneralDataProviderField(Name, Type < 0 ? FieldType.String : (FieldType)Type, Convert.ToInt64(Column["pk"]) > 0);
            }
        }

        /// <summary>
        /// An alias missing from Fields throws KeyNotFoundException.
        /// </summary>
        public GeneralDataProviderField this[string Alias] { get { return Fields[Alias]; } }

        public void SetFieldValue(GeneralDataProviderField Field, object Value) { SetFieldValue(Field, Value, true); }

        public void SetFieldValue(GeneralDataProviderField Field, object Value, bool FromScreen)
        {
            // Only FormatException is caught, and its message is keyed by the column name.
            try { Field.SetValue(Value); }
            catch (FormatException) { Errors.Add(Field.Name, Field.Name + ": valor inválido!"); }
        }

        public void Load(DataRow Row)
        {
            // Fields whose column the row lacks keep their earlier values.
            foreach (var Field in Fields.Values)
                if (Row.Table.Columns.Contains(Field.Name)) Field.Load(Row[Field.Name]);
        }
    }

    public class DataProviderParameter
    {
        public GeneralDataProviderField Parameter;
    }

    // One table or view of one database: filters, order, index parameters, the current record, writes.
    public class GeneralDataProvider
    {
        public GeneralDataProvider(GeneralProvider Owner, string TableName, string DataBaseName, string IndexName, string Name)
        {
            this.Owner = Owner;
            this.TableName = TableName;
            this.DataBaseName = DataBaseName;
            this.IndexName = IndexName;
            this.Name = Name;
        }

        public readonly GeneralProvider Owner;
        public readonly string TableName, DataBaseName, Name;
        public string IndexName;
        /// <summary>
        /// SQL fragments: Select puts each in parentheses and joins them with AND; OrderBy applies
        /// only to selects that have a tail.
        /// </summary>
        public string StartFilter = "", FiltroAtual = "", OrderBy = "";
        /// <summary>
        /// Null until Parameters is read; Select adds parameter conditions only once it has been
        /// built.
        /// </summary>
        private Dictionary<string, DataProviderParameter> _Parameters;
        private GeneralDataProviderItem _Item;

        public DataAccessObject Dao { get { return Utility.GetDAO(DataBaseName); } }

        // A new item always comes from the page, which hands on to the provider's owner.
        public GeneralDataProviderItem GetDataProviderItem() { return Owner.MainProvider.GetDataProviderItem(this); }

        public GeneralDataProviderItem Item
        {
            // Created through the page on first read; Locate and LocateRecordByRow empty it, so
            // the next read builds a fresh item.
            get { return _Item ?? (_Item = GetDataProviderItem()); }
            set { _Item = value; }
        }

        [System.Runtime.CompilerServices.IndexerName("Field")]
        public GeneralDataProviderField this[string Alias] { get { return Item[Alias]; } }

        // The index's key fields; the values set filter the select.
        public Dictionary<string, DataProviderParameter> Parameters
        {
            get
            {
                // One entry per key column, keyed by column name; each holds its own field, so
                // values set here leave Item untouched.
                return _Parameters ?? (_Parameters = GetDataProviderItem().Fields.Values.Where(f => f.IsKey)
                    .ToDictionary(f => f.Name, f => new DataProviderParameter { Parameter = new GeneralDataProviderField(f.Name, f.Type, true) }));
            }
        }

        /// <summary>
        /// FillAuxiliarTables calls this before the page sets new values, so no value from the
        /// previous record is left.
        /// </summary>
        public void ResetParameters() { _Parameters = null; }

        public void PrepareSelectCountCommands() { } // the commands are built at each select

        private string Condition(GeneralDataProviderField Field, object Value)
        {
            // The value becomes text in the current culture, then a SQL literal through ToSql for
            // the field's type.
            return Dao.PoeColAspas(Field.Name) + " = " + Dao.ToSql(Convert.ToString(Value, CultureInfo.CurrentCulture), Field.Type, true);
        }

        private DataTable Select(string Columns, string Tail, params string[] Conditions)
        {
            var Filters = new[] { StartFilter, FiltroAtual }.Concat(Conditions);
            if (_Parameters != null) Filters = Filters.Concat(_Parameters.Values.Where(p => p.Parameter.Value != null).Select(p => Condition(p.Parameter, p.Parameter.Value)));
            // Empty fragments are dropped: FiltroAtual "ativo = 1" with nothing else gives WHERE
            // (ativo = 1).
            var Where = Filters.Where(f => !string.IsNullOrEmpty(f)).Select(f => "(" + f + ")").ToList();
            // A null tail, used for counting, adds neither ORDER BY nor anything after it.
            return Dao.Query("SELECT " + Columns + " FROM " + Dao.PoeColAspas(TableName) + (Where.Count > 0 ? " WHERE " + string.Join(" AND ", Where) : "")
                + (Tail == null || OrderBy == "" ? "" : " ORDER BY " + OrderBy) + Tail);
        }

        private GeneralDataProviderItem Locate(DataTable Rows)
        {
            // With no row the current item stays null, so the next read of Item makes an empty
            // one.
            _Item = null;
            if (Rows.Rows.Count == 0) return null;
            Item.Load(Rows.Rows[0]);
            return _Item;
        }

        public GeneralDataProviderItem SelectItem(int PageNumber, FormPositioningEnum Position)
        {
            // PageNumber 3 gives LIMIT 1 OFFSET 3, the fourth row; First uses offset 0 whatever
            // PageNumber holds.
            return Locate(Select("*", " LIMIT 1 OFFSET " + (Position == FormPositioningEnum.First ? 0 : PageNumber)));
        }

        public DataTable SelectItems(int PageIndex, int PageSize, out int Total)
        {
            // With PageIndex 2 and PageSize 10, all matching rows are counted first, then rows 21
            // to 30 are returned.
            Total = Convert.ToInt32(Select("COUNT(*)", null).Rows[0][0]);
            return Select("*", " LIMIT " + PageSize + " OFFSET " + PageIndex * PageSize);
        }

        public DataTable SelectAllItems() { return Select("*", ""); }

        // Makes the record with these column values the current one; the owner's auxiliary tables follow it.
        public bool FindRecord(Dictionary<string, object> Conditions)
        {
            // Condition keys are column names, not aliases; a name with no field makes First throw
            // InvalidOperationException.
            var Fields = GetDataProviderItem().Fields.Values;
            bool Found = Locate(Select("*", " LIMIT 1", Conditions.Select(c => Condition(Fields.First(f => f.Name == c.Key), c.Value)).ToArray())) != null;
            // Runs whether or not a row was found, so the auxiliary tables follow an empty item
            // too.
            Owner.FillAuxiliarTables();
            return Found;
        }

        public void LocateRecordByRow(DataRow Row)
        {
            _Item = null;
            Item.Load(Row);
            Owner.FillAuxiliarTables();
        }

        private string KeyCondition(GeneralDataProviderItem Keys, List<object> Values)
        {
            // Each key's OriginalValue goes after the values already listed, so placeholder
            // numbers continue: with two SET fields at @p0 and @p1, the key is @p2.
            return string.Join(" AND ", Keys.Fields.Values.Where(f => f.IsKey).Select(f => { Values.Add(f.OriginalValue); return Dao.PoeColAspas(f.Name) + " = @p" + (Values.Count - 1); }));
        }

        // Writes only the fields that were set on the item.
        public void InsertItem(GeneralDataProviderItem Item)
        {
            // Fields never set, key columns included, are left out of the column list.
            var Set = Item.Fields.Values.Where(f => f.Changed).ToList();
            Dao.Execute("INSERT INTO " + Dao.PoeColAspas(TableName) + " (" + string.Join(", ", Set.Select(f => Dao.PoeColAspas(f.Name)))
                + ") VALUES (" + string.Join(", ", Set.Select((f, i) => "@p" + i)) + ")", Set.Select(f => f.Value).ToArray());
        }

        // Updates the record found by the old key values (those of OldItem, or those the item was loaded with).
        public void UpdateItem(GeneralDataProviderItem Item, GeneralDataProviderItem OldItem = null)
        {
            var Set = Item.Fields.Values.Where(f => f.Changed).ToList();
            // Nothing set means no statement is sent.
            if (Set.Count == 0) return;
            var Values = Set.Select(f => f.Value).ToList();
            string Columns = string.Join(", ", Set.Select((f, i) => Dao.PoeColAspas(f.Name) + " = @p" + i));
            // Without OldItem, the item's own loaded key values find the row.
            Dao.Execute("UPDATE " + Dao.PoeColAspas(TableName) + " SET " + Columns + " WHERE " + KeyCondition(OldItem ?? Item, Values), Values.ToArray());
        }

        public void DeleteItem(GeneralDataProviderItem Item)
        {
            var Values = new List<object>();
            // The list starts empty, so key placeholders begin at @p0.
            Dao.Execute("DELETE FROM " + Dao.PoeColAspas(TableName) + " WHERE " + KeyCondition(Item, Values), Values.ToArray());
        }
    }
}
