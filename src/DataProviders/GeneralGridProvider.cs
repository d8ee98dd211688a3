/*
 * Handles a grid's insert, update and delete. The submitted values are copied into GridData by
 * field alias, or by column name when the alias is absent, and the page then builds the item from
 * them through LoadItemFromGridControl. A row with validation messages is not written; its
 * messages become PageErrors. Write turns any exception from a write into a PageErrors entry
 * instead of throwing, and the old-values table gives update and delete the row's stored keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using PROJETO.DataPages;

namespace PROJETO.DataProviders
{
    // A grid's provider: the row's values by field alias, and insert / update / delete through the page.
    public class GeneralGridProvider : GeneralProvider
    {
        public GeneralGridProvider(IGeneralDataProvider MainProvider) : base(MainProvider) { }

        public GeneralDataProvider DataProvider;
        public Dictionary<string, object> GridData;
        public NameValueCollection PageErrors;

        public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

        public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
        {
            if (SetRelationFields != null) SetRelationFields(Provider, Item);
        }

        public GeneralDataProviderItem GetDataProviderItem() { return DataProvider.GetDataProviderItem(); }

        public void InitializeAlias(GeneralDataProviderItem Item)
        {
            // Each alias gets the suffix Field, so alias valor is stored as valorField.
            AliasVariables = Item.Fields.ToDictionary(f => f.Key + "Field", f => f.Value.GetValue());
        }

        // The grid's values (by column or alias) into GridData, then the page's item, validated.
        private GeneralDataProviderItem LoadItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            GridData = GetDataProviderItem().Fields.ToDictionary(f => f.Key, f => Values[f.Key] ?? Values[f.Value.Name]);
            var Item = Page.LoadItemFromGridControl(true, GridId);
            // Set on every insert and update: the item's messages, or null when it is valid.
            PageErrors = Item.Errors.Count > 0 ? Item.Errors : null;
            return PageErrors == null ? Item : null;
        }

        // The row's old key values, by alias.
        private GeneralDataProviderItem OldItem(Hashtable OldValues)
        {
            var Item = GetDataProviderItem();
            // Load also sets OriginalValue, so these old values are what KeyCondition matches.
            foreach (var Field in Item.Fields.Where(f => OldValues.ContainsKey(f.Key))) Field.Value.Load(OldValues[Field.Key]);
            return Item;
        }

        private void Write(Action Action)
        {
            try { Action(); }
            catch (Exception ex) { PageErrors = new NameValueCollection { { "Error", ex.Message } }; }
        }

        public void InsertItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            var Item = LoadItem(Page, GridId, Values);
            if (Item != null) Write(() => DataProvider.InsertItem(Item));
        }

        public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable OldValues)
        {
            var Item = LoadItem(Page, GridId, Values);
            if (Item != null) Write(() => DataProvider.UpdateItem(Item, OldItem(OldValues)));
        }

        public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable OldValues)
        {
            // Cleared first, since a delete skips LoadItem, which otherwise resets it.
            PageErrors = null;
            Write(() => DataProvider.DeleteItem(OldItem(OldValues)));
        }
    }
}
