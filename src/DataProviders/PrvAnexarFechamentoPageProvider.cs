/*
 * Sets up AnexarFechamentoPage's data: a main provider on the state database's
 * TB_MESES_FECHAMENTO_IGREJA and three auxiliaries, which FillAuxiliarTables re-parameterizes
 * through the page and positions on their first row, in array order.
 */
namespace PROJETO.DataProviders
{
    // AnexarFechamentoPage: the church's closing row at the state office, the local church, the month's name.
    public class PrvAnexarFechamentoPageProvider : GeneralProvider
    {
        public GeneralDataProvider AUX_igrejaProvider, AUX_TB_MES_EXTENSOProvider, AUX_TB_MESES_FECHAMENTO_IGREJA1Provider;

        public PrvAnexarFechamentoPageProvider(IGeneralDataProvider Page) : base(Page)
        {
            Page.DataProvider = new GeneralDataProvider(this, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "PK_TB_MESES_FECHAMENTO_IGREJA", "AnexarFechamentoPage");
            // Only the church table comes from the local database; the other providers read
            // bririvik_AM.
            AUX_igrejaProvider = new GeneralDataProvider(this, "igreja", "bririvik_bravotra", "PK_igreja", "AUX_igreja");
            AUX_TB_MES_EXTENSOProvider = new GeneralDataProvider(this, "TB_MES_EXTENSO", "bririvik_AM", "PK_TB_MES_EXTENSO", "AUX_TB_MES_EXTENSO");
            AUX_TB_MESES_FECHAMENTO_IGREJA1Provider = new GeneralDataProvider(this, "TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "PK_TB_MESES_FECHAMENTO_IGREJA", "AUX_TB_MESES_FECHAMENTO_IGREJA1");
            AuxiliarProviders = new[] { AUX_igrejaProvider, AUX_TB_MES_EXTENSOProvider, AUX_TB_MESES_FECHAMENTO_IGREJA1Provider };
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            if (Provider == AUX_igrejaProvider) return new bririvik_bravotra_igrejaItem("bririvik_bravotra");
            if (Provider == AUX_TB_MES_EXTENSOProvider) return new bririvik_AM_TB_MES_EXTENSOItem("bririvik_AM");
            // Any provider not matched above gets the TB_MESES_FECHAMENTO_IGREJA item, including
            // the page's main provider and AUX_TB_MESES_FECHAMENTO_IGREJA1, since both read that
            // table.
            return new bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_AM");
        }
    }
}
