/*
 * Checks the tree lookup built from statement ACCOUNT for tree object ACC. Codes that start with
 * another code nest under it, and a picked detail node returns its values. How the values return
 * depends on the user agent: an IE agent gets the window.returnValue array, while a Firefox agent
 * gets script that writes the opener's fields named by v0 to v2. Without key0 no data control is
 * made, and the page says so.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class LookUpTreeviewTests
{
    private const string Url = "pLookup/LookUpTreeview.aspx?key0=ACC&Query=ACCOUNT&key1=ID&key2=CODE&key3=NAME&key4=TYPE&v0=f0&v1=f1&v2=f2";
    private const string IE = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";
    private const string Firefox = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.9.0.1) Gecko/2008070208 Firefox/3.0.1";

    // The postback argument of the tree node with this text.
    private static string Node(Browser b, string text)
    {
        // Node links post back with arguments such as sel|0_1, the path of child indexes from the
        // root.
        return Regex.Match(WebUtility.HtmlDecode(b.Html), "'TreeView1','([^']*)'\\)\">" + text + "<").Groups[1].Value;
    }

    [Fact]
    public void DetailNodesNestUnderTheirHeaderAndReturnTheirValues()
    {
        Browser b = new Browser(IE);
        b.Get(Url);
        Assert.Equal("sel|0", Node(b, "1 Assets"));
        // Code 12 starts with 1, so Bank nests under Assets as its second child.
        Assert.Equal("sel|0_1", Node(b, "12 Bank"));
        Assert.Equal("sel|1_0", Node(b, "21 Loans"));
        b.Post("TreeView1", Node(b, "12 Bank"));
        Assert.Contains("ret[1] = '12'; ret[2] = 'Bank'; ret[3] = '3'; ret[4] = 'D';", b.Html);
    }

    [Fact]
    public void FirefoxWritesTheOpenersFields()
    {
        Browser b = new Browser(Firefox);
        b.Get(Url);
        b.Post("TreeView1", Node(b, "21 Loans"));
        Assert.Contains("parentDoc.getElementById('f2').value = '5';  parentDoc.getElementById('f0').value = '21';"
            + "  parentDoc.getElementById('f1').value = 'Loans';  window.close();", b.Html);
    }

    [Fact]
    public void HeaderNodeShowsTheLevelMessageAndResetBlanksKeys()
    {
        Browser b = new Browser(IE);
        b.Get(Url);
        b.Post("TreeView1", Node(b, "2 Debts"));
        // A header node is refused with the level message instead of returning values.
        Assert.Contains("Tipe atau level data yang pilih tidak sesuai!", b.Html);
        b.Post("", "", "ubtn_Reset", "Reset");
        Assert.Contains("var ret = new Array(); ret[2] = ' '; ret[3] = ' '; ret[4] = ' '; window.returnValue", b.Html);
    }

    [Fact]
    public void NoTreeObjectShowsNotDefined()
    {
        Browser b = new Browser();
        b.Get("pLookup/LookUpTreeview.aspx?Query=ACCOUNT&key1=ID&key2=CODE&key3=NAME&key4=TYPE");
        Assert.Contains("Object TreeView blm didefinisikan di class TreeViewObject!", b.Html);
    }
}
