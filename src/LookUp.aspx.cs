using System;
using System.Collections;
using System.Web.UI.WebControls;
using CoreNET.Common.Base;
using CoreNET.Common.UI;
using IBatisNet.DataAccess;

public partial class LookUp : System.Web.UI.Page
{
    #region Event handler

    protected void Page_Load(object sender, EventArgs e)
    {
        InitializeJavaScript();
        Response.Expires = -1;
        if (!this.Page.IsPostBack)
        {
            BindParameters();
            BindGridView();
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

        // One repeater item per parameter of the statement named by "stmt"; FillParameters reads
        // them back.
        urpt_Parameters.DataSource = dao.QueryParameters(Request.Params["stmt"]);
        urpt_Parameters.DataBind();
    }

    private void BindGridView()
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
                    // Text box values are already in the table, so a PARC key naming the same
                    // parameter makes Add throw, and the message is shown in ulbl_Error.
                    htParameters.Add(key[1], Request.Params[Request.Params.GetKey(i)]);
                }
            }

            // resData[0] is the result table and resData[1] a comma-separated list of key columns;
            // an empty list leaves DataKeyNames unchanged.
            object[] resData = dao.ExecuteQuery(
                Request.Params["stmt"], htParameters);
            CoreNET.Common.UI.Utility.GridViewHelper.CreateColumn(ugvw_LookUp, (System.Data.DataTable)resData[0]);
            ugvw_LookUp.DataSource = (System.Data.DataTable)resData[0];
            if (!resData[1].ToString().Equals(""))
            {
                ugvw_LookUp.DataKeyNames =
                    ((string)resData[1]).Split(',');
            }
            ugvw_LookUp.DataBind();

            // Cleared on success so a message from an earlier failed search does not stay on
            // screen.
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
            // The TextBox must be the fourth control in each repeater item. Its ToolTip carries
            // the parameter name as the second '_'-separated segment, e.g. "PAR_CODE" gives
            // "CODE"; the indexer lets a repeated name overwrite.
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
            // Contains also matches "PKRET" keys, so key returns are blanked as well as cell
            // returns.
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

    protected void ugvw_LookUp_SelectedIndexChanged(object sender, EventArgs e)
    {
        ArrayList arrScript = new ArrayList();
        for (int i = 0; i < Request.Params.Count; i++)
        {

            // A RET value is a cell index in the selected row, a PKRET value an index into its
            // data key values. "PKRET" does not start with "RET", so the branches never overlap. A
            // non-numeric value throws.
            if (Request.Params.GetKey(i).StartsWith("RET"))
            {
                int cellIndex = int.Parse(Request.Params[i]);
                arrScript.Add(UtilityUI.GenerateVariableJS(ugvw_LookUp.SelectedRow.Cells[cellIndex].Text, i));
            } else if (Request.Params.GetKey(i).StartsWith("PKRET")) {
                int keyIndex = int.Parse(Request.Params[i]);
                arrScript.Add(UtilityUI.GenerateVariableJS(ugvw_LookUp.SelectedDataKey.Values[keyIndex].ToString(), i));
            }            
        }
        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arrScript);
    }

    protected void ugvw_LookUp_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        // The new index must be set before rebinding, or the old page is bound again.
        ugvw_LookUp.PageIndex = e.NewPageIndex;
        BindGridView();
    }
    #endregion
}
