/*
 * Sets up MesvigentePage's data: a main provider on the local TB_MES_REFERENCIA, TB_MESES_USADOS
 * as its one auxiliary table, a separate grid provider on that same table, and a fixed list of
 * month items for CBMesReferencia.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.UI;

namespace PROJETO.DataProviders
{
    // MesvigentePage: the current month (TB_MES_REFERENCIA), the months used, the month combo's items.
    public class PrvMesvigentePageProvider : GeneralProvider
    {
        public GeneralDataProvider AUX_TB_MESES_USADOSProvider;
        public MesvigentePage_Grid1Provider MesvigentePage_Grid1Provider;
        /// <summary>
        /// Each value is the month number without padding, from index plus one: Janeiro gives "1",
        /// Março "3", Dezembro "12". The list suits GeneralProvider.FillCombo, which skips the
        /// first NumberOfItems entries and filters by the typed prefix.
        /// </summary>
        public List<RadComboBoxDataItem> CBMesReferenciaItems = new[] { "Janeiro", "Fevereiro", "Março", "Abril", "Maio", "Junho", "Julho",
            "Agosto", "Setembro", "Outubro", "Novembro", "Dezembro" }.Select((m, i) => new RadComboBoxDataItem { Text = m, Value = (i + 1).ToString() }).ToList();

        public PrvMesvigentePageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Page.DataProvider = new GeneralDataProvider(this, "TB_MES_REFERENCIA", "bririvik_bravotra", "PK_TB_MES_REFERENCIA", "MesvigentePage");
            AUX_TB_MESES_USADOSProvider = new GeneralDataProvider(this, "TB_MESES_USADOS", "bririvik_bravotra", "PK_TB_MESES_USADOS", "AUX_TB_MESES_USADOS");
            AuxiliarProviders = new[] { AUX_TB_MESES_USADOSProvider };
            // Grid1's provider receives the page itself, and its DataProvider is created with the
            // grid provider as owner, so Grid1 rows get that class's items and checks.
            MesvigentePage_Grid1Provider = new MesvigentePage_Grid1Provider(Page);
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            if (Provider == AUX_TB_MESES_USADOSProvider) return new bririvik_bravotra_TB_MESES_USADOSItem("bririvik_bravotra");
            // Every provider but the auxiliary one, which in practice means the page's main
            // provider, gets the TB_MES_REFERENCIA item.
            return new bririvik_bravotra_TB_MES_REFERENCIAItem("bririvik_bravotra");
        }

        public override void Validate(GeneralDataProviderItem Item)
        {
            CheckNotEmpty(Item, "mesReferencia", "mesReferencia não pode ser vazio!");
            CheckNotEmpty(Item, "anoReferencia", "anoReferencia não pode ser vazio!");
        }
    }

    // Grid1: the months used (TB_MESES_USADOS), the month under the alias Mes.
    public class MesvigentePage_Grid1Provider : GeneralGridProvider
    {
        public MesvigentePage_Grid1Provider(IGeneralDataProvider Page) : base(Page)
        {
            DataProvider = new GeneralDataProvider(this, "TB_MESES_USADOS", "bririvik_bravotra", "PK_TB_MESES_USADOS", "MesvigentePage_Grid1");
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            // Every grid item maps the alias Mes to the column mesReferencia, which is why
            // Validate below checks Mes.
            return new GeneralDataProviderItem("bririvik_bravotra", "TB_MESES_USADOS", "Mes=mesReferencia");
        }

        public override void Validate(GeneralDataProviderItem Item)
        {
            CheckNotEmpty(Item, "Mes", "mesReferencia não pode ser vazio!");
            CheckNotEmpty(Item, "anoReferencia", "anoReferencia não pode ser vazio!");
        }
    }
}
