using System.Net;
using System.Text.RegularExpressions;

// A page of the running site, posted back as a browser does: hidden fields, text boxes, checked boxes and selected options go along.
public class WebForm
{
    static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri("http://localhost:8080/") };
    public readonly string Url, Html;
    public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

    WebForm(string url, string html)
    {
        Url = url;
        Html = html;
        foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
        {
            var a = Attributes(input.Value);
            if (a.ContainsKey("name") && (a.ContainsKey("checked") || !Regex.IsMatch(a.GetValueOrDefault("type", "text"), "submit|file|checkbox|radio")))
                Fields[a["name"]] = a.GetValueOrDefault("value", a.ContainsKey("checked") ? "on" : "");
        }
        foreach (Match select in Regex.Matches(html, "<select [^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[1].Value, "<option [^>]*>").Select(o => Attributes(o.Value)).ToList();
            var chosen = options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options.FirstOrDefault();
            if (chosen != null) Fields[Attributes(select.Value)["name"]] = chosen["value"];
        }
    }

    static Dictionary<string, string> Attributes(string tag) =>
        Regex.Matches(tag.Substring(0, tag.IndexOf('>')), "([\\w-]+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));

    public static async Task<WebForm> Open(string url) => new WebForm(url, await Http.GetStringAsync(url));

    // Sends the form with the changes; target names the AutoPostBack control that posts it, or is empty when a button in changes does.
    public async Task<WebForm> Post(Dictionary<string, string> changes, string target = "", byte[] file = null, string fileName = "")
    {
        var form = new MultipartFormDataContent();
        foreach (var field in Fields.Where(f => !changes.ContainsKey(f.Key)).Concat(changes))
            form.Add(new StringContent(field.Value), field.Key);
        form.Add(new StringContent(target), "__EVENTTARGET");
        if (file != null) form.Add(new ByteArrayContent(file), "FileUpload1", fileName);
        var response = await Http.PostAsync(Url, form);
        return new WebForm(Url, await response.Content.ReadAsStringAsync());
    }

    // Chooses the option shown as text in an AutoPostBack list, as a browser's change event does.
    public Task<WebForm> Select(string list, string text) => Post(new() { [list] = OptionValue(list, text) }, list);

    public string OptionValue(string list, string text) =>
        Regex.Match(Html, $"name=\"{list}\".*?<option[^>]*value=\"([^\"]*)\">{Regex.Escape(text)}</option>", RegexOptions.Singleline).Groups[1].Value;
}
