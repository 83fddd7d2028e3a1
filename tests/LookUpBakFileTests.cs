/*
 * Checks that the backup-file lookup lists every file in src/Tempdb over two pages of a grid.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class LookUpBakFileTests
{
    // The file names of the shown rows, each checked against its select link.
    private static string[] Rows(Browser b)
    {
        // Each match pairs the name cell with the argument of the select link in the next cell.
        MatchCollection rows = Regex.Matches(WebUtility.HtmlDecode(b.Html), "<td>([^<]*)</td><td><a [^>]*onclick=\"javascript:GetRowValue\\('([^']*)'\\)\"");
        Assert.All(rows, row => Assert.Equal(row.Groups[1].Value, row.Groups[2].Value));
        return rows.Select(row => row.Groups[1].Value).ToArray();
    }

    [Fact]
    public void ListsTheFilesInTempdbPageByPage()
    {
        string tempdb = Browser.Repo + "src/Tempdb/";
        // Emptied first so that exactly these twelve files are listed: ten on page one, two on
        // page two.
        foreach (string file in Directory.GetFiles(tempdb)) File.Delete(file);
        string[] names = Enumerable.Range(1, 12).Select(i => "db" + i + ".bak").ToArray();
        foreach (string name in names) File.WriteAllText(tempdb + name, "");

        Browser b = new Browser();
        b.Get("pLookup/LookUpBakFile.aspx");
        string[] first = Rows(b);
        Assert.Equal(10, first.Length);
        b.Post("ugvw_LookUp", "Page$2");
        // Both sides are sorted, since only the set of names is checked, not their order.
        Assert.Equal(names.OrderBy(n => n), first.Concat(Rows(b)).OrderBy(n => n));
    }
}
