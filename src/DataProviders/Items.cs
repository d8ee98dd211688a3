/*
 * Each class ties one table or view name to the generic item, whose constructor reads that table's
 * columns. The database is a constructor argument, so one class serves whichever database the
 * caller names. No aliases are passed, so every field is keyed by its column name.
 */
namespace PROJETO.DataProviders
{
    // One item class per table or view; its fields are the table's columns.
    public class bririvik_bravotra_igrejaItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_igrejaItem(string DataBaseName) : base(DataBaseName, "igreja") { }
    }

    public class bririvik_bravotra_TB_MES_REFERENCIAItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_TB_MES_REFERENCIAItem(string DataBaseName) : base(DataBaseName, "TB_MES_REFERENCIA") { }
    }

    public class bririvik_bravotra_TB_MESES_USADOSItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_TB_MESES_USADOSItem(string DataBaseName) : base(DataBaseName, "TB_MESES_USADOS") { }
    }

    public class bririvik_bravotra_TB_LANCAMENTOItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_TB_LANCAMENTOItem(string DataBaseName) : base(DataBaseName, "TB_LANCAMENTO") { }
    }

    public class bririvik_bravotra_VV_ACUMULADO_MES_TOTALItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_VV_ACUMULADO_MES_TOTALItem(string DataBaseName) : base(DataBaseName, "VV_ACUMULADO_MES_TOTAL") { }
    }

    public class bririvik_bravotra_VV_SOMA_RECEITAOPERACIONALItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_VV_SOMA_RECEITAOPERACIONALItem(string DataBaseName) : base(DataBaseName, "VV_SOMA_RECEITAOPERACIONAL") { }
    }

    public class bririvik_bravotra_TB_REL_FECHAMENTOItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_TB_REL_FECHAMENTOItem(string DataBaseName) : base(DataBaseName, "TB_REL_FECHAMENTO") { }
    }

    /// <summary>
    /// TB_MESES_FECHAMENTO_IGREJA also backs bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem; since the
    /// schema cache key is database plus table, the two share an entry only when built with the
    /// same database name.
    /// </summary>
    public class bririvik_bravotra_TB_MESES_FECHAMENTO_IGREJAItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_TB_MESES_FECHAMENTO_IGREJAItem(string DataBaseName) : base(DataBaseName, "TB_MESES_FECHAMENTO_IGREJA") { }
    }

    public class bririvik_bravotra_CONS_ENVIAR_IDPBSEDEItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_CONS_ENVIAR_IDPBSEDEItem(string DataBaseName) : base(DataBaseName, "CONS_ENVIAR_IDPBSEDE") { }
    }

    public class bririvik_bravotra_CONS_TOTAL_ENVIAR_IDPBSEDEItem : GeneralDataProviderItem
    {
        public bririvik_bravotra_CONS_TOTAL_ENVIAR_IDPBSEDEItem(string DataBaseName) : base(DataBaseName, "CONS_TOTAL_ENVIAR_IDPBSEDE") { }
    }

    public class bririvik_AM_TB_MES_EXTENSOItem : GeneralDataProviderItem
    {
        public bririvik_AM_TB_MES_EXTENSOItem(string DataBaseName) : base(DataBaseName, "TB_MES_EXTENSO") { }
    }

    public class bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem : GeneralDataProviderItem
    {
        public bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem(string DataBaseName) : base(DataBaseName, "TB_MESES_FECHAMENTO_IGREJA") { }
    }

    public class bririvik_AM_TB_REL_FECHAMENTOItem : GeneralDataProviderItem
    {
        public bririvik_AM_TB_REL_FECHAMENTOItem(string DataBaseName) : base(DataBaseName, "TB_REL_FECHAMENTO") { }
    }
}
