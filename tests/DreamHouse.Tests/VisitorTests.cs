/*
 * Drives the visitor registration page of the running site through WebForm, covering the location
 * lists, registration, duplicate checks, refusals and Cancel. Register is shared with BuyerTests
 * to create users, and Unique gives fresh random names so that tests don't collide with rows left
 * by earlier runs.
 */
using System.Text.RegularExpressions;
using Xunit;

public class VisitorTests
{
    const string Page = "Visitor/Default.aspx";
    /// <summary>
    /// Default upload for Register when no file is passed.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==");

    /// <summary>
    /// u plus the first 10 hex digits of a new GUID, 11 characters in all.
    /// </summary>
    public static string Unique() => "u" + Guid.NewGuid().ToString("N").Substring(0, 10);

    // Fills the registration form through the page's own postbacks, then presses Register.
    public static async Task<WebForm> Register(string role, string name, string country = "India", string state = "Gujarat", string city = "Surat",
        byte[] file = null, string fileName = "me.png", bool terms = true)
    {
        // Country and state are chosen one postback at a time, since each selection fills the next
        // list; the city value is then read from the refreshed form.
        var form = await (await (await WebForm.Open(Page)).Select("drpcountry", country)).Select("drpstate", state);
        Dictionary<string, string> fields = new()
        {
            ["DropDownList1"] = role, ["txtuname"] = name, ["txtemail"] = name + "@example.com", ["txtfname"] = name, ["txtdate"] = "1990-05-17",
            ["drpcity"] = form.OptionValue("drpcity", city), ["txtpin"] = "380001", ["txtmob"] = "9876543210", ["txtreg"] = "Register",
        };
        if (terms) fields["CheckBox1"] = "on";
        // An empty target means the Register button in fields posts the form.
        return await form.Post(fields, "", file ?? Png, fileName);
    }

    // The colour that a check turns the box to: Red when a user has the value already, Green when it is free.
    static async Task<string> Check(string box, string value)
    {
        // Posting with the box as event target imitates its AutoPostBack after the value changes.
        var form = await (await WebForm.Open(Page)).Post(new() { [box] = value }, box);
        return Regex.Match(form.Html, $"<input[^>]*name=\"{box}\"[^>]*background-color:(\\w+)").Groups[1].Value;
    }

    [Fact]
    public async Task CountryStateAndCityListsFillFromTheDatabase()
    {
        var form = await WebForm.Open(Page);
        Assert.Contains(">United States</option>", form.Html);
        form = await form.Select("drpcountry", "India");
        Assert.Contains(">Maharashtra</option>", form.Html);
        Assert.DoesNotContain(">Texas</option>", form.Html);
        form = await form.Select("drpstate", "Gujarat");
        Assert.Contains(">Ahmedabad</option>", form.Html);
        Assert.DoesNotContain(">Pune</option>", form.Html);
    }

    [Fact]
    public async Task RegisteredUsernameAndEmailAreTaken()
    {
        var name = Unique();
        var done = await Register("Agent", name);
        Assert.Contains("alert('You have Successfully Registered')", done.Html);
        Assert.Contains("window.location='DreamHouse.aspx'", done.Html);
        Assert.Equal("Red", await Check("txtuname", name));
        Assert.Equal("Green", await Check("txtuname", Unique()));
        Assert.Equal("Red", await Check("txtemail", name + "@example.com"));
        Assert.Equal("Green", await Check("txtemail", Unique() + "@example.com"));
    }

    [Fact]
    public async Task RegisterRefusesWithoutUserTypeTermsOrImage()
    {
        var name = Unique();
        Assert.Contains("alert('Please Select Proper UserType')", (await Register("Select UserType", name)).Html);
        Assert.Contains("alert('Accept terms and condition of DreamHouse.com')", (await Register("Agent", name, terms: false)).Html);
        // Bytes that are not an image under a .png name, so the refusal must come from the
        // content, not the file name.
        var text = await Register("Agent", name, file: "not an image"u8.ToArray(), fileName: "note.png");
        Assert.Contains("alert('Please Select Proper Profile Image')", text.Html);
        // None of the refused attempts may leave the username taken.
        Assert.Equal("Green", await Check("txtuname", name));
    }

    [Fact]
    public async Task CancelEmptiesTheForm()
    {
        var form = await (await WebForm.Open(Page)).Post(new()
            { ["txtfname"] = "Asha", ["CheckBox1"] = "on", ["txtcan"] = "Cancel" });
        Assert.Equal("", form.Fields["txtfname"]);
        // An unchecked checkbox is left out of Fields, so its absence means Cancel cleared it.
        Assert.False(form.Fields.ContainsKey("CheckBox1"));
        Assert.Contains("value=\"Register\"", form.Html);
    }
}
