using System.Net;
using System.Text.RegularExpressions;

namespace Minedor.Tests;

/// <summary>One visitor: keeps cookies, follows redirects, fills WebForms forms.</summary>
public sealed class Browser
{
    readonly HttpClient http;
    public Uri BaseUri { get; }
    /// <summary>Address of the last page after redirects.</summary>
    public Uri Url { get; private set; }
    public HttpStatusCode Status { get; private set; }
    public string Html { get; private set; } = "";
    public string ContentType { get; private set; } = "";

    public Browser(Uri baseUri)
    {
        BaseUri = baseUri;
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
        { BaseAddress = baseUri, Timeout = TimeSpan.FromSeconds(60) };
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Requests path as the script of the page at referer does (an XMLHttpRequest sends the page's address).</summary>
    public string Get(string path, Uri referer) =>
        Send(new HttpRequestMessage(HttpMethod.Get, path) { Headers = { Referrer = referer } });

    public byte[] GetBytes(string path)
    {
        var r = http.GetAsync(path).Result;
        Status = r.StatusCode;
        ContentType = r.Content.Headers.ContentType?.MediaType ?? "";
        return r.Content.ReadAsByteArrayAsync().Result;
    }

    public string Post(string path, IDictionary<string, string> fields) =>
        Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(fields) });

    /// <summary>
    /// Loads the page at path, then posts its form back with its own fields and the given ones.
    /// A given name matches a field named so, or one ending in "$name" (a control inside a naming container);
    /// a null value leaves the field out (an unticked check box).
    /// </summary>
    public string PostBack(string path, IDictionary<string, string> fields, string eventTarget = null)
    {
        Get(path);
        return PostForm(fields, eventTarget);
    }

    /// <summary>Posts the current page's form back.</summary>
    public string PostForm(IDictionary<string, string> fields, string eventTarget = null) =>
        Post(FormTarget().ToString(), Filled(fields, eventTarget));

    /// <summary>Posts the current page's form back as multipart/form-data, with a file (or none: fileName "") in the file
    /// input fileField.</summary>
    public string PostFile(IDictionary<string, string> fields, string fileField, string fileName, byte[] data, string eventTarget = null)
    {
        var content = new MultipartFormDataContent();
        foreach (var kv in Filled(fields, eventTarget)) content.Add(new StringContent(kv.Value), kv.Key);
        var file = new ByteArrayContent(data);
        // a file input left empty still sends its part, with filename=""
        file.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
        { Name = "\"" + (AllNames(Html).FirstOrDefault(k => k == fileField || k.EndsWith("$" + fileField)) ?? fileField) + "\"", FileName = "\"" + fileName + "\"" };
        content.Add(file);
        return Send(new HttpRequestMessage(HttpMethod.Post, FormTarget()) { Content = content });
    }

    Dictionary<string, string> Filled(IDictionary<string, string> fields, string eventTarget)
    {
        var form = FormFields(Html);
        foreach (var kv in fields)
        {
            string name = form.Keys.FirstOrDefault(k => k == kv.Key)
                ?? form.Keys.FirstOrDefault(k => k.EndsWith("$" + kv.Key))
                ?? AllNames(Html).FirstOrDefault(k => k == kv.Key || k.EndsWith("$" + kv.Key))
                ?? kv.Key;
            if (kv.Value == null) form.Remove(name);
            else form[name] = kv.Value;
        }
        if (eventTarget != null)
            form["__EVENTTARGET"] = AllNames(Html).FirstOrDefault(k => k == eventTarget || k.EndsWith("$" + eventTarget)) ?? eventTarget;
        return form;
    }

    Uri FormTarget()
    {
        // the server form (method post), not a plain search form before it
        var action = Regex.Match(Regex.Match(Html, "<form[^>]*method=\"post\"[^>]*>", RegexOptions.IgnoreCase).Value, "action=\"([^\"]*)\"");
        return action.Success ? new Uri(Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : Url;
    }

    /// <summary>The name of the form field whose name ends in "$id" in the table row that shows the given text
    /// (e.g. the ChkSel check box of a list row).</summary>
    public string RowField(string rowText, string id)
    {
        foreach (Match row in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            if (row.Groups[1].Value.Contains(rowText))
            {
                var m = Regex.Match(row.Groups[1].Value, "name=\"([^\"]*\\$" + id + ")\"");
                if (m.Success) return m.Groups[1].Value;
            }
        throw new InvalidOperationException("no row with " + rowText + " and a field " + id);
    }

    /// <summary>Reads the captcha the server keeps for this visitor.</summary>
    public string Captcha()
    {
        GetBytes("RandomImg.aspx");
        return http.GetStringAsync("validnum.aspx").Result.Trim();
    }

    string Send(HttpRequestMessage req)
    {
        var r = http.SendAsync(req).Result;
        Status = r.StatusCode;
        Url = r.RequestMessage.RequestUri;
        ContentType = r.Content.Headers.ContentType?.MediaType ?? "";
        Html = r.Content.ReadAsStringAsync().Result;
        return Html;
    }

    /// <summary>Values the form sends as it stands: text and hidden inputs, checked boxes, selected options.</summary>
    static Dictionary<string, string> FormFields(string html)
    {
        var d = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string tag = m.Value, name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLower();
            if (name == null || type is "submit" or "button" or "image" or "file" or "reset") continue;
            if ((type is "checkbox" or "radio") && !Regex.IsMatch(tag, @"\schecked", RegexOptions.IgnoreCase)) continue;
            d[name] = WebUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
        }
        foreach (Match m in Regex.Matches(html, "<select([^>]*name=\"([^\"]+)\"[^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var opt = Regex.Match(m.Groups[3].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
            // a list that allows several choices sends nothing when none is chosen; a drop-down sends its first option
            if (!opt.Success && !Regex.IsMatch(m.Groups[1].Value, @"\smultiple", RegexOptions.IgnoreCase))
                opt = Regex.Match(m.Groups[3].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            if (opt.Success) d[m.Groups[2].Value] = WebUtility.HtmlDecode(opt.Groups[1].Success ? opt.Groups[1].Value : opt.Groups[2].Value);
        }
        foreach (Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            d[m.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", "")); // a newline right after <textarea> is not part of the text
        return d;
    }

    static IEnumerable<string> AllNames(string html) =>
        Regex.Matches(html, "name=\"([^\"]+)\"").Select(m => m.Groups[1].Value);

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups[1].Value : null;
    }
}
