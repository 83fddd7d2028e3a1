// Replacement for the data controls of the CoreNET library, which no package registry serves:
// only the members that the tree lookup calls.
using System;
using System.Collections;
using System.Data;
using IBatisNet.DataAccess;

namespace CoreNET.Common.Base
{
    public interface IDataControl
    {
        object GetValue(string name);
        void SetValue(string name, object value);
    }

    // Handed in by the page that opens the tree lookup, through Session["LookupPar"].
    public interface IDataControlUI
    {
        void SetParamKey(IDataControl control);
    }

    // One row's values by column name.
    public class BaseDataControl : IDataControl
    {
        private readonly Hashtable values = new Hashtable();

        public object GetValue(string name)
        {
            return values[name];
        }

        public void SetValue(string name, object value)
        {
            values[name] = value;
        }

        // Runs lookup statement query with this control's values as parameters: a control per row.
        public IList View(string query)
        {
            ILookupDao dao = (ILookupDao)DaoManager.GetInstance().GetDao(typeof(ILookupDao));
            DataTable table = (DataTable)dao.ExecuteQuery(query, values)[0];
            ArrayList list = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                BaseDataControl control = new BaseDataControl();
                foreach (DataColumn column in table.Columns)
                    control.SetValue(column.ColumnName, Convert.ToString(row[column]));
                list.Add(control);
            }
            return list;
        }
    }
}
