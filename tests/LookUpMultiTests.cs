/*
 * Tests the multi-select lookup on statement ITEM filtered to group G1. Checked rows come back as
 * semicolon-joined values for each return position, and a checked box must survive paging and
 * later postbacks.
 */
using Xunit;

public class LookUpMultiTests
{
    private static Browser Open()
    {
        Browser b = new Browser();
        b.Get("LookUpMulti.aspx?stmt=ITEM&PARC_GRP=G1&RET1=1&PKRET2=0");
        return b;
    }

    private static void Check(Browser b, string name)
    {
        // Posts with the box as event target and its value on, as an auto-posting checkbox does.
        b.Post(name, "", name, "on");
    }

    [Fact]
    public void SelectReturnsTheCheckedRows()
    {
        Browser b = Open();
        Check(b, b.Name("uchk_Pilih", 0));
        Check(b, b.Name("uchk_Pilih", 2));
        b.Post("", "", "ubtn_Select", "Select");
        Assert.Contains("ret[2] = 'Item 1;Item 3'; ret[3] = 'A01;A03';", b.Html);
    }

    [Fact]
    public void CheckAllReturnsEveryRowOfThePage()
    {
        Browser b = Open();
        Check(b, b.Name("uchk_HPilih"));
        b.Post("", "", "ubtn_Select", "Select");
        // Only the ten rows of the first page come back, not A11 and A12 from page two.
        Assert.Contains("ret[3] = 'A01;A02;A03;A04;A05;A06;A07;A08;A09;A10';", b.Html);
    }

    [Fact]
    public void SelectReturnsARowCheckedOnPageTwo()
    {
        Browser b = Open();
        b.Post("ugvw_LookUp", "Page$2");
        Check(b, b.Name("uchk_Pilih", 1));
        b.Post("", "", "ubtn_Select", "Select");
        // Index 1 on page two is its second row, A12.
        Assert.Contains("ret[2] = 'Item 12'; ret[3] = 'A12';", b.Html);
    }

    [Fact]
    public void SelectAfterAFailedBindReturnsBlanks()
    {
        Browser b = new Browser();
        b.Get("LookUpMulti.aspx?stmt=NONE&RET1=1&PKRET2=0");
        // The bind fails on the undefined statement, yet Select still answers with a blank for
        // each position.
        Assert.Contains("is not defined", b.Html);
        b.Post("", "", "ubtn_Select", "Select");
        Assert.Contains("ret[1] = ''; ret[2] = '';", b.Html);
    }
}
