using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using COMPONENTS.Data;
using Telerik.Web.UI;

namespace PROJETO.DataProviders
{
    // Page providers and process providers: the page they serve, its aliases, their auxiliary tables.
    public class GeneralProvider
    {
        public GeneralProvider(IGeneralDataProvider MainProvider) { this.MainProvider = MainProvider; }

        public IGeneralDataProvider MainProvider;
        public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();
        protected GeneralDataProvider[] AuxiliarProviders = new GeneralDataProvider[0];

        public virtual GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider) { return null; }

        public virtual void SetParametersValues(GeneralDataProvider Provider) { MainProvider.SetParametersValues(Provider); }

        // Each auxiliary provider: parameters reset, filled by the page, first row selected.
        public void FillAuxiliarTables()
        {
            foreach (var Provider in AuxiliarProviders)
            {
                Provider.ResetParameters();
                SetParametersValues(Provider);
                Provider.SelectItem(0, FormPositioningEnum.First);
            }
        }

        public virtual void Validate(GeneralDataProviderItem Item) { }

        protected static void CheckNotEmpty(GeneralDataProviderItem Item, string Alias, string Message)
        {
            if (Item[Alias].GetValue() == null) Item.Errors.Add(Alias, Message);
        }

        // A provider of a process's step, named as the page's GetDataProviderItem names it.
        protected GeneralDataProvider Provider(string Name, string DataBaseName, string TableName)
        {
            return new GeneralDataProvider(this, TableName, DataBaseName, "", Name);
        }

        protected long Param(string Name) { return Convert.ToInt64(AliasVariables[Name]); }

        // The month the process is called for (ParamMes, ParamAno).
        protected string MonthFilter() { return "[mesReferencia] = " + Param("ParamMes") + " AND [anoReferencia] = " + Param("ParamAno"); }

        // Each row the provider selects, made its current record in turn.
        protected static void ForEachRecord(GeneralDataProvider Provider, Action<GeneralDataProviderItem> Step)
        {
            foreach (DataRow Row in Provider.SelectAllItems().Rows)
            {
                Provider.LocateRecordByRow(Row);
                Step(Provider.Item);
            }
        }

        // A combo's text and value for a record: its first key field, unless the page provider says otherwise.
        public virtual object GetItemValue(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            return Item.Fields.Values.First(f => f.IsKey).GetValue();
        }

        public virtual string GetItemText(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            return Convert.ToString(GetItemValue(Provider, Item));
        }

        public GeneralDataProviderItem GetComboItem(GeneralDataProvider Provider, string Value)
        {
            foreach (DataRow Row in Provider.SelectAllItems().Rows)
            {
                var Item = Provider.GetDataProviderItem();
                Item.Load(Row);
                if (Convert.ToString(GetItemValue(Provider, Item)) == Value) return Item;
            }
            return null;
        }

        public bool FillCombo(GeneralDataProvider Provider, RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            var Items = new List<RadComboBoxDataItem>();
            foreach (DataRow Row in Provider.SelectAllItems().Rows)
            {
                var Item = Provider.GetDataProviderItem();
                Item.Load(Row);
                string Value = Convert.ToString(GetItemValue(Provider, Item));
                if (!Items.Any(i => i.Value == Value)) Items.Add(new RadComboBoxDataItem { Text = GetItemText(Provider, Item), Value = Value });
            }
            return FillCombo(Items, Combo, NumberOfItems, Text, AllowFilter);
        }

        // Fills the combo with the items whose text starts with the typed text (when filtering); true: no more items.
        public bool FillCombo(List<RadComboBoxDataItem> Items, RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            foreach (var Item in Items.Skip(NumberOfItems))
                if (!AllowFilter || string.IsNullOrEmpty(Text) || Item.Text.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase))
                    Combo.Items.Add(new RadComboBoxItem(Item.Text, Item.Value));
            return true;
        }

        // Runs a process's steps in one transaction per database written; rolls all back and rethrows on an error.
        protected void RunInTransaction(Action Steps, params GeneralDataProvider[] Writers)
        {
            var Daos = Writers.Select(w => w.Dao).Distinct().ToList();
            Daos.ForEach(d => d.BeginTrans());
            try
            {
                Steps();
                Daos.ForEach(d => d.CommitTrans());
            }
            catch
            {
                Daos.ForEach(d => d.RollBack());
                throw;
            }
        }
    }
}
