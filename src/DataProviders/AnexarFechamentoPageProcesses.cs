/*
 * Month-closing processes over a church's report in the local database (bririvik_bravotra) and the
 * state one (bririvik_AM). Each builds its providers with GeneralProvider.Provider, narrows them
 * by MonthFilter, which reads ParamMes and ParamAno from AliasVariables, and runs its writes
 * through RunInTransaction. The local copies fill TB_REL_FECHAMENTO and TB_MESES_FECHAMENTO_IGREJA
 * from two views. Processo_Enviar_Rel_BRIRIVIK reads those local rows back, so it sends only what
 * they have written for the month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
    // Empties the local closing report (TB_REL_FECHAMENTO).
    public class Processo_Excluir_Rel_Fech_LocalProcessProvider : GeneralProvider
    {
        public Processo_Excluir_Rel_Fech_LocalProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var ExcluirRelFechLocal = Provider("ExcluirRelFechLocal", "bririvik_bravotra", "TB_REL_FECHAMENTO");
            // Unlike the other deletes here, no FiltroAtual is set, so every row the provider
            // selects without a month filter is removed; ForEachRecord makes each row current
            // before DeleteItem runs on it.
            RunInTransaction(() => ForEachRecord(ExcluirRelFechLocal, ExcluirRelFechLocal.DeleteItem), ExcluirRelFechLocal);
        }
    }

    // The local processes that copy the month's rows of a view into a local table, with the church's code.
    public abstract class CopiarMesLocalProcessProvider : GeneralProvider
    {
        protected CopiarMesLocalProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        protected void CopyMonth(GeneralDataProvider Source, GeneralDataProvider Target)
        {
            var AUX_igreja = Provider("AUX_igreja", "bririvik_bravotra", "igreja");
            // Set before the transaction so that SelectAllItems below reads only the called month;
            // ParamMes "03" becomes [mesReferencia] = 3, since Param converts it to a long first.
            Source.FiltroAtual = MonthFilter();
            RunInTransaction(() =>
            {
                // The church code comes from whichever igreja row SelectItem positions first, and
                // that one code is stamped on every copied row.
                AUX_igreja.SelectItem(0, FormPositioningEnum.First);
                foreach (DataRow Row in Source.SelectAllItems().Rows)
                {
                    var Item = Target.GetDataProviderItem();
                    // Each source column is written to the target field of the same name, so the
                    // target item needs a field for every column the view returns.
                    foreach (DataColumn Column in Row.Table.Columns) Item.SetFieldValue(Item[Column.ColumnName], Row[Column]);
                    // Written after the column copy, so it replaces any codigoIgreja value that
                    // the view itself returned.
                    Item.SetFieldValue(Item["codigoIgreja"], AUX_igreja["codigo"].GetValue());
                    Target.InsertItem(Item);
                }
            }, Target);
        }
    }

    // Copies the month's entries (CONS_ENVIAR_IDPBSEDE) into the local closing report with the church's code.
    public class Processo_Local_Rel_FechamentoProcessProvider : CopiarMesLocalProcessProvider
    {
        public Processo_Local_Rel_FechamentoProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            // The target is named LancamentoIgrejaNCont, the same name and table that
            // Processo_Enviar_Rel_BRIRIVIK uses to read these rows back.
            CopyMonth(Provider("LancarRelFechamentoLocal", "bririvik_bravotra", "CONS_ENVIAR_IDPBSEDE"),
                Provider("LancamentoIgrejaNCont", "bririvik_bravotra", "TB_REL_FECHAMENTO"));
        }
    }

    // Deletes the month from the local closing totals (TB_MESES_FECHAMENTO_IGREJA).
    public class Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcessProvider : GeneralProvider
    {
        public Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var ExcluirMesesFechLocal = Provider("ExcluirMesesFechLocal", "bririvik_bravotra", "TB_MESES_FECHAMENTO_IGREJA");
            ExcluirMesesFechLocal.FiltroAtual = MonthFilter();
            RunInTransaction(() => ForEachRecord(ExcluirMesesFechLocal, ExcluirMesesFechLocal.DeleteItem), ExcluirMesesFechLocal);
        }
    }

    // Writes the month's total to send (CONS_TOTAL_ENVIAR_IDPBSEDE) into the local closing totals.
    public class Processo_Lancar_Valores_MesFech_LocalProcessProvider : CopiarMesLocalProcessProvider
    {
        public Processo_Lancar_Valores_MesFech_LocalProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            CopyMonth(Provider("ProcessoAtualizarrelLocal", "bririvik_bravotra", "CONS_TOTAL_ENVIAR_IDPBSEDE"),
                Provider("AUX_TB_MESES_FECHAMENTO_IGREJA", "bririvik_bravotra", "TB_MESES_FECHAMENTO_IGREJA"));
        }
    }

    // Deletes the church's month from the state's closing reports (TB_REL_FECHAMENTO).
    public class Processo_Excluir_Rel_Fechamento_EstadualProcessProvider : GeneralProvider
    {
        public Processo_Excluir_Rel_Fechamento_EstadualProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var AUX_TB_REL_FECHAMENTO1 = Provider("AUX_TB_REL_FECHAMENTO1", "bririvik_AM", "TB_REL_FECHAMENTO");
            // The church code from ParamCodIgreja goes through Dao.ToSql as a string literal,
            // while month and year join as numbers from MonthFilter; this matches the rows
            // Processo_Enviar_Rel_BRIRIVIK inserts for that church and month.
            AUX_TB_REL_FECHAMENTO1.FiltroAtual = "[codigoIgreja] = " + AUX_TB_REL_FECHAMENTO1.Dao.ToSql(Convert.ToString(AliasVariables["ParamCodIgreja"]), FieldType.String)
                + " AND " + MonthFilter();
            RunInTransaction(() => ForEachRecord(AUX_TB_REL_FECHAMENTO1, AUX_TB_REL_FECHAMENTO1.DeleteItem), AUX_TB_REL_FECHAMENTO1);
        }
    }

    // Sends the local report of the month to the state office and marks the church's month delivered there.
    public class Processo_Enviar_Rel_BRIRIVIKProcessProvider : GeneralProvider
    {
        public Processo_Enviar_Rel_BRIRIVIKProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var LancamentoIgrejaNCont = Provider("LancamentoIgrejaNCont", "bririvik_bravotra", "TB_REL_FECHAMENTO");
            var AUX_TB_REL_FECHAMENTO = Provider("AUX_TB_REL_FECHAMENTO", "bririvik_AM", "TB_REL_FECHAMENTO");
            var AUX_TB_MESES_FECHAMENTO_IGREJA = Provider("AUX_TB_MESES_FECHAMENTO_IGREJA", "bririvik_bravotra", "TB_MESES_FECHAMENTO_IGREJA");
            var AUX_TB_MESES_FECHAMENTO_IGREJA1 = Provider("AUX_TB_MESES_FECHAMENTO_IGREJA1", "bririvik_AM", "TB_MESES_FECHAMENTO_IGREJA");
            // The church code here comes from ParamCodIgreja, not from the igreja table that
            // CopyMonth reads; the indexer throws if any of these keys is missing from
            // AliasVariables.
            string CodIgreja = Convert.ToString(AliasVariables["ParamCodIgreja"]);
            long Mes = Param("ParamMes"), Ano = Param("ParamAno");
            LancamentoIgrejaNCont.FiltroAtual = MonthFilter();
            RunInTransaction(() =>
            {
                foreach (DataRow Row in LancamentoIgrejaNCont.SelectAllItems().Rows)
                {
                    var Item = AUX_TB_REL_FECHAMENTO.GetDataProviderItem();
                    // Only these four columns are copied; church, month, year and month name are
                    // set from the parameters rather than taken from the local row.
                    foreach (var Column in new[] { "dataLancamento", "descricao", "tipo", "valor" }) Item.SetFieldValue(Item[Column], Row[Column]);
                    Item.SetFieldValue(Item["codigoIgreja"], CodIgreja);
                    Item.SetFieldValue(Item["mesReferencia"], Mes);
                    Item.SetFieldValue(Item["anoReferencia"], Ano);
                    Item.SetFieldValue(Item["ExtensoMes"], Convert.ToString(AliasVariables["ParamMesExtenso"]));
                    AUX_TB_REL_FECHAMENTO.InsertItem(Item);
                }
                var Keys = new Dictionary<string, object> { { "codigoIgreja", CodIgreja }, { "mesReferencia", Mes }, { "anoReferencia", Ano } };
                // Positions the local totals row for the same keys so that its VALORARECEBER can
                // be copied below.
                AUX_TB_MESES_FECHAMENTO_IGREJA.FindRecord(Keys);
                // When the state office has no row for this church and month, the lambda returns
                // normally, so RunInTransaction still commits the report rows inserted above, and
                // no month is marked delivered.
                if (!AUX_TB_MESES_FECHAMENTO_IGREJA1.FindRecord(Keys)) return;
                var Month = AUX_TB_MESES_FECHAMENTO_IGREJA1.Item;
                Month.SetFieldValue(Month["EntregueIgreja"], true);
                Month.SetFieldValue(Month["dataEntregue"], DateTime.Now);
                Month.SetFieldValue(Month["VALORARECEBER"], AUX_TB_MESES_FECHAMENTO_IGREJA["VALORARECEBER"].GetValue());
                AUX_TB_MESES_FECHAMENTO_IGREJA1.UpdateItem(Month);
            }, AUX_TB_REL_FECHAMENTO, AUX_TB_MESES_FECHAMENTO_IGREJA1);
        }

        /// <summary>
        /// The base GeneralProvider returns null here; this override gives every provider of this
        /// process a plain item built from that provider's database and table names.
        /// </summary>
        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            return new GeneralDataProviderItem(Provider.DataBaseName, Provider.TableName);
        }
    }
}
