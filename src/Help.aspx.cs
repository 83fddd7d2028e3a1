using System;
using System.Collections;
using CoreNET.Common.Base;
using CoreNET.Common.UI;
using IBatisNet.DataAccess;

public partial class Help : System.Web.UI.Page
{
    #region Event handler

    protected void Page_Load(object sender, EventArgs e)
    {
        InitializeJavaScript();
        // Expires of -1 marks the response as already expired, so the browser requests the lookup
        // again instead of showing a cached copy.
        Response.Expires = -1;
        // Initial binding happens only on the first request; postbacks rebind through the search
        // and paging handlers.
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
        
    }

    private void BindParameters()
    {
        IDaoManager daoManager = DaoManager.GetInstance();
        ILookupDao dao = daoManager.GetDao(typeof(ILookupDao)) as ILookupDao;
    }

    private void BindGridView()
    {
        try
        {
            // Must run first: it leaves an empty Hashtable in ViewState["param"], which the cast
            // below relies on.
            FillParameters();

            IDaoManager daoManager = DaoManager.GetInstance("SqlMapDao");
            ILookupDao dao = daoManager.GetDao(typeof(ILookupDao)) as ILookupDao;

            Hashtable htParameters = (Hashtable)this.ViewState["param"];

            for (int i = 0; i < Request.Params.Count; i++)
            {
                // A key such as "PARC_CODE" adds parameter "CODE" with the request value. Two keys
                // with the same second segment make Add throw.
                if (Request.Params.GetKey(i).StartsWith("PARC"))
                {
                    string[] key = Request.Params.GetKey(i).Split('_');
                    htParameters.Add(key[1], Request.Params[Request.Params.GetKey(i)]);
                }
            }

            object[] resData = dao.ExecuteQuery(
                Request.Params["stmt"], htParameters);
      
        }
        catch (Exception)
        {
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
        // Cleared so earlier values neither reach this query nor collide with Add below.
        htParameters.Clear();

        this.ViewState["param"] = htParameters;
    }

    protected void ubtn_Reset_Click(object sender, EventArgs e)
    {
        ArrayList arrScript = new ArrayList();

        for (int i = 0; i < Request.Params.Count; i++)
        {
            if (Request.Params.GetKey(i).StartsWith("RET"))
            {
                // Each RET key gets an empty value, paired with its position i in Request.Params.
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

            if (Request.Params.GetKey(i).StartsWith("RET"))
            {
                int cellIndex = int.Parse(Request.Params[i]);
            }
            else if (Request.Params.GetKey(i).StartsWith("PKRET"))
            {
                int keyIndex = int.Parse(Request.Params[i]);
            }
        }
        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arrScript);
    }

    protected void ugvw_LookUp_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        BindGridView();
    }
    
    #endregion
}
