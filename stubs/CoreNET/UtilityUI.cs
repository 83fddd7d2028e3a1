// Replacement for the UI helpers of the CoreNET library, which no package registry serves:
// only the members that the pages call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CoreNET.Common.UI
{
    public static class UtilityUI
    {
        // One statement that puts the value at position i of the array returned to the opener.
        public static string GenerateVariableJS(string value, int i)
        {
            return "ret[" + i + "] = '" + HttpUtility.JavaScriptStringEncode(value) + "';";
        }

        // Hands the array back to the opener (dialog convention) and closes the window.
        public static void GenerateReturnJavaScript(HttpContext context, ArrayList scripts)
        {
            context.Response.Write("<script type=\"text/javascript\">var ret = new Array(); "
                + string.Join(" ", (string[])scripts.ToArray(typeof(string)))
                + " window.returnValue = ret; window.close();</script>");
        }

        public static string GetExceptionMessage(Exception exp)
        {
            while (exp.InnerException != null)
                exp = exp.InnerException;
            return HttpUtility.HtmlEncode(exp.Message);
        }

        public static void AddMessage(Page page, Exception exp)
        {
            page.Form.Controls.Add(new Label { Text = GetExceptionMessage(exp), ForeColor = System.Drawing.Color.Red });
        }

        // Node text: values of columns key[1] and key[2]; node value: of column key[0]. With isParent a
        // node goes under the nearest earlier node whose key[1] value is a prefix of its own.
        public static void BindChild(string[] key, TreeView tree, IList rows, bool isParent)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            List<string> codes = new List<string>();
            foreach (CoreNET.Common.Base.IDataControl row in rows)
            {
                string code = Convert.ToString(row.GetValue(key[1]));
                TreeNode node = new TreeNode(code + " " + row.GetValue(key[2]), Convert.ToString(row.GetValue(key[0])));
                int parent = codes.FindLastIndex(c => isParent && code.Length > c.Length && code.StartsWith(c));
                (parent < 0 ? tree.Nodes : nodes[parent].ChildNodes).Add(node);
                nodes.Add(node);
                codes.Add(code);
            }
        }
    }
}

namespace CoreNET.Common.UI.Utility
{
    public static class GridViewHelper
    {
        // Adds a bound column for each column of the table that the grid does not have yet.
        public static void CreateColumn(GridView grid, DataTable table)
        {
            foreach (DataColumn column in table.Columns)
            {
                bool found = false;
                foreach (DataControlField field in grid.Columns)
                    found |= field is BoundField && ((BoundField)field).DataField == column.ColumnName;
                if (!found)
                    grid.Columns.Add(new BoundField { DataField = column.ColumnName, HeaderText = column.ColumnName });
            }
        }
    }
}
