using System;
using System.Text;
using IBatisNet.DataAccess;
using CoreNET.Common;
using Talteno.Valid49;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CoreNET.Common.Base;
using CoreNET.Common.UI;
using Talteno.Valid49.BO;

public partial class pLookUp_LookUpTreeview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ubtn_Close.Attributes.Add("OnClick", "closeLookUp()");

        Response.Expires = -1;

        #region menu event (Pagging,Retrieve, Delete, Reset)

        if (!IsPostBack)
        {
            string queryname = Request.Params["Query"];

            string[] key = null;
            // Without key5, key4 fills both the fourth and fifth positions, so desc2 repeats desc.
            // The last position, Level, is never used as a field name here.
            if (Request.Params["key5"] == null)
            {
                key = new string[] {
                    Request.Params["key1"],
                    Request.Params["key2"],
                    Request.Params["key3"],
                    Request.Params["key4"],
                    Request.Params["key4"],
                    Request.Params["Level"] };
            }
            else
            {
                key = new string[] {
                    Request.Params["key1"],
                    Request.Params["key2"],
                    Request.Params["key3"],
                    Request.Params["key4"],
                    Request.Params["key5"],
                    Request.Params["Level"] };
            }
            
            #region Tree Control (Key0)
            TreeViewObject ctrlTrvBO = new TreeViewObject();
            IDataControl ctrlTrv = ctrlTrvBO.GetDao(Request.Params["key0"]);
            // The DAO goes through Session so that LookupPar can fill its parameters. It is read
            // back below. When GetDao finds nothing for key0, the not-defined message is shown
            // instead.
            Session["TreeDataControl"] = ctrlTrv;

            IDataControlUI input;
            input = (IDataControlUI)Session["LookupPar"];
            if (input != null)
                input.SetParamKey(ctrlTrv);
            #endregion

            IDataControl dataCtrl = (IDataControl)Session["TreeDataControl"];
            if (dataCtrl != null)
            {
                try
                {
                    IList listCtrl = ((BaseDataControl)dataCtrl).View(queryname);
                    // Each row's key1 field is rewritten as "id-key4-key5" so the node value
                    // carries the type and level that the selection handler splits out. An ID of 3
                    // with TYPE D becomes "3-D-D".
                    for (int i = 0; i < listCtrl.Count; i++)
                    {
                        try
                        {
                            dataCtrl = (IDataControl)listCtrl[i];

                            string txt = Convert.ToString(dataCtrl.GetValue(key[0]));
                            string desc = Convert.ToString(dataCtrl.GetValue(key[3]));
                            string desc2 = Convert.ToString(dataCtrl.GetValue(key[4]));
                            // None of the three values may contain '-', because the handler splits
                            // on it by position.
                            dataCtrl.SetValue(key[0], txt.Trim() + "-" + desc.Trim() + "-" + desc2.Trim());
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // The tree is bound as parents unless the Parent parameter is present.
                    bool isParent = Request.Params["Parent"] == null;
                    UtilityUI.BindChild(key, TreeView1, listCtrl, isParent);
                }
                catch (Exception exp)
                {
                    ulbl_Error.Text = UtilityUI.GetExceptionMessage(exp);

                }
            }
            else
            {
                ulbl_Error.Text = "Object TreeView blm didefinisikan di class TreeViewObject!";
            }
        }
        #endregion
    }

    protected void TreeView1_SelectedNodeChange(object sender, EventArgs e)
    {
        String id = TreeView1.SelectedValue;

        // ambil tipe bank yg dipilih
        string[] text = id.Split('-');
        // Level defaults to "D". A node is accepted when its type or level matches, when Level is
        // "0", or when SelectAll is "1".
        String reqLevel = Request.Params["Level"];
        if (reqLevel == null)
            reqLevel = "D";

        if (text[1] == reqLevel || text[2] == reqLevel || Request.Params["SelectAll"] == "1" || reqLevel == "0")
        {
            // The node text splits at its first space only, so "12 Bank" gives "12" and "Bank".
            // Text with no space has no second part.
            String[] selectedValue = TreeView1.SelectedNode.Text.Split(new char[] { ' ' }, 2);

            ArrayList arr = new ArrayList();

            #region Client Script
            string browserType = Request.Browser.Browser;

            // IE returns the values through the returnValue script. Firefox writes into the
            // opener's fields. Any other browser gets no script.
            if (browserType == "IE")
            {
                arr.Add(UtilityUI.GenerateVariableJS(selectedValue[0].Trim(), 1));
                arr.Add(UtilityUI.GenerateVariableJS(selectedValue[1].Trim(), 2));
                arr.Add(UtilityUI.GenerateVariableJS(text[0], 3));
                arr.Add(UtilityUI.GenerateVariableJS(text[1], 4));
                UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arr); 

                return;
            }
            else if (browserType == "Firefox")
            {
                StringBuilder script = new StringBuilder(
                                   "<SCRIPT language=\"javascript\">");

                StringBuilder listMessage = new StringBuilder();
                listMessage = listMessage.Append("  var parentDoc = window.opener.document;");
                // The '$' separators of a posted control name become '_' to match the client id.
                // v2 receives the id, v0 the code and v1 the name.
                listMessage = listMessage.Append("  parentDoc.getElementById('" + HttpUtility.JavaScriptStringEncode(Request["v2"].Replace('$', '_')) + "').value = '" + HttpUtility.JavaScriptStringEncode(text[0]) + "';");
                listMessage = listMessage.Append("  parentDoc.getElementById('" + HttpUtility.JavaScriptStringEncode(Request["v0"].Replace('$', '_')) + "').value = '" + HttpUtility.JavaScriptStringEncode(selectedValue[0]) + "';");
                listMessage = listMessage.Append("  parentDoc.getElementById('" + HttpUtility.JavaScriptStringEncode(Request["v1"].Replace('$', '_')) + "').value = '" + HttpUtility.JavaScriptStringEncode(selectedValue[1]) + "';");
                listMessage = listMessage.Append("  window.close();");
                script = script.Append(listMessage);
                script = script.Append("</SCRIPT>");
                this.Page.Response.Write(script);
            }
            #endregion
        }
        else
        {
            ulbl_Error.Text = "Tipe atau level data yang pilih tidak sesuai!";
        }
    }

    // Reset

    protected void ubtn_Reset_Click(object sender, EventArgs e)
    {
        ArrayList arr = new ArrayList();
        for (int i = 0; i < Request.Params.Count; i++)
        {
            #region Parameter from Review View
            // The blank goes to the index of the parameter in the whole Params collection, not to
            // its key number. With key0 and Query ahead of them, key1 to key3 land at 2, 3 and 4.
            if (Request.Params.GetKey(i) == "key1" || Request.Params.GetKey(i) == "key2" || Request.Params.GetKey(i) == "key3") 
            {
                arr.Add(UtilityUI.GenerateVariableJS(" ", i));
            }
            #endregion
        }

        UtilityUI.GenerateReturnJavaScript(System.Web.HttpContext.Current, arr);
    }
}
