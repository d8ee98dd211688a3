/*
 * Four month processes. Each builds throwaway providers through Provider and reads the month and
 * year from ParamMes and ParamAno in AliasVariables, which must be set before the call. Each runs
 * its steps through RunInTransaction, and only the databases of the listed writer providers are in
 * the transaction. FindRecord decides between update and insert, leaving the found row, or a new
 * empty item, as the provider's current Item; the process then sets the item's values and writes
 * only those fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PROJETO.DataProviders
{
    // Opens the month: every used month disabled, the saved month added to (or enabled in) TB_MESES_USADOS.
    public class Processo_Abrir_Mes_VigenteProcessProvider : GeneralProvider
    {
        public Processo_Abrir_Mes_VigenteProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var Desabilitar_Meses = Provider("Desabilitar_Meses", "bririvik_bravotra", "TB_MESES_USADOS");
            var CadastrarMesAtual = Provider("CadastrarMesAtual", "bririvik_bravotra", "TB_MES_REFERENCIA");
            var AUX_TB_MESES_USADOS = Provider("AUX_TB_MESES_USADOS", "bririvik_bravotra", "TB_MESES_USADOS");
            // The month is read here, so a missing ParamMes or ParamAno throws
            // KeyNotFoundException before any write.
            CadastrarMesAtual.FiltroAtual = MonthFilter();
            RunInTransaction(() =>
            {
                ForEachRecord(Desabilitar_Meses, Item =>
                {
                    // Only Habilitado is marked changed, so the update writes that column alone
                    // and finds the row by the keys it was loaded with.
                    Item.SetFieldValue(Item["Habilitado"], false);
                    Desabilitar_Meses.UpdateItem(Item);
                });
                foreach (DataRow Row in CadastrarMesAtual.SelectAllItems().Rows)
                {
                    var Keys = new Dictionary<string, object> { { "mesReferencia", Row["mesReferencia"] }, { "anoReferencia", Row["anoReferencia"] } };
                    // When no used-month row matches, Item is a new empty item, and the insert
                    // below fills it.
                    bool Found = AUX_TB_MESES_USADOS.FindRecord(Keys);
                    var Item = AUX_TB_MESES_USADOS.Item;
                    foreach (var Key in Keys) Item.SetFieldValue(Item[Key.Key], Key.Value);
                    Item.SetFieldValue(Item["Habilitado"], true);
                    // Running the process again enables the existing row instead of adding
                    // another.
                    if (Found) AUX_TB_MESES_USADOS.UpdateItem(Item); else AUX_TB_MESES_USADOS.InsertItem(Item);
                }
            }, AUX_TB_MESES_USADOS);
        }
    }

    // Writes the previous month's final balance into the month as its "Saldo anterior" entry.
    public class Processo_Atualizar_Saldo_AnoProcessProvider : GeneralProvider
    {
        public Processo_Atualizar_Saldo_AnoProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var AtualizarSaldoAno = Provider("AtualizarSaldoAno", "bririvik_bravotra", "VV_ACUMULADO_MES_TOTAL");
            var AUX_TB_LANCAMENTO = Provider("AUX_TB_LANCAMENTO", "bririvik_bravotra", "TB_LANCAMENTO");
            long Mes = Param("ParamMes"), Ano = Param("ParamAno");
            RunInTransaction(() =>
            {
                // Mes 1 looks at month 12 of the year before; Mes 5 looks at month 4 of the same
                // year.
                var Previous = new Dictionary<string, object> { { "mesReferencia", Mes == 1 ? 12 : Mes - 1 }, { "anoReferencia", Mes == 1 ? Ano - 1 : Ano } };
                // No previous-month row gives 0, and a null total also converts to 0.
                double Saldo = AtualizarSaldoAno.FindRecord(Previous) ? Convert.ToDouble(AtualizarSaldoAno["total"].GetValue()) : 0;
                var Entry = new Dictionary<string, object> { { "mesReferencia", Mes }, { "anoReferencia", Ano }, { "tipo", "R" }, { "descricao", "Saldo anterior" } };
                // The entry is found by month, year, tipo R and description, so a rerun overwrites
                // the same entry's value.
                bool Found = AUX_TB_LANCAMENTO.FindRecord(Entry);
                var Item = AUX_TB_LANCAMENTO.Item;
                foreach (var Field in Entry) Item.SetFieldValue(Item[Field.Key], Field.Value);
                // First day of the month; a Mes outside 1 to 12 throws here and rolls the
                // transaction back.
                Item.SetFieldValue(Item["dataLancamento"], new DateTime((int)Ano, (int)Mes, 1));
                Item.SetFieldValue(Item["valor"], Saldo);
                if (Found) AUX_TB_LANCAMENTO.UpdateItem(Item); else AUX_TB_LANCAMENTO.InsertItem(Item);
            }, AUX_TB_LANCAMENTO);
        }
    }

    // Opens the month at the state office: each church's row of the month, where missing.
    public class Processo_Abri_Mes_BRIRIVIK_AMProcessProvider : GeneralProvider
    {
        public Processo_Abri_Mes_BRIRIVIK_AMProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var AbrirMesIDPBAM = Provider("AbrirMesIDPBAM", "bririvik_bravotra", "igreja");
            // Churches are read from bririvik_bravotra but rows are written to bririvik_AM, and
            // only the latter is in the transaction.
            var AUX_TB_MESES_FECHAMENTO_IGREJA = Provider("AUX_TB_MESES_FECHAMENTO_IGREJA", "bririvik_AM", "TB_MESES_FECHAMENTO_IGREJA");
            var AUX_TB_MES_EXTENSO = Provider("AUX_TB_MES_EXTENSO", "bririvik_AM", "TB_MES_EXTENSO");
            long Mes = Param("ParamMes"), Ano = Param("ParamAno");
            RunInTransaction(() =>
            {
                foreach (DataRow Row in AbrirMesIDPBAM.SelectAllItems().Rows)
                {
                    var Keys = new Dictionary<string, object> { { "codigoIgreja", Row["codigo"] }, { "mesReferencia", Mes }, { "anoReferencia", Ano } };
                    // Churches that already have the month are skipped, so a rerun inserts only
                    // the missing rows.
                    if (AUX_TB_MESES_FECHAMENTO_IGREJA.FindRecord(Keys)) continue;
                    // When no TB_MES_EXTENSO row matches, its item is empty and ExtensoMes is
                    // written as null.
                    AUX_TB_MES_EXTENSO.FindRecord(new Dictionary<string, object> { { "Mes", Mes } });
                    var Item = AUX_TB_MESES_FECHAMENTO_IGREJA.Item;
                    foreach (var Key in Keys) Item.SetFieldValue(Item[Key.Key], Key.Value);
                    Item.SetFieldValue(Item["Igreja"], Row["nome"]);
                    Item.SetFieldValue(Item["ExtensoMes"], AUX_TB_MES_EXTENSO["Extenso"].GetValue());
                    AUX_TB_MESES_FECHAMENTO_IGREJA.InsertItem(Item);
                }
            }, AUX_TB_MESES_FECHAMENTO_IGREJA);
        }
    }

    // Posts the month's ministerial contribution, 10% of its operational revenue, once.
    public class Processo_Lancar_Contruibuicao_MinisterialProcessProvider : GeneralProvider
    {
        public Processo_Lancar_Contruibuicao_MinisterialProcessProvider(IGeneralDataProvider Page) : base(Page) { }

        public void ExecutePreDefinedProcess()
        {
            var ContribuicaoMinisterial = Provider("ContribuicaoMinisterial", "bririvik_bravotra", "VV_SOMA_RECEITAOPERACIONAL");
            var AUX_TB_LANCAMENTO = Provider("AUX_TB_LANCAMENTO", "bririvik_bravotra", "TB_LANCAMENTO");
            long Mes = Param("ParamMes"), Ano = Param("ParamAno");
            RunInTransaction(() =>
            {
                var Month = new Dictionary<string, object> { { "mesReferencia", Mes }, { "anoReferencia", Ano } };
                // Nothing is written when the view has no row for the month or when Utility.PTab
                // returns true for this month, year and tipo 'CM' on the entry table.
                if (!ContribuicaoMinisterial.FindRecord(Month) || Utility.PTab(AUX_TB_LANCAMENTO, "mesReferencia", Mes.ToString(), "anoReferencia", Ano.ToString(), "tipo", "'CM'")) return;
                var Item = AUX_TB_LANCAMENTO.Item;
                foreach (var Field in Month) Item.SetFieldValue(Item[Field.Key], Field.Value);
                // The posting date is the server's clock at run time, not a day of the reference
                // month.
                Item.SetFieldValue(Item["dataLancamento"], DateTime.Now);
                Item.SetFieldValue(Item["descricao"], "Contribuição Ministerial");
                Item.SetFieldValue(Item["tipo"], "CM");
                // A somaReceita of 1234.56 gives 123.456, rounded to 123.46; a null sum gives 0.
                Item.SetFieldValue(Item["valor"], Math.Round(Convert.ToDouble(ContribuicaoMinisterial["somaReceita"].GetValue()) * 0.10, 2));
                AUX_TB_LANCAMENTO.InsertItem(Item);
            }, AUX_TB_LANCAMENTO);
        }
    }
}
