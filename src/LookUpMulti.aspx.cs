using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using CoreNET.Common.Base;
using CoreNET.Common.UI;
using CoreNET.Common.UI.Utility;
using IBatisNet.DataAccess;
using System.Data.SqlClient;

public partial class LookUpMulti : System.Web.UI.Page
{
    #region Event handler

    protected void Page_Load(object sender, EventArgs e)
    {
        InitializeJavaScript();
        Response.Expires = -1;
        if (!this.Page.IsPostBack)
        {
            BindParameters();
            // Passing true builds the grid columns only on the first load; search and paging
            // rebind with false, so CreateColumn is not called again.
            BindGridView(true);
        }
    }

    #endregion

    #region Private methods

    private void InitializeJavaScript()
    {
        ubtn_Close.Attributes.Add("OnClick", "closeLookUp()");
    }

    private void BindParameters()
    {
        IDaoManager daoManager = DaoManager.GetInstance();
        ILookupDao dao = daoManager.GetDao(typeof(ILookupDao)) as ILookupDao;

        urpt_Parameters.DataSource = dao.QueryParameters(Request.Params["stmt"]);
        urpt_Parameters.DataBind();
    }

    private void BindGridView()
    {
        BindGridView(false);
    }

    private void BindGridView(bool force)
    {
        try
        {
            FillParameters();

            IDaoManager daoManager = DaoManager.GetInstance("SqlMapDao");
            ILookupDao dao = daoManager.GetDao(typeof(ILookupDao)) as ILookupDao;

            Hashtable htParameters = (Hashtable)this.ViewState["param"];

            for (int i = 0; i < Request.Params.Count; i++)
            {
                if (Request.Params.GetKey(i).StartsWith("PARC"))
                {
                    string[] key = Request.Params.GetKey(i).Split('_');
                    htParameters.Add(key[1], Request.Params[Request.Params.GetKey(i)]);
                }
            }

            object[] resData = dao.ExecuteQuery(
                Request.Params["stmt"], htParameters);

            DataTable dt = (DataTable)resData[0];
            
            if (force)
            {
                //inform the value binded trough gridview column
                GridViewHelper.CreateColumn(ugvw_LookUp, dt);
            }
            ugvw_LookUp.DataSource = dt;
            if (!resData[1].ToString().Equals(""))
            {
                ugvw_LookUp.DataKeyNames =
                    ((string)resData[1]).Split(',');
            }
            ugvw_LookUp.DataBind();
            
            // session("LOOKUPROW") ==> fill checkbox based on selectedItem
            // look at"uchk_Pilih_CheckedChanged()",action if checkbox.checked changed
            // get back index row from checkbox.ToolTip, checkbox.ToolTip = row.RowIndex
            ArrayList listGrid = new ArrayList();
            // Entry i mirrors grid row i: Key is the row's first data key value and Value the text
            // of cell 1. The checkbox ToolTip set in RowCreated indexes this list.
            for (int i=0; i < ugvw_LookUp.Rows.Count ; i++)
            {
                
                BaseParameter param = new BaseParameter();
                param.Key = ugvw_LookUp.DataKeys[i].Value.ToString();
                param.Value = ugvw_LookUp.Rows[i].Cells[1].Text;
                listGrid.Add(param);
            }
            
            
            
            // The list is replaced on every bind, so Selected flags set before a search or page
            // change are dropped with the old entries.
            Session["LOOKUPROW"] = listGrid;
            ulbl_Error.Text = "";
        }
        catch (Exception exp)
        {
            ulbl_Error.Text = UtilityUI.GetExceptionMessage(exp);
        }
    }

    protected void ubtn_Search_Click(object sender, EventArgs e)
    {
        BindGridView();
    }

    private void FillParameters()
    {
        Hashtable htParameters = (Hashtable)this.ViewState["param"];
        if (htParameters == null)
        {
            htParameters = new Hashtable();
        }
        htParameters.Clear();
        

        foreach (RepeaterItem ri in urpt_Parameters.Items)
        {
            TextBox txtBox = (TextBox)ri.Controls[3];
            htParameters[txtBox.ToolTip.Trim().Split('_')[1]] = txtBox.Text.Trim();
        }

        this.ViewState["param"] = htParameters;
    }

