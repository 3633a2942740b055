/*
 * Checks that the start page links to the visitor and buyer pages and that Default2.aspx loads.
 */
using Xunit;

public class SiteTests
{
    [Fact]
    public async Task StartPageLinksToBothPagesAndDefault2Opens()
    {
        var start = await WebForm.Open("");
        Assert.Contains("href=\"Visitor/Default.aspx\"", start.Html);
        Assert.Contains("href=\"Buyer/Default.aspx\"", start.Html);
        await WebForm.Open("Default2.aspx");
    }
}
