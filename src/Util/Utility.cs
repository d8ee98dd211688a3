/*
 * Shared helpers for the pages. GetDAO caches one DataAccessObject per database name in
 * HttpContext.Items, so callers within one request share it and each new request builds its own.
 * PTab counts matching rows through a provider's Dao, and the rest convert values, set control
 * attributes, find combo items and read the current year.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using PROJETO.DataPages;
using PROJETO.DataProviders;
using Telerik.Web.UI;

namespace PROJETO
{
    public static class Utility
    {
        public static string StartPageName = "~/Default.aspx";

        // One data access object per database and request; files in DATA_DIR, else App_Data.
        public static DataAccessObject GetDAO(string DatabaseName)
        {
            // The key includes the database name, so two databases in one request get two objects.
            var Dao = HttpContext.Current.Items["DAO_" + DatabaseName] as DataAccessObject;
            if (Dao == null)
            {
                // DATA_DIR is used as given and "/" is appended below.
                string Folder = Environment.GetEnvironmentVariable("DATA_DIR") ?? HttpContext.Current.Server.MapPath("~/App_Data");
                // A connection name missing from configuration gives null here, and reading
                // ConnectionString on it throws.
                string Connection = ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString;
                // With DATA_DIR=/data, "Data Source=|DataDirectory|x.db" becomes "Data
                // Source=/data/x.db".
                HttpContext.Current.Items["DAO_" + DatabaseName] = Dao = new DataAccessObject(Connection.Replace("|DataDirectory|", Folder + "/"));
            }
            return Dao;
        }

        // Enter moves on instead of submitting the form.
        public static void SetControlTabOnEnter(WebControl Control)
        {
            Control.Attributes["onkeydown"] = "if (event.keyCode == 13) { event.preventDefault(); }";
        }

        public static RadComboBoxDataItem FindComboBoxItem(List<RadComboBoxDataItem> Items, string Value)
        {
            // Exact, case-sensitive match on Value; null when no item matches.
            return Items.FirstOrDefault(i => i.Value == Value);
        }

        // Whether a row with these column values (SQL literals) exists: PTab(provider, column, value[, column, value...]).
        public static bool PTab(GeneralDataProvider Provider, params string[] ColumnsAndValues)
        {
            // Arguments are read in pairs, and an odd trailing argument is dropped by the integer
            // division. PTab(p, "mes", "3", "ano", "10") yields quoted mes = 3 AND quoted ano =
            // 10. Values go into the SQL verbatim, so text must arrive already quoted.
            var Conditions = Enumerable.Range(0, ColumnsAndValues.Length / 2).Select(i => Provider.Dao.PoeColAspas(ColumnsAndValues[2 * i]) + " = " + ColumnsAndValues[2 * i + 1]);
            string Sql = "SELECT COUNT(*) FROM " + Provider.Dao.PoeColAspas(Provider.TableName) + " WHERE " + string.Join(" AND ", Conditions);
            // Convert.ToInt64 accepts whatever numeric type the driver returns for COUNT(*).
            return Convert.ToInt64(Provider.Dao.Query(Sql).Rows[0][0]) > 0;
        }

        public static bool CheckAllowView(GeneralDataPage Page) { return Page.CanView; }

        public static bool StringConverterToBool(string Value)
        {
            // Only "1" and "true" in any case give true; null, "0" or "yes" give false.
            return Value == "1" || string.Equals(Value, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static T FixValue<T>(object Value)
        {
            // FixValue<int>(DBNull.Value) gives 0; a value Convert.ChangeType cannot convert
            // throws.
            return Value == null || Value is DBNull ? default(T) : (T)Convert.ChangeType(Value, typeof(T));
        }
    }

    public static class EnvironmentVariable
    {
        /// <summary>
        /// Read from the server clock on each access.
        /// </summary>
        public static int ActualYear { get { return DateTime.Now.Year; } }
    }

    // A mask attribute and a length; no client mask library.
    public static class Mask
    {
        public static void SetMask(WebControl Control, string Mask, int MaxLength, bool Numeric)
        {
            Control.Attributes["mask"] = Mask;
            Control.Attributes["maxlength"] = MaxLength.ToString();
            // The numeric attribute is only ever added, never removed, when Numeric is false.
            if (Numeric) Control.Attributes["numeric"] = "true";
        }
    }
}

namespace ASP
{
    // The application class the pages' ApplicationInstance names.
    public class global_asax : HttpApplication { }
}
