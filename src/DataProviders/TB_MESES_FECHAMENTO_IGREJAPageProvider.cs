/*
 * Gives a page its data providers, all built in the constructor from a table, database, key and
 * name: the page's own provider and ComboBox1Provider read the closings table in bririvik_AM, two
 * auxiliary providers read igreja in bririvik_bravotra, and a separate provider feeds the
 * repeater. GetDataProviderItem compares provider references to pick the item type filled for each
 * provider. The repeater's month provider is filtered by the current repeater row, so DataProvider
 * must hold a row before SetParametersValues reads mesReferencia from it.
 */
namespace PROJETO.DataProviders
{
    // DataPageRelIDPBAM: the state's closings (TB_MESES_FECHAMENTO_IGREJA), the local church, the year combo, the repeater.
    public class TB_MESES_FECHAMENTO_IGREJAPageProvider : GeneralProvider
    {
        /// <summary>
        /// These fields are compared by reference in the overrides below, so each must keep the
        /// instance built in the constructor.
        /// </summary>
        public GeneralDataProvider AUX_igrejaProvider, AUX_igreja1Provider, ComboBox1Provider;
        public Repeater1RepeaterProvider Repeater1RepeaterProvider;

        public TB_MESES_FECHAMENTO_IGREJAPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            // The page's own provider is not kept in a field here; it is reached through
            // Page.DataProvider.
            Page.DataProvider = new GeneralDataProvider(this, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "PK_TB_MESES_FECHAMENTO_IGREJA", "DataPageRelIDPBAM");
            AUX_igrejaProvider = new GeneralDataProvider(this, "igreja", "bririvik_bravotra", "PK_igreja", "AUX_igreja");
            AUX_igreja1Provider = new GeneralDataProvider(this, "igreja", "bririvik_bravotra", "PK_igreja", "AUX_igreja1");
            ComboBox1Provider = new GeneralDataProvider(this, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "PK_TB_MESES_FECHAMENTO_IGREJA", "ComboBox1");
            // ComboBox1Provider is left out of this list; only the two igreja providers are
            // auxiliary.
            AuxiliarProviders = new[] { AUX_igrejaProvider, AUX_igreja1Provider };
            Repeater1RepeaterProvider = new Repeater1RepeaterProvider(Page);
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            // Any other provider, including the page's and the combo's, falls through to a
            // closings item.
            if (Provider == AUX_igrejaProvider || Provider == AUX_igreja1Provider) return new bririvik_bravotra_igrejaItem("bririvik_bravotra");
            return new bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_AM");
        }

        public override object GetItemValue(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            // For the year combo, both the value and the text come from anoReferencia: the raw
            // value here, the formatted value in GetItemText.
            return Provider == ComboBox1Provider ? Item["anoReferencia"].GetValue() : base.GetItemValue(Provider, Item);
        }

        public override string GetItemText(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            return Provider == ComboBox1Provider ? Item["anoReferencia"].GetFormattedValue() : base.GetItemText(Provider, Item);
        }
    }

    // Repeater1: the church's closings, each with its month's name (TB_MES_EXTENSO) following the located row.
    public class Repeater1RepeaterProvider : GeneralProvider
    {
        public GeneralDataProvider DataProvider, Repeater1_TB_MES_EXTENSOProvider;

        public Repeater1RepeaterProvider(IGeneralDataProvider Page) : base(Page)
        {
            // Repeater1 reads the same table as the page but through its own provider, so it keeps
            // its own current row.
            DataProvider = new GeneralDataProvider(this, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "PK_TB_MESES_FECHAMENTO_IGREJA", "Repeater1");
            Repeater1_TB_MES_EXTENSOProvider = new GeneralDataProvider(this, "TB_MES_EXTENSO", "bririvik_AM", "PK_TB_MES_EXTENSO", "Repeater1_TB_MES_EXTENSO");
            AuxiliarProviders = new[] { Repeater1_TB_MES_EXTENSOProvider };
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            // Reference comparison again: only the month provider gets a TB_MES_EXTENSO item.
            if (Provider == Repeater1_TB_MES_EXTENSOProvider) return new bririvik_AM_TB_MES_EXTENSOItem("bririvik_AM");
            return new bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_AM");
        }

        public override void SetParametersValues(GeneralDataProvider Provider)
        {
            // The Mes indexer is used on whatever provider is passed, so that provider must define
            // Mes; a closing row with mesReferencia 3 makes the month lookup run with Mes = 3.
            Provider.Parameters["Mes"].Parameter.SetValue(DataProvider.Item["mesReferencia"].GetValue());
        }
    }
}
