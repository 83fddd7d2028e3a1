using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CoreNET.Common.Base;
using CoreNET.Common.UI;
using CoreNET.Common.UI.Utility;
using IBatisNet.DataAccess;
using System.IO;
public partial class pLookup_LookUpBakFile : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            ugvw_LookUp.DataSource = Browse();

            ugvw_LookUp.DataBind();
        }
    }

    /// <summary>
    /// Lists only the files directly inside Tempdb, with no subfolders. GetFiles gives no fixed
    /// order. Every bind must call this again, because the grid keeps no data source across
    /// postbacks.
    /// </summary>
    private IList Browse()
    {
        // The path is resolved against this page's folder, so it points to the Tempdb folder
        // beside pLookup.
        string path = Server.MapPath("../Tempdb/");
        DirectoryInfo di = new DirectoryInfo(path);
        List<FileInfo> li = new List<FileInfo>();
        foreach (FileInfo fi in di.GetFiles())
        {
            li.Add(fi);
        }
        return li;
    }
    protected void ugvw_LookUp_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            try
            {
                LinkButton lb = (LinkButton)e.Row.FindControl("btnSelect");
                // The file name is JavaScript-encoded so that a quote in it cannot end the string
                // literal. The grid's DataKeyNames must include Name.
                lb.Attributes.Add("onclick", "javascript:GetRowValue('" + HttpUtility.JavaScriptStringEncode(ugvw_LookUp.DataKeys[e.Row.RowIndex].Values["Name"].ToString()) + "')");
            }
            catch (Exception expp)
            {
                // A failing row adds a page message and the other rows still bind.
                UtilityUI.AddMessage(Page, expp);
            }
        }
    }
    protected void ugvw_LookUp_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Set the new index before rebinding, or the grid shows the old page.
        ugvw_LookUp.PageIndex = e.NewPageIndex;

        ugvw_LookUp.DataSource = Browse();

        ugvw_LookUp.DataBind();
    }

    protected void ugvw_LookUp_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void ugvw_LookUp_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
}
