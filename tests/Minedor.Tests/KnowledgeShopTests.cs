/*
 * Exercises the running site end to end through browser sessions from the shared site fixture,
 * covering member file shares, experts, articles, topics, the points ranking, the gift cart and
 * friend-link applications. Each test makes fresh names so it does not clash with other tests on
 * the same site. Members act through the public and member pages, and the administrator session
 * creates or audits what only an administrator can. Results are read back from the rendered HTML
 * with regular expressions. Point totals come from the users.aspx ranking, so expected numbers
 * build on the 20 points a new member starts with.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// Knowledge shares, experts, articles and topics, the points ranking, the gift shop and the friend-link application.
/// The data only the administrator makes (share audit, expert, article, topic, gift) is made through the admin pages.
/// </summary>
[Collection("site")]
public class KnowledgeShopTests(SiteFixture site)
{
    [Fact]
    public void Member_shares_a_file_that_another_finds_votes_comments_and_downloads_for_points()
    {
        // Fresh names keep this share and its two members apart from anything other tests have
        // left on the shared site.
        string author = NewName(), reader = NewName(), title = "share " + NewName();
        var a = site.NewMember(author);
        // The share asks 5 points per download, which is what moves the author from 20 to 25 and
        // the reader from 20 to 15 at the end.
        int id = CreateShare(a, title, "notes.txt", "the shared notes", "5");
        // The share stays hidden from other members until the administrator ticks the audit box;
        // the refusals test shows a guest getting 内容不存在 for an unaudited share.
        site.Admin().PostBack("admin/usersharedetail.aspx?id=" + id, new Dictionary<string, string> { ["chkIsAudit"] = "on", ["Button1"] = "修改内容" });

        var b = site.NewMember(reader);
        Assert.Contains("usersharedetail.aspx?id=" + id + "'", b.Get("usersharelist.aspx"));
        Assert.Contains(title, b.Get("usersharedetail.aspx?id=" + id));
        // Follows the author link on the detail page, taking the first Userinfo.aspx href found in
        // the HTML.
        b.Get(Regex.Match(b.Html, "href='(Userinfo\\.aspx\\?u=[^']*)'").Groups[1].Value);
        Assert.EndsWith("/userinfo.aspx?u=" + author, b.Url.ToString());
        // The response to the first yes-vote shows the count of 1 and, on the same page, the
        // notice that this member has already voted.
        Assert.Contains("有用(1)", b.Get("usersharedetail.aspx?id=" + id + "&act=voteyes"));
        Assert.Contains("您已经评价过了", b.Html);
        b.Post("usersharedetail.aspx?id=" + id + "&act=app", new Dictionary<string, string> { ["appcontent"] = "thanks a lot" });
        // Comments are read through the Ajax endpoint with the detail page's URL passed along,
        // asking for page 1 of 10 entries for this share.
        Assert.Contains("thanks a lot", b.Get($"AjaxPor/userlogin.aspx?act=getapplist&objspan=applist&type=0&askid={id}&pagesize=10&pageindex=1", b.Url));

        // The download action renders a link to the stored copy under upload/. The captured path
        // is fetched to prove its body equals the uploaded text.
        b.Get("usersharedetail.aspx?id=" + id + "&act=download");
        string file = Regex.Match(b.Html, "href=\"/(upload/[^\"]+)\" class=\"share_file\"").Groups[1].Value;
        Assert.Equal("the shared notes", b.Get(file));
        // Expected totals: 20 + 5 = 25 for the author and 20 − 5 = 15 for the reader.
        Assert.Equal(25, Points(author));
        Assert.Equal(15, Points(reader));
    }

    [Fact]
    public void Share_refusals_get_the_codes_messages()
    {
        var guest = site.NewBrowser();
        guest.Get("membersharedetail.aspx");
        Assert.Contains("请先登录", guest.Html);

        var a = site.NewMember(NewName());
        a.Get("membersharedetail.aspx");
        // An upload with an empty file name and no bytes is refused with the wrong-format alert.
        a.PostFile(new Dictionary<string, string>(), "fileUpload", "", Array.Empty<byte>(), "upload$btnUpload");
        Assert.Contains("alert('文件格式不对')", a.Html);
        a.PostBack("membersharedetail.aspx", new Dictionary<string, string> { ["txttitle"] = "", ["txtcontent"] = "text", ["Button1"] = "提交分享" });
        Assert.Contains("标题不能为空", a.Html);
        a.PostBack("membersharedetail.aspx", new Dictionary<string, string> { ["txttitle"] = "a title", ["txtcontent"] = "", ["Button1"] = "提交分享" });
        Assert.Contains("内容不能为空", a.Html);

        // Left unaudited on purpose, so the guest gets 内容不存在 and a different member is refused
        // editing it.
        int id = CreateShare(a, "pending " + NewName(), "a.txt", "x", "2");
        Assert.Contains("内容不存在", guest.Get("usersharedetail.aspx?id=" + id));
        var other = site.NewMember(NewName());
        Assert.Contains("这不是您发布的共享", other.Get("membersharedetail.aspx?id=" + id));
    }

    [Fact]
    public void Member_lists_their_pending_shares_and_deletes_the_checked_one()
    {
        string title = "mine " + NewName();
        var a = site.NewMember(NewName());
        CreateShare(a, title, "a.txt", "x", "0");
        a.Get("member_myshare.aspx");
        // A share that has not been audited is listed with the 待审核 status.
        Assert.Contains("待审核", Row(a.Html, title));
        // Deleting with no box ticked is refused before anything is removed.
        a.PostForm(new Dictionary<string, string> { ["btn_del"] = "删除选中" });
        Assert.Contains("没有选中要删除的项", a.Html);
        // Ticks only the checkbox in this share's row, so exactly one item is reported deleted.
        a.PostForm(new Dictionary<string, string> { [a.RowField(title, "chksell")] = "on", ["btn_del"] = "删除选中" });
        Assert.Contains("删除1条信息成功", a.Html);
        Assert.DoesNotContain(title, a.Get("member_myshare.aspx"));
    }

    [Fact]
    public void Audited_expert_is_listed_with_their_profile_and_an_unaudited_one_is_not()
    {
        string expert = NewName(), pending = NewName();
        site.NewMember(expert);
        site.NewMember(pending);
        // One expert is audited and one is not. The list and detail pages must show the first and
        // hide the second.
        MakeExpert(expert, "网络技术", true);
        MakeExpert(pending, "烹饪", false);

        var b = site.NewBrowser();
        // A large page size keeps the new expert on the first page however many experts earlier
        // tests have added.
        b.Get("poweruserlist.aspx?pagesize=1000");
        Assert.Contains("poweruserdetail.aspx?u=" + expert, b.Html);
        Assert.DoesNotContain("poweruserdetail.aspx?u=" + pending, b.Html);
        b.Get("poweruserdetail.aspx?u=" + expert);
        Assert.Contains("专长: <span style='color:#666666'>网络技术</span>", b.Html);
        Assert.Contains("intro of " + expert, b.Html);
        Assert.Contains("页面不存在", b.Get("poweruserdetail.aspx?u=" + pending));
    }

    [Fact]
    public void Article_added_by_the_administrator_is_listed_and_readable()
    {
        string title = "article " + NewName();
        var admin = site.Admin();
        admin.PostBack("admin/articledetail.aspx?cid=A00001", new Dictionary<string, string>
        {
            ["txt_title"] = title, ["txt_content"] = "<p>body of " + title + "</p>", ["Button1"] = "添加",
        });

        var b = site.NewBrowser();
        // Reaches the list through the home page's 文章 link rather than a typed URL, so the menu
        // link is checked too.
        b.Get(Regex.Match(b.Get("default.aspx"), "<a href=\"([^\"]*)\">文章</a>").Groups[1].Value);
        Assert.EndsWith("/articlelist.aspx", b.Url.AbsolutePath);
        // Captures the numeric id from the list link whose text starts with this article's title;
        // an empty id would make the next page load fail.
        string id = Regex.Match(b.Html, @"articleview\.aspx\?artid=(\d+)'>" + title).Groups[1].Value;
        b.Get("articleview.aspx?artid=" + id);
        Assert.Contains("<span id=\"ctl00_label_title\">" + title + "</span>", b.Html);
        Assert.Contains("<p>body of " + title + "</p>", b.Html);
        Assert.Contains("articlelist.aspx?catid=A00001", b.Html);
        b.Get("articlelist.aspx?catid=A00001");
        b.PostForm(F(), "ctl00$WebPPager1$btnGo");   // the pager's GO keeps the category's name
        Assert.Contains("--网站公告</title>", b.Html);
    }

    [Fact]
    public void Topic_with_its_sub_topics_shows()
    {
        string title = "topic " + NewName();
        var admin = site.Admin();
        admin.PostBack("admin/topic_add.aspx", new Dictionary<string, string>
        {
            ["txt_title"] = title, ["txtTopicSummary"] = "summary of the topic", ["txtTopicManager"] = "admin", ["Button1"] = "添加",
        });
        var b = site.NewBrowser();
        // The topic id is taken from the list link text; sub-topics below are added under it.
        string tid = Regex.Match(b.Get("topiclist.aspx"), @"topicview\.aspx\?tid=(\w+)'>" + title).Groups[1].Value;
        foreach (var sub in new[] { "first part", "second part" })
            admin.PostBack("admin/subtopic_detail.aspx?tid=" + tid, new Dictionary<string, string>
            {
                ["txt_title"] = sub, ["txtTopicSummary"] = "about " + sub, ["txtkeyword"] = "kw1,kw2", ["txtSortID"] = "0", ["Button1"] = "添加",
            });

        b.Get("topicview.aspx?tid=" + tid);
        Assert.Contains(title + "</b><br/>summary of the topic", b.Html);
        Assert.Contains("<div class=\"tit_1\"> first part</div>", b.Html);
        Assert.Contains("<div class=\"tit_1\"> second part</div>", b.Html);
        Assert.Contains("iasksearch.aspx?word=kw1", b.Html);
    }

    [Fact]
    public void Ranking_orders_members_by_points()
    {
        // A random six-digit tag goes into all three names, so the username filter on users.aspx
        // returns just these members.
        string tag = Random.Shared.Next(100000, 999999).ToString();
        site.NewMember("a" + tag);
        site.NewMember("b" + tag);
        // c registers on b's referral link: b gets the introduction points
        var c = site.NewBrowser();
        Reg(c, "c" + tag, ("r", "b" + tag));

        // Each captured row gives the username and its points, in the order the ranking page lists
        // them.
        var rows = Regex.Matches(site.NewBrowser().Get("users.aspx?username=" + tag), @"<td>\d+</td><td><a href=""userinfo\.aspx\?u=(\w+)"">\w+</a></td><td>(\d+)</td>")
            .Select(m => (m.Groups[1].Value, int.Parse(m.Groups[2].Value))).ToList();
        // The referrer b has 30 points (20 on registering plus the introduction points), so b is
        // ranked first, ahead of a and c with 20 each.
        Assert.Equal(("b" + tag, 30), rows[0]);
        Assert.Equal(new[] { 30, 20, 20 }, rows.Select(r => r.Item2));
    }

    [Fact]
    public void Member_fills_a_cart_with_two_gifts_changes_it_and_orders()
    {
        string pen = "pen " + NewName(), cup = "cup " + NewName();
        // The pen gets two price tiers, 5 points and 3 points plus 2.5 money; the cup has one tier
        // of 4 points.
        string penId = MakeGift(pen, (5, "0"), (3, "2.5")), cupId = MakeGift(cup, (4, "0"));
        var m = site.NewMember(NewName());
        m.Get("presentlist.aspx?catid=");
        Assert.Contains("Presentcat.aspx?goodsid=" + penId, m.Html);
        m.Get("presentdetail.aspx?goodsid=" + cupId);
        Assert.Contains(cup, m.Html);
        // An unknown gift id answers with a script that sends the browser back to the gift list.
        Assert.Contains("window.location='Presentlist.aspx'", m.Get("presentdetail.aspx?goodsid=none"));
        Assert.Contains("presentdetail.aspx?goodsid=" + penId, m.Get("Presentlist.aspx"));
        m.Get("Presentcat.aspx?goodsid=" + penId);
        m.Get("Presentcat.aspx?goodsid=" + cupId);
        // One pen at 5 plus one cup at 4 gives 9.
        Assert.Equal("9", AllPoint(m.Html));

        m.PostForm(new Dictionary<string, string> { [m.RowField(pen, "txtNum")] = "2", [m.RowField(pen, "btnModify")] = "修改" });
        // Two pens at 5 plus one cup at 4 gives 14.
        Assert.Equal("14", AllPoint(m.Html));
        // Finds the option value of the 3-point tier in the pen's row, so the tier can be chosen
        // by its value.
        string tier = Regex.Match(Row(m.Html, pen), @"<option[^>]*value=""(\d+)"">3积分</option>").Groups[1].Value;
        m.PostForm(new Dictionary<string, string> { [m.RowField(pen, "drpprice")] = tier, [m.RowField(pen, "btnModify")] = "修改" });
        // Two pens at 3 plus one cup at 4 gives 10, and the 3-point option is rendered selected
        // afterwards.
        Assert.Equal("10", AllPoint(m.Html));
        Assert.Contains("<option selected=\"selected\" value=\"" + tier + "\">3积分</option>", Row(m.Html, pen));
        m.PostForm(new Dictionary<string, string> { [m.RowField(pen, "txtNum")] = "", [m.RowField(pen, "btnModify")] = "修改" });
        Assert.Equal("10", AllPoint(m.Html));   // a cleared number changes nothing

        // 4 cups and 2 pens cost 22 points, more than the 20 a new member has
        m.PostForm(new Dictionary<string, string> { [m.RowField(cup, "txtNum")] = "4", [m.RowField(cup, "btnModify")] = "修改" });
        // With 2 × 3 + 4 × 4 = 22 the order is refused for lack of points.
        Order(m);
        Assert.Contains("alert('您的积分不足", m.Html);
        m.Get("Presentcat.aspx");
        m.PostForm(new Dictionary<string, string> { [m.RowField(cup, "btnDel")] = "删除" });
        // Removing the cups leaves 2 × 3 = 6 points, which the member's 20 cover.
        Assert.Equal("6", AllPoint(m.Html));

        Order(m);
        Assert.Contains("您的兑换已提交", m.Html);
        Assert.Contains("您的购物车是空的", m.Get("Presentcat.aspx"));
        // After ordering, the cart is empty and the order page reports an order still waiting to
        // be handled.
        Assert.Contains("还有未处理的订单", m.Get("presentorder.aspx"));
        var guest = site.NewBrowser();
        guest.Get("Presentcat.aspx");
        Assert.Contains("login.aspx?msg=", guest.Url.ToString());
    }

    [Fact]
    public void Friend_link_application_is_stored_and_shows_in_the_links_block_once_audited()
    {
        string name = "site " + NewName();
        var v = site.NewBrowser();
        v.Get("default.aspx");
        Assert.Contains("action=\"mc/Default.aspx?act=addlink\"", v.Html);
        // An empty site name is refused; the logo is left empty in every application.
        v.Post("mc/Default.aspx?act=addlink", new Dictionary<string, string> { ["link"] = "", ["linkurl"] = "http://x.example", ["logo"] = "" });
        Assert.Contains("内容不能为空", v.Html);
        v.Post("mc/Default.aspx?act=addlink", new Dictionary<string, string> { ["link"] = name, ["linkurl"] = "http://friend.example", ["logo"] = "" });
        Assert.Contains("申请已提交", v.Html);
        // A second application from the same visitor right after the first is refused as too
        // frequent, even with a different name.
        v.Post("mc/Default.aspx?act=addlink", new Dictionary<string, string> { ["link"] = name + "2", ["linkurl"] = "http://friend.example", ["logo"] = "" });
        Assert.Contains("操作太频繁", v.Html);

        var admin = site.Admin();
        // The administrator's list row for the site supplies the record id needed to audit it.
        string id = Regex.Match(Row(admin.Get("admin/linkslist.aspx"), name), @"id=(\d+)").Groups[1].Value;
        // Before the audit the name is absent from the home page; after it the name appears.
        Assert.DoesNotContain(name, site.NewBrowser().Get("default.aspx"));
        admin.PostBack("admin/LinksDetail.aspx?id=" + id, new Dictionary<string, string> { ["drpIsAudit"] = "True", ["btnPost"] = "编辑" });
        Assert.Contains(name, site.NewBrowser().Get("default.aspx"));
    }

    /// <summary>Uploads a file on membersharedetail.aspx, fills in the share and saves it; answers the new share's id.</summary>
    static int CreateShare(Browser b, string title, string fileName, string fileText, string points)
    {
        // The upload goes through the share page's own upload control. On success the stored path
        // fills the txtsharefile field, which the following form post saves with the share.
        b.Get("membersharedetail.aspx");
        b.PostFile(new Dictionary<string, string>(), "fileUpload", fileName, System.Text.Encoding.UTF8.GetBytes(fileText), "upload$btnUpload");
        Assert.Contains("上载成功", b.Html);
        Assert.Matches("value=\"upload/[^\"]+\" name=\"txtsharefile\"", b.Html);
        b.PostForm(new Dictionary<string, string> { ["txttitle"] = title, ["txtcontent"] = "about " + title, ["downloadpoint"] = points, ["Button1"] = "提交分享" });
        Assert.Contains("共享保存成功", b.Html);
        // The saved share's id is read from the aid value in the final URL's query; a missing
        // value makes int.Parse throw and fails the calling test.
        return int.Parse(Regex.Match(b.Url.Query, @"aid=(\d+)").Groups[1].Value);
    }

    void MakeExpert(string name, string comment, bool audited)
    {
        var fields = new Dictionary<string, string>
        {
            ["txtPowerUserName"] = name, ["txtComment"] = comment, ["txtPowerUserIntro"] = "intro of " + name, ["Button1"] = "添加",
        };
        // The audit box is sent only for audited experts.
        if (audited) fields["chkIsAudit"] = "on";
        site.Admin().PostBack("admin/iaskpoweruserdetail.aspx", fields);
    }

    /// <summary>Adds a gift on the admin's gift page, then its price tiers for members; answers the gift's id.</summary>
    string MakeGift(string name, params (int point, string money)[] prices)
    {
        var admin = site.Admin();
        admin.PostBack("admin/shop_pgoodsdetail.aspx", new Dictionary<string, string>
        {
            ["txt_title"] = name, ["txt_num"] = "10", ["txt_comment"] = "a fine " + name, ["Button1"] = "添加",
        });
        // The new gift's id is read from its price link on the page shown after adding it.
        string id = Regex.Match(admin.Html, @"\?aid=(\w+)&act=price").Groups[1].Value;
        // Each tuple becomes one price tier posted on the gift's price page, in the given order.
        foreach (var (point, money) in prices)
            admin.PostBack("admin/shop_pgoodsdetail.aspx?aid=" + id + "&act=price", new Dictionary<string, string>
            {
                ["txtpoint"] = point.ToString(), ["txt_money"] = money, ["drpuserrolelist"] = "1", ["Button3"] = "添加",
            });
        return id;
    }

    static void Order(Browser m)
    {
        m.Get("presentorder.aspx");
        // The submit control is an image button whose full name varies, so it is found by its
        // ImageButton1 suffix. Clicking it is imitated by sending the .x and .y coordinates that
        // an image input submits.
        string button = Regex.Match(m.Html, "name=\"([^\"]*ImageButton1)\"").Groups[1].Value;
        m.PostForm(new Dictionary<string, string>
        {
            ["txtrealname"] = "张三", ["txttel"] = "010-1234", ["txtaddress"] = "北京路1号", ["txtpostcode"] = "100000",
            [button + ".x"] = "5", [button + ".y"] = "5",
        });
    }

    int Points(string name) =>
        int.Parse(Regex.Match(site.NewBrowser().Get("users.aspx?username=" + name), @"u=" + name + @""">" + name + @"</a></td><td>(\d+)</td>").Groups[1].Value);

    /// <summary>
    /// Returns the text of the cart's allpoint element, or an empty string when no such element is
    /// on the page.
    /// </summary>
    static string AllPoint(string html) => Regex.Match(html, "class=\"allpoint\">([^<]*)<").Groups[1].Value;
}