    protected void ubtn_Reset_Click(object sender, EventArgs e)
    {
        ArrayList arrScript = new ArrayList();

        for (int i = 0; i < Request.Params.Count; i++)
        {
            if (Request.Params.GetKey(i).Contains("RET"))
            {
                arrScript.Add(UtilityUI.GenerateVariableJS("", i)); 
            }
        }
        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arrScript);
    }

    protected void ubtn_Close_Click(object sender, EventArgs e)
    {
        ArrayList arrScript = new ArrayList();
        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arrScript);
    }
    // ToolTip holds number of selected-row checkbox
    public void uchk_Pilih_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (sender != null)
            {
                //get from session  
                ArrayList al = (ArrayList)Session["LOOKUPROW"];
                String rowIndex = ((CheckBox)sender).ToolTip;
                
                // A ToolTip outside the list, or no list in session, throws here and is reported
                // in ulbl_Error.
                BaseParameter baseParam = (BaseParameter)al[int.Parse(rowIndex)];
                baseParam.Selected = ((CheckBox)sender).Checked;
            }
        }
        catch (Exception expp)
        {
            ulbl_Error.Text = UtilityUI.GetExceptionMessage(expp);
        }
    }

    public void uchk_HPilih_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            foreach (GridViewRow row in ugvw_LookUp.Rows)
            {
                CheckBox select = (CheckBox)(row.FindControl("uchk_Pilih"));
                // The header checkbox drives every row checkbox on the page and copies the state
                // into the session list.
                select.Checked = ((CheckBox)sender).Checked;

                //get from session  
                ArrayList al = (ArrayList)Session["LOOKUPROW"];
                String rowIndex = select.ToolTip;

                BaseParameter baseParam = (BaseParameter)al[int.Parse(rowIndex)];
                baseParam.Selected = select.Checked;
            }
        }
        catch (Exception expp)
        {
            ulbl_Error.Text = UtilityUI.GetExceptionMessage(expp);
        }
    }

    public void ubtn_Select_Click(object sender, EventArgs e)
    {
        ArrayList arrScript = new ArrayList();
            

        // With no list in session the page returns empty strings.
        ArrayList al = (ArrayList)Session["LOOKUPROW"] ?? new ArrayList();
        string key = "";
        string value = "";

        for (int i = 0; i < al.Count; i++)
        {
            BaseParameter baseParam = (BaseParameter)al[i];
            if (baseParam.Selected)
            {
                // Selected keys and values are joined with ';' and the trailing one cut off, e.g.
                // keys "A" and "B" give "A;B"; nothing selected gives "".
                key += baseParam.Key + ";";
                value += baseParam.Value + ";";
            }
        }
        if (key.EndsWith(";"))
            key = key.Substring(0, key.Length - 1);
        if (value.EndsWith(";"))
            value = value.Substring(0, value.Length - 1);

        for (int i = 0; i < Request.Params.Count; i++)
        {
            // Every RET entry receives the joined values and every PKRET entry the joined keys;
            // the numbers they carry still have to parse as integers.
            if (Request.Params.GetKey(i).StartsWith("RET"))
            {
                int cellIndex = int.Parse(Request.Params[i]);
                arrScript.Add(UtilityUI.GenerateVariableJS(value, i));
            }
            else if (Request.Params.GetKey(i).StartsWith("PKRET"))
            {
                int keyIndex = int.Parse(Request.Params[i]);
                arrScript.Add(UtilityUI.GenerateVariableJS(key, i));
            }
        }
        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arrScript);
    }
    protected void ugvw_LookUp_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Set before rebinding so the new page is bound.
        ugvw_LookUp.PageIndex = e.NewPageIndex;
        BindGridView();
    }

    public void ugvw_LookUp_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='SkyBlue'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='White'");
                CheckBox select = (CheckBox)(e.Row.FindControl("uchk_Pilih"));
                // Runs for each data row, also when rows are rebuilt on postback, so the checkbox
                // handlers can read the row index from the ToolTip.
                select.ToolTip = e.Row.RowIndex.ToString();
            }
        }
        catch (Exception){;}
    }
    #endregion
}
