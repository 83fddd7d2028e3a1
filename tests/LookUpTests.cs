/*
 * Walks the single-select lookup through its columns and filter fields from the statement, paging,
 * returning a row, searching, Reset, and the message for an undefined statement.
 */
using Xunit;

public class LookUpTests
{
    private const string Url = "LookUp.aspx?stmt=ITEM&PARC_GRP=G1&RET1=1&PKRET2=0";

    [Fact]
    public void ListsFixedAndFilteredRowsPagesAndReturnsTheSelectedRow()
    {
        Browser b = new Browser();
        b.Get(Url);
        Assert.Contains("Item name", b.Html);
        Assert.Contains("title=\"PAR_NAME\"", b.Html);
        // The first page ends at A10, and the G1 filter keeps out the B rows.
        Assert.Contains(">A10<", b.Html);
        Assert.DoesNotContain(">A11<", b.Html);
        Assert.DoesNotContain(">B01<", b.Html);

        b.Post("ugvw_LookUp", "Page$2");
        Assert.Contains(">A11<", b.Html);
        Assert.DoesNotContain(">A01<", b.Html);

        // Row index 1 of page two is A12.
        b.Post("ugvw_LookUp", "Select$1");
        Assert.Contains("ret[2] = 'Item 12'; ret[3] = 'A12'; window.returnValue = ret;", b.Html);

        // The filter box is found by its title, which is the field name; Search replaces the list
        // with the matching row.
        b.Post("", "", b.Name("PAR_NAME"), "Item 1", "ubtn_Search", "Search");
        Assert.Contains(">A01<", b.Html);
        Assert.DoesNotContain(">A02<", b.Html);
    }

    [Fact]
    public void ResetReturnsBlanksAtEveryRetPosition()
    {
        Browser b = new Browser();
        b.Get(Url);
        b.Post("", "", "ubtn_Reset", "Reset");
        Assert.Contains("var ret = new Array(); ret[2] = ''; ret[3] = '';", b.Html);
    }

    [Fact]
    public void UnknownStatementShowsItsMessage()
    {
        Browser b = new Browser();
        b.Get("LookUp.aspx?stmt=NONE");
        // The message comes HTML-encoded, with apostrophes as &#39;.
        Assert.Contains("<span id=\"ulbl_Error\" style=\"color:Red;\">Lookup statement &#39;NONE&#39; is not defined.</span>", b.Html);
    }
}
