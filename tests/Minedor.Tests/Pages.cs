global using static Minedor.Tests.Pages;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>What the tests fill in and read on the site's pages: form fields, spans, inputs, rows, the ask form, mails.</summary>
public static class Pages
{
    /// <summary>A 1x1 GIF, to upload.</summary>
    public static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs=");

    /// <summary>Form fields from name, value pairs.</summary>
    public static Dictionary<string, string> F(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    /// <summary>The text of the span with the given id.</summary>
    public static string Span(Browser b, string id) =>
        Regex.Match(b.Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>The value of the input with the given id.</summary>
    public static string Input(string html, string id)
    {
        var m = Regex.Match(html, "id=\"" + id + "\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"" + id + "\"");
        return WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value);
    }

    /// <summary>The table row that holds text.</summary>
    public static string Row(string html, string text) =>
        Regex.Matches(html, "<tr>.*?</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(text)).Value;

    /// <summary>Sends the page's own form (a public page also holds the search form of its top block) with the given fields.</summary>
    public static void Submit(Browser b, string url, Dictionary<string, string> fields)
    {
        b.Get(url);
        fields["__VIEWSTATE"] = Regex.Match(b.Html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
        b.Post(url, fields);
    }

    /// <summary>
    /// Fills and sends the ask form of iaskpost.aspx; returns the id of the question page it lands on, or null. Question ids
    /// are the second and a random number under 99, so two questions in one second may clash: then the person sends it again.
    /// </summary>
    public static string TryAsk(Browser b, string title, int bounty = 0, string cid = "I00001", bool anonymous = false)
    {
        for (int i = 0; i < 3; i++)
        {
            var f = F("AskTitle", title, "txtContent", "问题的说明", "AskClass", cid, "AskIntegral", bounty.ToString(),
                "PowerUserName", "", "Button1", "提交问题");
            if (anonymous) f["IsOverClose"] = "1";
            Submit(b, "iaskpost.aspx?word=" + Uri.EscapeDataString(title), f);
            var m = Regex.Match(b.Url.ToString(), @"iaskdetail\.aspx\?id=(\d+)|/q(\d+)\.html");
            if (m.Success) return m.Groups[1].Value + m.Groups[2].Value;
        }
        return null;
    }

    /// <summary>Asks as TryAsk does; the question must be posted.</summary>
    public static string Ask(Browser b, string title, int bounty = 0, string cid = "I00001", bool anonymous = false)
    {
        string id = TryAsk(b, title, bounty, cid, anonymous);
        Assert.True(id != null, b.Url + " " + b.Html);
        return id;
    }

    /// <summary>The newest mail to the address, its quoted-printable line breaks and "=3D" undone.</summary>
    public static string Mail(this SiteFixture site, string to) =>
        Regex.Replace(site.Mails().Last(m => m.Contains("To: " + to)), @"=\r?\n", "").Replace("=3D", "=");
}
