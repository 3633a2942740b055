/*
 * Tests the buyer page's agent list and agent search against the running site, registering fresh
 * users through VisitorTests.Register and reading the returned HTML.
 */
using System.Text.RegularExpressions;
using Xunit;

public class BuyerTests
{
    const string Page = "Buyer/Default.aspx";

    [Fact]
    public async Task EveryAgentIsListedWithItsImage()
    {
        string agent = VisitorTests.Unique(), other = VisitorTests.Unique(), buyer = VisitorTests.Unique();
        await VisitorTests.Register("Agent", agent);
        await VisitorTests.Register("Agent", other, "United States", "Texas", "Dallas");
        await VisitorTests.Register("Buyer", buyer);
        var list = await WebForm.Open(Page);
        Assert.DoesNotContain(buyer, list.Html);
        foreach (var name in new[] { agent, other })
        {
            // Finds the image src, relative with ../, that comes just before the agent's bold
            // name, then fetches it so that a missing file fails the test.
            var image = Regex.Match(list.Html, $"src='\\.\\./([^']+)'[^>]*>\\s*<b>{name}");
            Assert.True(image.Success, name);
            await WebForm.Open(image.Groups[1].Value);
        }
    }

    [Fact]
    public async Task SearchFindsAgentsByPlaceAndName()
    {
        string part = VisitorTests.Unique(), other = VisitorTests.Unique();
        await VisitorTests.Register("Agent", part + "a");
        // Same name prefix but city Ahmedabad, so a Surat search must leave it out.
        await VisitorTests.Register("Agent", part + "b", "India", "Gujarat", "Ahmedabad");
        await VisitorTests.Register("Agent", other);
        var form = await (await (await WebForm.Open(Page)).Select("DropDownList1", "India")).Select("DropDownList2", "Gujarat");
        form = await form.Post(new()
            { ["TextBox1"] = part.ToUpper(), ["DropDownList3"] = form.OptionValue("DropDownList3", "Surat"), ["Button1"] = "Search" });
        Assert.Contains(part + "a", form.Html);
        Assert.DoesNotContain(part + "b", form.Html);
        Assert.DoesNotContain(other, form.Html);
        // No country, state or city is chosen, so the page refuses the search.
        var refused = await (await WebForm.Open(Page)).Post(new() { ["Button1"] = "Search" });
        Assert.Contains("alert('Please Select Proper Country,State,City')", refused.Html);
    }
}
