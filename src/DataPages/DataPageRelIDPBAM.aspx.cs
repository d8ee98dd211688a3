/*
 * Lists rows of TB_MESES_FECHAMENTO_IGREJA for one codigoIgreja in a repeater, and opens
 * attachment pages for a chosen row. Once the page has loaded, StartListControls filters the list
 * provider by the code taken from AUX_igreja1Provider and binds Repeater1. Each bound row stores
 * its key fields in a ViewState hashtable under that repeater item's UniqueID. On a later
 * postback, DataPage_Load pulls the clicked item's UniqueID out of the event target, and
 * DataListProviderSinc moves the list provider back to that row. The button handlers then read
 * month, year and attachment fields from the provider's current item. InitializeAlias copies
 * control text and item fields into PageProvider.AliasVariables for the base page's alias
 * handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using COMPONENTS.Data;
using PROJETO.DataProviders;


namespace PROJETO.DataPages
{
	/// <summary>
	/// Page class that the base GeneralDataPage drives through the overridden hooks below (provider
	/// creation, content definition, aliases, clearing, enabling).
	/// </summary>
	public class DataPageRelIDPBAM : GeneralDataPage, IRequiresSessionState
	{
		/// <summary>
		/// Created in CreateProvider; gives access to the main provider, the list provider behind
		/// Repeater1, the combo provider and the auxiliary providers used for the code filter.
		/// </summary>
		protected TB_MESES_FECHAMENTO_IGREJAPageProvider PageProvider;

		#region Web Form Designer generated code
		/// <summary>
		/// Guards StartListControls so the repeater is filtered, bound and given its ItemDataBound
		/// handler at most once per page instance.
		/// </summary>
		private bool AlreadyStartedListControls = false;
		protected global::Telerik.Web.UI.RadStyleSheetManager styleSheetManager;
		protected global::Telerik.Web.UI.RadCodeBlock HeaderCodeBlock;
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::Telerik.Web.UI.RadCodeBlock BodyCodeBlock;
		protected global::System.Web.UI.ScriptManager MainScriptManager;
		protected global::Telerik.Web.UI.RadWindowManager WindowSettings1;
		protected global::Telerik.Web.UI.RadLabel Label1;
		protected global::Telerik.Web.UI.RadTextBox TxtAno;
		protected global::Telerik.Web.UI.RadTextBox TxtCodigo;
		protected global::Telerik.Web.UI.RadLabel Label2;
		protected global::Telerik.Web.UI.RadButton Button4;
		protected global::Telerik.Web.UI.RadComboBox ComboBox1;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected global::System.Web.UI.WebControls.Repeater Repeater1;
		protected global::Telerik.Web.UI.RadLabel labError;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl LayoutContainer1;
		protected global::PROJETO.Header_Secretaria gvLayoutHeader;
		protected global::PROJETO.Sidebar_Financeiro gvLayoutSidebar;
		protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
		protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
		protected global::Telerik.Web.UI.RadCodeBlock EndCodeBlock;
		#endregion

		/// <summary>
		/// Gets or sets the page ID of the display mask (if multiple masks available). Left empty otherwise.
		/// </summary>
		public override string FormID
		{
			get { return "36407"; }
		}
		public override string TableName {get{return "TB_MESES_FECHAMENTO_IGREJA";}}
		public override string DatabaseName{get{return "bririvik_AM";}}
		public override string PageName {get{return "DataPageRelIDPBAM.aspx";}}
        public override string ProjectID {get{return "25BD3B22";}}
		public override string TableParameters {get{return "false";}}
		/// <summary>
		/// Because this is false, OnInit disables ComboBox1, and ClearFields disables it again
		/// whenever the page is in Normal state.
		/// </summary>
		public override bool PageInsert {get{ return false; }}
		/// <summary>
		/// Edit, insert and delete rights come from the base page's validation methods; viewing is
		/// always allowed.
		/// </summary>
		public override bool CanEdit { get { return UpdateValidation(); } }
		public override bool CanInsert { get { return InsertValidation(); } }
		public override bool CanDelete { get { return DeleteValidation(); } }
		public override bool CanView { get { return true; } }
		public override bool OpenInEditMode { get { return false; } }

		public override void CreateProvider()
		{
			PageProvider = new TB_MESES_FECHAMENTO_IGREJAPageProvider(this);
		}

		protected override void OnInit(EventArgs e)
		{
			AjaxPanel = MainAjaxPanel;
			if (IsPostBack)
			{
				// Only on postbacks is the client re-initialised after the AJAX response; the
				// validation script is registered on every request.
				AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
			ErrorLabel = labError;
			if (!PageInsert) DisableEnableContros(false);
			// DataPage_Load is attached here, before base.OnInit, so it runs in the Load phase and
			// can reposition the list provider before click handlers fire.
			Load += new EventHandler(DataPage_Load);
			base.OnInit(e);
		}
       
        #region Utility functions

        /// <summary>
        /// Combobox fill, refresh, insert values,
        /// don't touch this section unless you 
        /// don't in any possibility know 
        /// what are you doing
        /// </summary>
		#region ComboBox Utilities

		public string TxtAnoField = "";
		/// <summary>
		/// These fields, along with TxtAnoField above, are overwritten on every InitializeAlias
		/// call. Each one falls back to its initial value ("" , 0, false or null) when the item is
		/// null or the value cannot be parsed.
		/// </summary>
		public string TxtCodigoField = "";
		public long anoReferenciaField = 0;
		public string codigoIgrejaField = "";
		public string IgrejaField = "";
		public long mesReferenciaField = 0;
		public bool EntregueIgrejaField = false;
		public bool recebidoIDPBAMField = false;
		public string ExtensoMesField = "";
		public DateTime? dataEntregueField = null;
		public DateTime? dataRecebidoField = null;
		public string anexoRelatorioField = "";
		public string anexoOfxField = "";
		public double VALORARECEBERField = 0;
		public double VALORECEBIDOField = 0;
		public double TotalRecebidoField = 0;
		public double totalareceberField = 0;
		
		public void FillOrRefreshControls()
		{
		}

		public void FillOrRefreshControls(object Control, bool ForceRefresh)
		{
		}

		#endregion
		
		#region List Utilities
		private void StartListControls()
		{
			if (AlreadyStartedListControls) return;
			
			// Defining the Repeater1Index
			Repeater1Index = new Hashtable();
			// Prepare sql commands for the Repeater1's DataProvider
			PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
			// Newest year first; within a year, months run in ascending order.
			PageProvider.Repeater1RepeaterProvider.DataProvider.OrderBy = "[anoReferencia] Desc, [mesReferencia] Asc";

			// check permissions ALLOW_VIEW
			if (!Utility.CheckAllowView(this))
			{
				// An always-false predicate, so the list binds with no rows when the view
				// permission check fails.
				PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
			}
			else
			{
				//Filter for Code
				try
				{
					// Restricts the list to rows whose codigoIgreja equals the "codigo" of
					// AUX_igreja1Provider's current item, formatted as a character literal. Any
					// failure reading that value falls back to the empty "1 = 2" filter.
					PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = Dao.PoeColAspas("codigoIgreja") + " = " + Dao.ToSql(PageProvider.AUX_igreja1Provider.Item["codigo"].GetFormattedValue(), FieldType.Char, true);
				}
				catch
				{
					PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
				}
			}

			//Bind values
			Repeater1.DataSource = PageProvider.Repeater1RepeaterProvider.DataProvider.SelectAllItems();
			Repeater1.ItemDataBound+=new RepeaterItemEventHandler(Repeater1_ItemDataBound);
			// Binding raises Repeater1_ItemDataBound once per item, which fills Repeater1Index as
			// a side effect.
			Repeater1.DataBind();
			AlreadyStartedListControls = true;
		}
		
		#region Repeater1
		
		
		/// <summary>
		/// Getter/Setter of the Repeater1Index: store additional data for the
		/// list control. Can be used internally.
		/// </summary>
		public Hashtable Repeater1Index{
			get{
				if(ViewState["Repeater1Index"] != null){
					return (Hashtable)(ViewState["Repeater1Index"]);
				}
					return null;
			}
			set{ViewState["Repeater1Index"] = value;}
		}
		
		private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			// Retrieves the data item characteristics
			object dataItem = e.Item.DataItem;
			// Rows from a DataView arrive wrapped; unwrapping lets both DataRowView and DataRow
			// items reach the code below.
			if (dataItem is DataRowView) dataItem = ((DataRowView)dataItem).Row;
			DataRow data = dataItem as DataRow;
			if (data != null)
			{
				// Moves the list provider to this row first, so any provider item read while
				// formatting refers to the row being bound.
				DataListProviderSinc(data, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
				
				// The key string has the form "codigoIgreja=A§mesReferencia=3§anoReferencia=N".
				// DataListProviderSinc splits it again to find the record after a postback.
				Repeater1Index[e.Item.UniqueID] = 
				"codigoIgreja=" + data["codigoIgreja"].ToString() +"§"+ 
				"mesReferencia=" + data["mesReferencia"].ToString() +"§"+ 
				"anoReferencia=" + data["anoReferencia"].ToString();
			}

			// Format row only for data rows
			switch(e.Item.ItemType)
			{
				case ListItemType.Header:
					break;

				case ListItemType.Item:
				case ListItemType.AlternatingItem:
					

					//If the Item is based on data
		if(data != null)
		{
	var RadCheckBox1 = e.Item.FindControl("RadCheckBox1") as Telerik.Web.UI.RadCheckBox;
	
	// Sets the checkbox checked/unchecked
	RadCheckBox1.Checked = Convert.ToBoolean(data["EntregueIgreja"]);
	
	var Label10 = e.Item.FindControl("Label10") as Telerik.Web.UI.RadLabel;
	
	Label10.Text = new DateField("", data["dataEntregue"].ToString()).GetFormattedValue("dd/MM/yyyy");
	// Angle brackets are HTML-escaped so the formatted date cannot inject markup into the label.
	Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
	
	// Sets the checkbox checked/unchecked
	var RadCheckBox2 = e.Item.FindControl("RadCheckBox2") as Telerik.Web.UI.RadCheckBox;
	RadCheckBox2.Checked = Convert.ToBoolean(data["recebidoIDPBAM"]);
	
	var Label12 = e.Item.FindControl("Label12") as Telerik.Web.UI.RadLabel;
	
	Label12.Text = new DateField("", data["dataRecebido"].ToString()).GetFormattedValue("dd/MM/yyyy");
	Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
	
	var Label8 = e.Item.FindControl("Label8") as Telerik.Web.UI.RadLabel;
	try{
		// Shows "<Extenso>/<year>", where Extenso is read from the month provider's current item
		// and the year is parsed as an int. Any failure in either part leaves the label empty.
		Label8.Text = PageProvider.Repeater1RepeaterProvider.Repeater1_TB_MES_EXTENSOProvider.Item["Extenso"].GetFormattedValue() + "/" + int.Parse(data["anoReferencia"].ToString());
	}catch{
		Label8.Text = "";
	}
	// Each formula method throws when its condition does not hold. The empty catch then leaves the
	// markup's display style unchanged, so a style is set only when the condition is met.
	try{(e.Item.FindControl("Div2") as HtmlControl).Style["display"] = Invisivel_FormulaDiv2(data);}
	catch{};
	
	// Div4 is tried twice. Visivel_FormulaDiv4 applies only when both flags are true, and
	// Invisivel_FormulaDiv4 only when recebidoIDPBAM is false. At most one of them sets the style
	// for any row.
	try{(e.Item.FindControl("Div4") as HtmlControl).Style["display"] = Visivel_FormulaDiv4(data);}
	catch{};
	
	try{(e.Item.FindControl("Div4") as HtmlControl).Style["display"] = Invisivel_FormulaDiv4(data);}
	catch{};
	
	try{(e.Item.FindControl("Div3") as HtmlControl).Style["display"] = Invisivel_FormulaDiv3(data);}
	catch{};
	}
					
					break;
			}
		}
		
		
		#endregion //Repeater1

		#endregion //List Utilities

		#endregion //Utility functions

		#region Component Update / Load


		/// <summary>
		/// Updates all fields in instance with the data on controls.
		/// Used when the user clicks 'Save'
		/// </summary>
		public override void UpdateItemFromControl(GeneralDataProviderItem Item)
		{
			// The year is copied from the combo only outside Normal state and on postbacks; in
			// Normal state the item keeps its loaded value.
			if (PageState != FormStateEnum.Normal && IsPostBack)
			{
				Item.SetFieldValue(Item["anoReferencia"], ComboBox1.SelectedValue);
			}
			
			// Alias
			InitializeAlias(Item);
			
		}

		/// <summary>
		/// Updates the data item with contents of the controls. 
		/// Some fields are critical for the component to work properly
		/// so they are updated only here. 
		/// Used internally by page's logic.
		/// </summary>
		/// <returns></returns>
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
			
			// Outside Normal state the item is built from the combo. In Normal state it is
			// replaced by the main provider's record at PageNumber, so control values are ignored.
			if (PageState != FormStateEnum.Normal)
			{
				Item.SetFieldValue(Item["anoReferencia"], ComboBox1.SelectedValue);
			}
			else
			{
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
			}

			if (EnableValidation)
			{
				// Alias
				InitializeAlias(Item);

				if (PageState == FormStateEnum.Insert)
				{
					// Auxiliary tables are filled only on insert, after aliases are set and before
					// Validate runs.
					FillAuxiliarTables();
				}
				
				PageProvider.Validate(Item);
			}

			//Stores all validation errors
			if(Item != null)PageErrors.Add(Item.Errors);

			return Item;
		}
		
		/// <summary>
		/// When EntregueIgreja and recebidoIDPBAM are both true, this returns "none"
		/// (bool.Parse("false") selects the second branch). Otherwise it throws, and the caller
		/// swallows the exception. The casts assume both columns hold booleans.
		/// </summary>
		public string Invisivel_FormulaDiv2(DataRow row)
		{
			if((bool)row["EntregueIgreja"] && (bool)row["recebidoIDPBAM"])
		{
			return bool.Parse("false") ? "block" : "none";	
		}
		throw new Exception();
		}
		
		/// <summary>
		/// When both flags are true, this returns "table"; otherwise it throws.
		/// </summary>
		public string Visivel_FormulaDiv4(DataRow row)
		{
			if((bool)row["EntregueIgreja"] && (bool)row["recebidoIDPBAM"])
		{
			return bool.Parse("true") ? "table" : "none";	
		}
		throw new Exception();
		}
		
		/// <summary>
		/// When recebidoIDPBAM is false, this returns "none"; otherwise it throws.
		/// </summary>
		public string Invisivel_FormulaDiv4(DataRow row)
		{
			if(!(bool)row["recebidoIDPBAM"])
		{
			return bool.Parse("false") ? "table" : "none";	
		}
		throw new Exception();
		}
		
		/// <summary>
		/// Returns "none" when both flags are true or when EntregueIgreja is false. It throws only
		/// for EntregueIgreja true with recebidoIDPBAM false.
		/// </summary>
		public string Invisivel_FormulaDiv3(DataRow row)
		{
			if(((bool)row["EntregueIgreja"] && (bool)row["recebidoIDPBAM"]) ||
            (!(bool)row["EntregueIgreja"]))
		{
			return bool.Parse("false") ? "block" : "none";	
		}
		throw new Exception();
		}


		#endregion //Component Update / Load

		#region Component Actions - Buttons & Links

		/// <summary>
		/// Define masks
		/// </summary>
		public override void DefineMask()
		{
		}

		/// <summary>
		/// Define start scripts for any component
		/// </summary>
		public override void DefineStartScripts()
		{
			// Each of these three controls gets the base utility's Enter-key tab behaviour.
			Utility.SetControlTabOnEnter(TxtAno);
			Utility.SetControlTabOnEnter(TxtCodigo);
			Utility.SetControlTabOnEnter(ComboBox1);
		}

		/// <summary>
		/// Define controls' initial state (enabled/disabled)
		/// </summary>
		public override void DisableEnableContros(bool Action)
		{
			ComboBox1.Enabled = Action;
		}


		/// <summary>
		/// Clear the fields in the page.
		/// </summary>
		public override void ClearFields(bool ShouldClearFields)
		{
			// The combo is reset whatever ShouldClearFields says.
			ComboBox1.SelectedIndex = -1;
			ComboBox1.Text = "";
			if (ShouldClearFields)
			{
			}
			//Defining the state of controls always at the end of this method
			if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false);
			else DisableEnableContros(true);
		}

		/// <summary>
		/// Show initial values
		/// </summary>
		public override void ShowInitialValues()
		{
        	try
			{
			   // Reads from AUX_igrejaProvider, while ShowFormulas and the list filter use
			   // AUX_igreja1Provider. Any failure leaves TxtCodigo unchanged.
			   TxtCodigo.Text = PageProvider.AUX_igrejaProvider["codigo"].GetFormattedValue(); 
			}
			catch (Exception)
			{
			}
		}

		public override void PageEdit()
		{
			
			// The combo is enabled before the base edit logic runs.
			DisableEnableContros(true);
			base.PageEdit();
		}

		#endregion //Component Actions - Buttons & Links

		#region Component Define Content and Initialize Alias

		/// <summary>
		/// Shows the current formulas in the object, either in labels or displaying 
		/// them in special controls.
		/// Usually used after the LoadItemFromControl method 
		/// (the instance gets its values updated with the
		/// database, but the labels won't).
		/// </summary>
		public override void ShowFormulas()
        { 
			// Refresh all combos and auto complete textboxes
			FillOrRefreshControls();

			// Label text is HTML-escaped on every call to ShowFormulas.
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
			
			Label2.Text = Label2.Text.Replace("<", "&lt;");
			Label2.Text = Label2.Text.Replace(">", "&gt;");
			
			// TxtAno always shows the current year from EnvironmentVariable, not a value from the
			// record.
			try{TxtAno.Text = EnvironmentVariable.ActualYear.ToString();}
			catch{TxtAno.Text = "";}
			
			// Removes the text of double.NaN, so a NaN result shows as empty.
			TxtAno.Text = TxtAno.Text.Replace(double.NaN.ToString(), "");
			
			try
			{
			   // Unlike ShowInitialValues, a failure here clears TxtCodigo.
			   TxtCodigo.Text = PageProvider.AUX_igreja1Provider["codigo"].GetFormattedValue(); 
			}
			catch (Exception)
			{
				TxtCodigo.Text = "";
			}
			TxtCodigo.Text = TxtCodigo.Text.Replace(double.NaN.ToString(), "");
			
		}

		/// <summary>
		/// Defines the content of the page
		/// </summary>
		public override void DefinePageContent(GeneralDataProviderItem Item)
		{
	
			
			try
			{
				// The record's year is shown in the combo through SelectComboItem. Any failure
				// clears the combo's value and text.
				string FormatedValue = Item["anoReferencia"].GetFormattedValue();
				SelectComboItem(ComboBox1, PageProvider.ComboBox1Provider, FormatedValue);
				ComboBox1.Attributes.Add("AllowFilter", "False");
			}
			catch (Exception)
			{
				ComboBox1.SelectedValue = "";
                ComboBox1.Text = "";
			}
			ApplyMasks(TxtAno);
			ApplyMasks(TxtCodigo);
			InitializePageContent();
			base.DefinePageContent(Item);
		}
		
		
		/// <summary>
		/// Looks up and selects Value only when the combo has no items loaded and Value is
		/// non-empty. In every other case, or when no matching item is found, it clears the combo's
		/// text and value.
		/// </summary>
		private void SelectComboItem(RadComboBox Combo, GeneralDataProvider Provider, string Value)
		{
			if (Combo.Items.Count == 0 && !string.IsNullOrEmpty(Value))
			{
				var item = PageProvider.GetComboItem(Provider, Value);
				if (item != null)
				{
					Combo.Text = PageProvider.GetItemText(Provider, item);
					Combo.SelectedValue = PageProvider.GetItemValue(Provider, item).ToString();

                    Combo.Attributes.Add("AllowFilter", "False");
					return;
				}
			}

			Combo.Text = null;
			Combo.SelectedValue = null;
		}

   		private void InitializePageContent()
		{
		}
		/// <summary>
		/// Initializes all internal aliases used by 
		/// components that use the 'formula escape',
		/// curly bracket syntax.
		/// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
			// A new dictionary is built on every call, so the Add calls below cannot hit duplicate
			// keys left over from earlier calls.
			PageProvider.AliasVariables = new Dictionary<string, object>();
			PageProvider.AliasVariables.Clear();

			try
			{
				TxtAnoField = TxtAno.Text;
			}
			catch
			{
				TxtAnoField = "";
			}

			try
			{
				TxtCodigoField = TxtCodigo.Text;
			}
			catch
			{
				TxtCodigoField = "";
			}

			try
			{
				if (Item != null)
				{
					// Parses the year with long.Parse. A null item or a non-numeric formatted
					// value gives 0.
					anoReferenciaField = long.Parse(Item["anoReferencia"].GetFormattedValue());
				}
				else
				{
					anoReferenciaField = 0;
				}
			}
			catch
			{
				anoReferenciaField = 0;
			}

			try
			{
				if (Item != null)
				{
					codigoIgrejaField = Item["codigoIgreja"].GetFormattedValue();
				}
				else
				{
					codigoIgrejaField = "";
				}
			}
			catch
			{
				codigoIgrejaField = "";
			}

			try
			{
				if (Item != null)
				{
					IgrejaField = Item["Igreja"].GetFormattedValue();
				}
				else
				{
					IgrejaField = "";
				}
			}
			catch
			{
				IgrejaField = "";
			}

			try
			{
				if (Item != null)
				{
					mesReferenciaField = long.Parse(Item["mesReferencia"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					mesReferenciaField = 0;
				}
			}
			catch
			{
				mesReferenciaField = 0;
			}

			try
			{
				if (Item != null)
				{
					EntregueIgrejaField = Utility.StringConverterToBool(Item["EntregueIgreja"].GetFormattedValue());
				}
				else
				{
					EntregueIgrejaField = false;
				}
			}
			catch
			{
				EntregueIgrejaField = false;
			}

			try
			{
				if (Item != null)
				{
					recebidoIDPBAMField = Utility.StringConverterToBool(Item["recebidoIDPBAM"].GetFormattedValue());
				}
				else
				{
					recebidoIDPBAMField = false;
				}
			}
			catch
			{
				recebidoIDPBAMField = false;
			}

			try
			{
				if (Item != null)
				{
					ExtensoMesField = Item["ExtensoMes"].GetFormattedValue();
				}
				else
				{
					ExtensoMesField = "";
				}
			}
			catch
			{
				ExtensoMesField = "";
			}

			try
			{
				if (Item != null)
				{
					// Dates are parsed with the current culture. An empty or unparseable value
					// gives null rather than a default date.
					dataEntregueField = DateTime.Parse(Item["dataEntregue"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					dataEntregueField = null;
				}
			}
			catch
			{
				dataEntregueField = null;
			}

			try
			{
				if (Item != null)
				{
					dataRecebidoField = DateTime.Parse(Item["dataRecebido"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					dataRecebidoField = null;
				}
			}
			catch
			{
				dataRecebidoField = null;
			}

			try
			{
				if (Item != null)
				{
					anexoRelatorioField = Item["anexoRelatorio"].GetFormattedValue();
				}
				else
				{
					anexoRelatorioField = "";
				}
			}
			catch
			{
				anexoRelatorioField = "";
			}

			try
			{
				if (Item != null)
				{
					anexoOfxField = Item["anexoOfx"].GetFormattedValue();
				}
				else
				{
					anexoOfxField = "";
				}
			}
			catch
			{
				anexoOfxField = "";
			}

			try
			{
				if (Item != null)
				{
					// Currency-like values are parsed as double with the current culture. A
					// formatted value that includes symbols this culture cannot parse yields 0.
					VALORARECEBERField = double.Parse(Item["VALORARECEBER"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					VALORARECEBERField = 0;
				}
			}
			catch
			{
				VALORARECEBERField = 0;
			}

			try
			{
				if (Item != null)
				{
					VALORECEBIDOField = double.Parse(Item["VALORECEBIDO"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					VALORECEBIDOField = 0;
				}
			}
			catch
			{
				VALORECEBIDOField = 0;
			}

			try
			{
				if (Item != null)
				{
					TotalRecebidoField = double.Parse(Item["TotalRecebido"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					TotalRecebidoField = 0;
				}
			}
			catch
			{
				TotalRecebidoField = 0;
			}

			try
			{
				if (Item != null)
				{
					totalareceberField = double.Parse(Item["totalareceber"].GetFormattedValue(), CultureInfo.CurrentCulture);
				}
				else
				{
					totalareceberField = 0;
				}
			}
			catch
			{
				totalareceberField = 0;
			}

			// Registers 18 entries: the 17 field values plus the page itself under "BasePage".
			PageProvider.AliasVariables.Add("TxtAnoField", TxtAnoField);
			PageProvider.AliasVariables.Add("TxtCodigoField", TxtCodigoField);
			PageProvider.AliasVariables.Add("anoReferenciaField", anoReferenciaField);
			PageProvider.AliasVariables.Add("codigoIgrejaField", codigoIgrejaField);
			PageProvider.AliasVariables.Add("IgrejaField", IgrejaField);
			PageProvider.AliasVariables.Add("mesReferenciaField", mesReferenciaField);
			PageProvider.AliasVariables.Add("EntregueIgrejaField", EntregueIgrejaField);
			PageProvider.AliasVariables.Add("recebidoIDPBAMField", recebidoIDPBAMField);
			PageProvider.AliasVariables.Add("ExtensoMesField", ExtensoMesField);
			PageProvider.AliasVariables.Add("dataEntregueField", dataEntregueField);
			PageProvider.AliasVariables.Add("dataRecebidoField", dataRecebidoField);
			PageProvider.AliasVariables.Add("anexoRelatorioField", anexoRelatorioField);
			PageProvider.AliasVariables.Add("anexoOfxField", anexoOfxField);
			PageProvider.AliasVariables.Add("VALORARECEBERField", VALORARECEBERField);
			PageProvider.AliasVariables.Add("VALORECEBIDOField", VALORECEBIDOField);
			PageProvider.AliasVariables.Add("TotalRecebidoField", TotalRecebidoField);
			PageProvider.AliasVariables.Add("totalareceberField", totalareceberField);
			PageProvider.AliasVariables.Add("BasePage", this);
		}
		#endregion //Component Define Content and Initialize Alias

		#region Form and Component Level Events
		
		// On Server Load Completed
		#pragma warning disable 0169
		protected void ___Form1_LoadCompleted()
		{
			// Runs after StartListControls and the base load-complete logic; any exception is
			// added to PageErrors and shown.
			try
			{
			}
			catch(Exception E)
			{
				PageErrors.Add("Error", E.Message);
				ShowErrors();
			}
		}
		#pragma warning restore 0169

		// Button On Click
		protected void ___Button4_OnClick(object sender, EventArgs e)
		{
			try
			{
			}
			catch(Exception E_Button4)
			{
				PageErrors.Add("Error", E_Button4.Message);
				ShowErrors();
			}
		}

		// Button On Click
		protected void ___Button1_OnClick(object sender, EventArgs e)
		{
			string Link;
			try
			{
			// Fills the placeholders from the list provider's current item, which DataPage_Load
			// has positioned on the clicked row. Month and year go through Convert.ToInt32, and
			// attachment paths are URI-escaped.
			Link = ResolveUrl("~/Finaneiro/AnexarFechamentoPage.aspx?ParamMes={ParamMes}&ParamAno={ParamAno}&ParamLinkRel={ParamLinkRel}&ParamLinkPlan={ParamLinkPlan}");
			Link = Link.Replace("{ParamMes}", Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["mesReferencia"].GetValue()).ToString());
			Link = Link.Replace("{ParamAno}", Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["anoReferencia"].GetValue()).ToString());
			Link = Link.Replace("{ParamLinkRel}", Uri.EscapeDataString(Convert.ToString(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["anexoRelatorio"].GetValue())));
			Link = Link.Replace("{ParamLinkPlan}", Uri.EscapeDataString(Convert.ToString(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["anexoOfx"].GetValue())));
			// Opens the target as a modal through the AJAX response script; a failure to add the
			// script is ignored.
			try{AjaxPanel.ResponseScripts.Add("Navigate('" + Link + "', true, null, { Modal: true, Center: false });");}
			catch{}
			;
			}
			catch(Exception E_Button1)
			{
				PageErrors.Add("Error", E_Button1.Message);
				ShowErrors();
			}
		}

		// Button On Click
		protected void ___Button2_OnClick(object sender, EventArgs e)
		{
			string Link;
			try
			{
			// ParamLink is sent empty; the code, month and year come from the list provider's
			// current row.
			Link = ResolveUrl("~/Finaneiro/VisualizarArquivosPage.aspx?ParamLink={ParamLink}&ParamCodigoIGreja={ParamCodigoIGreja}&ParamMes={ParamMes}&ParamAno={ParamAno}");
			Link = Link.Replace("{ParamLink}", "");
			Link = Link.Replace("{ParamCodigoIGreja}", Uri.EscapeDataString(Convert.ToString(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["codigoIgreja"].GetValue())));
			Link = Link.Replace("{ParamMes}", Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["mesReferencia"].GetValue()).ToString());
			Link = Link.Replace("{ParamAno}", Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["anoReferencia"].GetValue()).ToString());
			// On a first request the popup script is registered as a startup script; on postbacks
			// it is sent through the AJAX panel instead.
			try{if(!IsPostBack){ClientScript.RegisterStartupScript(this.GetType(), "OnClick_Nova janela do Browser", "<script>NavigatePopup('" + Link + "');</script>");}else{AjaxPanel.ResponseScripts.Add("NavigatePopup('" + Link + "');");}}
			catch{}
			;
			}
			catch(Exception E_Button2)
			{
				PageErrors.Add("Error", E_Button2.Message);
				ShowErrors();
			}
		}

		protected override void OnLoadComplete(EventArgs e)
		{
			// The repeater is bound before base.OnLoadComplete and before ___Form1_LoadCompleted,
			// so both see a populated list and Repeater1Index.
			StartListControls();
			base.OnLoadComplete(e);
			___Form1_LoadCompleted();
		}
		
		// Server side list repeater syncronization
		public void DataListProviderSinc(object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
		{
						// During binding, a DataRow positions the provider directly. On postback,
						// LineIndex is an item UniqueID that is looked up in Repeaterindex.
						if (LineIndex is DataRow)
				{
					Provider.LocateRecordByRow((DataRow)LineIndex);
				}
				else
				{
					//recupera do hashtable(LineIndex) o conteúdo para localizar registro
					if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
					{
					      Dictionary<string, object> Condicao = new Dictionary<string, object>();
					      // For example, "codigoIgreja=A§mesReferencia=3§anoReferencia=7" splits
					      // into three pairs. Each pair is cut at its first '=', so a value that
					      // contains '=' stays whole.
					      string[] ListaCampos_Indice = Repeaterindex[LineIndex].ToString().Split('§');
					      foreach (string Campo_Valor in ListaCampos_Indice)
					      {
					         Condicao.Add(Campo_Valor.Substring(0, Campo_Valor.IndexOf("=")), Campo_Valor.Substring(Campo_Valor.IndexOf("=") + 1));
					      }
					      // Locates the record by the three key fields, using the string values
					      // taken from the index.
					      Provider.FindRecord(Condicao);
					}
				}
		}
		
		private void DataPage_Load(object sender, EventArgs e)
		{
		if(IsPostBack)
		{
		// Targets such as "MainAjaxPanel$Repeater1$ctl03$Button1" identify the control directly.
		// With no '$', the control name is taken from __EVENTARGUMENT, after "|TargetControl:" (15
		// characters) and up to the next '|' or the end.
		string Evento = Request["__EVENTTARGET"];
		int UltDolar = Evento.LastIndexOf("$");
		int PosDolar;
		if(UltDolar == -1)
		{
			Evento = Request["__EVENTARGUMENT"];
			PosDolar = Evento.LastIndexOf("|TargetControl:");
			if (PosDolar > -1)
			{
				UltDolar = Evento.IndexOf("|", PosDolar + 1) > -1 ? Evento.IndexOf("|", PosDolar + 1) - PosDolar - 15 : Evento.Length - 15 - PosDolar;
				Evento = Evento.Substring(PosDolar + 15, UltDolar);
			}
		}
		//Indica que vai efetuar o pageshow, nos listcontrols
		bool ListDataSyncOnPost = true;
		int IndPos;
		UltDolar = Evento.LastIndexOf("$");
			// Prefixing "$" lets a target that starts with "Repeater1$" match too. The index found
			// equals the position of "Repeater1" in Evento; for the example above that is 14.
			IndPos = ("$" + Evento).IndexOf("$Repeater1$");
			if (IndPos != -1)
			{
				if(ListDataSyncOnPost)
				{
					// The current page is shown before the list row is located, and the flag keeps
					// this to one call per request.
					PageShow(FormPositioningEnum.Current);
					ListDataSyncOnPost = false;
				}
				// Drops the last segment, for example giving "MainAjaxPanel$Repeater1$ctl03".
				string ItemUniqueID = Evento.Substring(0, UltDolar);
				
				// Trims trailing segments until only one '$' follows "Repeater1". A button nested
				// as "...$Repeater1$ctl03$Div2$Button1" therefore reduces to the item ID
				// "...$Repeater1$ctl03", matching a key stored in Repeater1Index.
				while(ItemUniqueID.Substring(IndPos).Count(c => c.Equals('$')) > 1)
				{
					ItemUniqueID = ItemUniqueID.Substring(0, ItemUniqueID.LastIndexOf("$"));
				}
				
				
				DataListProviderSinc(ItemUniqueID, 
				                     Repeater1Index,
				                     PageProvider.Repeater1RepeaterProvider.DataProvider);
			}
		}
		}
		
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			// Server commands are all passed to the base page's local command handling.
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}


		protected  void ___ComboBox1_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			// Reads the auto-complete parameter
			var entry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
			var Filtro = false;
			if (entry .Value != null)
				Filtro = Convert.ToBoolean(entry.Value);
			//Returns if there are records in the last page.
			e.EndOfItems = PageProvider.FillCombo(PageProvider.ComboBox1Provider, sender as RadComboBox, e.NumberOfItems, e.Text, Filtro);
		}
		
		#endregion //Form and Component Level Events
		/// <summary>
		/// Typed access to the request's profile and application instance, via direct casts.
		/// </summary>
		protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }
		
		
		
	}
}
