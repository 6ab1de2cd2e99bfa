/*
 * Tests of the public portal pages, run against the site copy that every class in the "site"
 * collection shares. Each test creates its own members, questions and shares under fresh names
 * from NewName and Ask. It then reads pages with an anonymous browser and looks only for those
 * names or question ids, because the shared database also holds other tests' data. Replies from
 * the AjaxPor handlers are read through Re, and home page blocks are cut out by Block.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using Xunit;

namespace Minedor.Tests;

/// <summary>The public portal: home page and its blocks, questions by category, category map, search, RSS, embeds, ads.</summary>
[Collection("site")]
public class PortalTests(SiteFixture site)
{
    /// <summary>
    /// A share of the member in the seeded category, audited. Written to the database: the share form
    /// (membersharedetail.aspx) and its audit (admin/usersharelist.aspx) are pages of other jobs.
    /// </summary>
    int AddShare(string user, string title)
    {
        // Random.Next excludes its upper bound, so the id always has seven digits, from 1000000 to
        // 9999998.
        int id = Random.Shared.Next(1000000, 9999999);
        // The sqlite3 command line tool gets the copy's database path and one insert statement as
        // separate arguments. IsAudit is 1 and IaskCat is I00001, so the share counts as audited
        // and sits in the seeded category.
        var psi = new ProcessStartInfo("sqlite3") { ArgumentList = { Path.Combine(site.WebRoot, "App_Data", "minedor.db"),
            $"insert into Usershare (Shareid,Username,ShareTitle,ShareTime,ShareComment,IsAudit,IaskCat) values ({id},'{user}','{title}',datetime('now','localtime'),'{title}',1,'I00001')" } };
        using var p = Process.Start(psi);
        p.WaitForExit();
        // A nonzero exit code from sqlite3 fails the calling test before it looks at any page.
        Assert.Equal(0, p.ExitCode);
        return id;
    }

    /// <summary>The values of an AjaxXML reply, &lt;root&gt;&lt;re&gt;..&lt;/re&gt;&lt;/root&gt;.</summary>
    static string[] Re(string xml) => XDocument.Parse(xml).Descendants("re").Select(e => e.Value).ToArray();

    /// <summary>The html of the DataList whose id ends in the given one.</summary>
    static string Block(string html, string id) =>
        Regex.Match(html, "<table id=\"[^\"]*" + id + "\".*?</table>", RegexOptions.Singleline).Value;

    [Fact]
    public void Unlicensed_access_edition_renders_template_pages_with_the_vendor_ad()
    {
        var v = site.NewBrowser();
        v.Get("default.aspx");
        Assert.Equal(HttpStatusCode.OK, v.Status);
        Assert.DoesNotContain("您未授权使用正式版本", v.Html);
        Assert.Contains("已解决的问题", v.Html);
        Assert.Contains("专业<font color='red'>爱问系统</font>提供商", v.Html);

        // EscapeDataString percent-encodes the UTF-8 bytes of the Chinese keyword for the query
        // string.
        v.Get("AjaxPor/userlogin.aspx?act=getadwords&objspan=ad&adwords=" + Uri.EscapeDataString("问吧"));
        var re = Re(v.Html);
        Assert.Equal("ad", re[0]);
        Assert.Contains("专业<font color='red'>爱问系统</font>提供商", re[1]);

        v.Get("AjaxPor/ajax.aspx?act=adver&objspan=slot&adverid=X00000");
        // For adverid X00000 the reply holds only the span name and an empty string.
        Assert.Equal(new[] { "slot", "" }, Re(v.Html));
    }

    [Fact]
    public void Home_page_shows_new_questions_and_shares_in_its_blocks_and_its_category_link_lists_them()
    {
        string name = NewName("p"), t = NewName("w");
        var m = site.NewMember(name);
        string id = Ask(m, t + "首页问题");
        AddShare(name, t + "首页分享");

        var v = site.NewBrowser();
        // An empty path requests the base URI, the site root.
        v.Get("");
        Assert.Contains("iaskdetail.aspx?id=" + id, Block(v.Html, "asklist_dllist"));
        Assert.Contains(t + "首页分享", Block(v.Html, "sharelist_dllist"));
        Assert.Contains("userinfo.aspx?u=", Block(v.Html, "userlist_dllist"));
        Assert.Contains("网站公告", v.Html);
        Assert.Contains("txt_username", v.Html);

        // Follows the I00001 link taken from the category block. If that link is missing, Value is
        // "" and the root page loads again, so the next assert fails.
        v.Get(Regex.Match(Block(v.Html, "iaskcat_dlCatList"), "href=\"(iasklist\\.aspx\\?cid=I00001)\"").Groups[1].Value);
        // Questions are linked as static q{id}.html pages in the category list.
        Assert.Contains("q" + id + ".html", v.Html);
        Assert.Contains("综合", v.Html);
    }

    [Fact]
    public void Category_tabs_home_blocks_rss_and_related_answers_filter_questions_by_state()
    {
        string t = NewName("w");
        var asker = site.NewMember(NewName("p"));
        var answerer = site.NewMember(NewName("p"));
        // Three questions share the prefix t, and only the open one is asked with a third argument
        // of 10.
        string open = Ask(asker, t + "待解决", 10), closed = Ask(asker, t + "已关闭"), solved = Ask(asker, t + "已解决");
        // The asker closes this question without an answer.
        asker.Get($"iaskdetail.aspx?id={closed}&act=noanswer");
        answerer.Post($"iaskdetail.aspx?id={solved}&act=addanswer", new Dictionary<string, string> { ["answer"] = "答案", ["rawurl"] = "" });
        // The new answer's id is read from its best{n} element id and then used by makebest to
        // mark the question solved.
        string answer = Regex.Match(answerer.Html, "id=\"best(\\d+)\"").Groups[1].Value;
        asker.Get($"iaskdetail.aspx?id={solved}&act=makebest&answerid={answer}&comment=ok");

        var v = site.NewBrowser();
        // Returns, in the fixed order open, closed, solved, the ids whose link appears on the
        // page. Assert.Equal therefore checks both which questions are listed and which are not.
        string[] Listed(string url)
        {
            v.Get(url);
            return new[] { open, closed, solved }.Where(id => v.Html.Contains("q" + id + ".html")).ToArray();
        }
        Assert.Equal(new[] { open, closed, solved }, Listed("iasklist.aspx?cid=I00001"));
        Assert.Equal(new[] { open }, Listed("iasklist.aspx?cid=I00001&state=1"));
        Assert.Equal(new[] { solved }, Listed("iasklist.aspx?cid=I00001&state=2"));
        Assert.Equal(new[] { open }, Listed("iasklist.aspx?cid=I00001&orderby=AskIntegral"));
        Assert.Empty(Listed("iasklist.aspx?cid=I00001&istitle=true"));

        v.Get("default.aspx");
        // The leading underscore keeps the "_asklist_dllist" block distinct from the
        // "solvedlist_dllist" block.
        string openBlock = Block(v.Html, "_asklist_dllist"), solvedBlock = Block(v.Html, "solvedlist_dllist");
        // The trailing quote prevents a prefix match: id 12 would otherwise match a link to id
        // 123.
        Assert.Contains("id=" + open + "\"", openBlock);
        Assert.DoesNotContain("id=" + solved + "\"", openBlock);
        Assert.Contains("id=" + solved + "\"", solvedBlock);
        Assert.DoesNotContain("id=" + open + "\"", solvedBlock);

        v.Get("rss20.aspx?cid=I00001");
        Assert.Equal("text/xml", v.ContentType);
        var links = XDocument.Parse(v.Html).Descendants("item").Select(i => (string)i.Element("link")).ToList();
        Assert.Contains(links, l => l.EndsWith("id=" + open));
        Assert.Contains(links, l => l.EndsWith("id=" + solved));
        // The feed lists the open and solved questions but not the closed one.
        Assert.DoesNotContain(links, l => l.EndsWith("id=" + closed));

        // Related answers are looked up by the keyword t. Their links end in a single quote, and
        // only the solved question appears.
        v.Get($"AjaxPor/userlogin.aspx?act=getasklist&objspan=rel&skey={t}&pagesize=10&pageindex=1");
        var re = Re(v.Html);
        Assert.Equal("rel", re[0]);
        Assert.Contains("id=" + solved + "'", re[1]);
        Assert.DoesNotContain("id=" + open + "'", re[1]);
    }

    [Fact]
    public void Category_map_links_every_root_category_of_the_category_picker()
    {
        var v = site.NewBrowser();
        v.Get("AjaxPor/userlogin.aspx?act=getcid&parid=000000&leval=0");
        var re = Re(v.Html);
        Assert.Equal("class0", re[0]);
        // Each value='...' in the returned html is taken as a root category id. The seeded I00001
        // must be one of them.
        var cats = Regex.Matches(re[1], "value='([^']+)'").Select(m => m.Groups[1].Value).ToList();
        Assert.Contains("I00001", cats);

        v.Get("catmap.aspx");
        foreach (var c in cats)
            Assert.Contains("href=\"iasklist.aspx?cid=" + c + "\"", v.Html);
    }

    [Fact]
    public void Search_finds_a_question_by_a_title_word_and_the_share_tab_finds_a_share()
    {
        string name = NewName("p"), t = NewName("w");
        var m = site.NewMember(name);
        string id = Ask(m, "如何" + t + "入门");
        int share = AddShare(name, t + "学习资料");

        var v = site.NewBrowser();
        v.Get("iasksearch.aspx?word=" + t + "&state=2");
        // With state=2 the still-open question is not found.
        Assert.DoesNotContain("q" + id + ".html", v.Html);
        // The state=1 tab link's href is html-encoded in the page, so &amp; is decoded before the
        // request.
        v.Get(WebUtility.HtmlDecode(Regex.Match(v.Html, "<a href=\"([^\"]*state=1)\">待解决的问题</a>").Groups[1].Value));
        Assert.Contains("q" + id + ".html", v.Html);
        // The search word is wrapped in a colored font tag in the results.
        Assert.Contains("<font color='#c60a00'>" + t + "</font>", v.Html);

        // The share tab keeps the search word and lists shares, not questions.
        v.Get(Regex.Match(v.Html, "<a href=\"(usershare\\.aspx\\?word=[^\"]*)\">").Groups[1].Value);
        Assert.Contains("usersharedetail.aspx?id=" + share + "'", v.Html);
        Assert.DoesNotContain("q" + id + ".html", v.Html);
    }

    [Fact]
    public void Search_results_page_through_the_pager()
    {
        string t = NewName("w");
        var m = site.NewMember(NewName("p"));
        // Eleven questions with one prefix give one full page of ten results and one question left
        // over.
        var ids = Enumerable.Range(1, 11).Select(i => Ask(m, t + "问题" + i)).ToList();

        var v = site.NewBrowser();
        v.Get("iasksearch.aspx?word=" + t + "&state=1");
        var first = ids.Where(id => v.Html.Contains("q" + id + ".html")).ToList();
        Assert.Equal(10, first.Count);
        // The pager shows the total of 11.
        Assert.Contains("共11", v.Html);

        // The event target of the lbtnNext button is read from its __doPostBack call. The regex
        // accepts the quote either raw or encoded as &#39;.
        string next = Regex.Match(v.Html, @"__doPostBack\((?:&#39;|')([^&']*lbtnNext)").Groups[1].Value;
        v.PostForm(new Dictionary<string, string>(), next);
        var second = ids.Where(id => v.Html.Contains("q" + id + ".html")).ToList();
        Assert.Single(second);
        // The second page shows the single remaining question, one not on the first page.
        Assert.DoesNotContain(second[0], first);
    }

    [Fact]
    public void Embed_script_writes_the_categories_and_the_questions_of_a_category_or_a_user()
    {
        string name = NewName("p"), t = NewName("w");
        var m = site.NewMember(name);
        string id = Ask(m, t + "嵌入");

        var v = site.NewBrowser();
        // With js=1 the reply is a document.write call around a <ul> list.
        v.Get("mc/script.aspx?type=ask&js=1&class=I00001&state=1&count=5&isintro=0");
        Assert.StartsWith("document.write('<ul><li>", v.Html);
        Assert.Contains("iaskdetail.aspx?id=" + id, v.Html);
        v.Get($"mc/script.aspx?type=user&js=1&usrname={name}&num=5");
        Assert.Contains("iaskdetail.aspx?id=" + id, v.Html);
        v.Get("mc/script.aspx?type=user&js=1&usrname=" + NewName("p") + "&num=5");
        // A fresh user name with no questions gives an empty list.
        Assert.Equal("document.write('<ul></ul>');", v.Html);
        v.Get("mc/script.aspx?type=class&showchild=true&js=0&parid=000000&parcount=0&childcount=0&colomcount=3");
        // With js=0 the category table is assigned to c rather than written.
        Assert.StartsWith("c='<TABLE>", v.Html);
        Assert.Contains("iasklist.aspx?cid=I00001", v.Html);
    }

    [Fact]
    public void Rss_feed_shows_in_a_browser_through_its_stylesheet()
    {
        string t = NewName("w"), id = Ask(site.NewMember(NewName("p")), t + "样式");
        var v = site.NewBrowser();
        var feed = XDocument.Parse(v.Get("rss20.aspx"));
        var xsl = new XslCompiledTransform();
        // The first href="..." in the feed text is taken as the stylesheet link. It is fetched and
        // compiled with XslCompiledTransform.
        xsl.Load(XmlReader.Create(new StringReader(v.Get(Regex.Match(feed.ToString(), "href=\"([^\"]+)\"").Groups[1].Value))));
        var html = new StringWriter();
        // The feed is transformed locally, as a browser applying the stylesheet would.
        xsl.Transform(feed.CreateReader(), null, html);
        Assert.Contains("<h2>Minedor问吧</h2>", html.ToString());
        // Each item title ends with its state in brackets, and the brackets are escaped in the
        // regex.
        Assert.Matches($"<a href=\"[^\"]*/iaskdetail.aspx\\?id={id}\">{t}样式\\[待解决\\]</a>", html.ToString());
    }

    [Fact]
    public void Rss_reader_reads_the_feed_of_this_site()
    {
        string t = NewName("w");
        // The & in the title checks that escaping survives the feed and the reader.
        Ask(site.NewMember(NewName("p")), "Q&A " + t + "订阅");

        var v = site.NewBrowser();
        v.Get("AjaxPor/rssread.aspx?objspan=rss&num=20&rssurl=" + Uri.EscapeDataString(new Uri(site.BaseUri, "rss20.aspx?cid=I00001").ToString()));
        var re = Re(v.Html);
        Assert.Equal("rss", re[0]);
        // The reader's html keeps the & escaped as &amp;.
        Assert.Contains(">Q&amp;A " + t + "订阅[待解决]</a>", re[1]);

        v.Get("AjaxPor/rssread.aspx?objspan=rss&rssurl=" + Uri.EscapeDataString(new Uri(site.BaseUri, "sysinfo.aspx?id=2").ToString()));
        // A page that is not a feed gives "no data".
        Assert.Equal(new[] { "rss", "no data" }, Re(v.Html));
    }
}
