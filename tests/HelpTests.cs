/*
 * Opens Help with two return positions and checks that Reset sends back an empty string for each,
 * while Close sends back none.
 */
using Xunit;

public class HelpTests
{
    [Fact]
    public void ResetReturnsBlanksAtEachRetPositionAndCloseReturnsNothing()
    {
        Browser b = new Browser();
        b.Get("Help.aspx?stmt=ITEM&RET1=1&RET2=2");
        b.Post("", "", "ubtn_Reset", "Reset");
        Assert.StartsWith("<script type=\"text/javascript\">var ret = new Array(); ret[1] = ''; ret[2] = ''; window.returnValue = ret;", b.Html);
        b.Post("", "", "ubtn_Close", "Close");
        // With no positions nothing stands between the array and returnValue, hence the double
        // space.
        Assert.StartsWith("<script type=\"text/javascript\">var ret = new Array();  window.returnValue = ret; window.close();</script>", b.Html);
    }
}
