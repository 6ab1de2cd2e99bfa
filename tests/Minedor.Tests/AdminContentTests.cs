/*
 * Drives the administrator's content pages through a logged-in Browser and then checks the result
 * with fresh anonymous browsers on the public pages. Each test creates its own records under
 * NewName names, searches for them by those names, and scrapes the resulting ids from the returned
 * HTML with regular expressions to build the next request. Order matters throughout: PostForm
 * posts back whatever page the previous request left in the Browser, so each step relies on the
 * page the step before it opened. Tests in the "site" collection run one after another, and the
 * two tests that change shared state (the default skin and an included template file) put it back
 * in finally blocks.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// The administrator's content jobs: articles, ads, friend links, system notices, mail templates, skins and template
/// files, the gift catalogue and gift orders. The "see it on the site" checks go through the public pages
/// (articleview.aspx, AjaxPor/ajax.aspx, default.aspx, sysinfo.aspx, presentlist.aspx, Presentcat.aspx,
/// presentorder.aspx) and, for the mail, admin/askcontentdetail.aspx.
/// </summary>
[Collection("site")]
public class AdminContentTests(SiteFixture site)
{
    /// <summary>The __doPostBack target of the link showing text.</summary>
    static string Link(Browser b, string text) =>
        Regex.Match(b.Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;&#39;\)"">" + Regex.Escape(text) + "<").Groups[1].Value;

    /// <summary>Clicks the grid's "修改" in the row holding rowText, then "保存" with the given fields.</summary>
    static void EditRow(Browser b, string rowText, Dictionary<string, string> fields)
    {
        // Row narrows the HTML to the row containing rowText, and the first Edit$<index> argument
        // in that row is taken. Posting it with GridView1 as the target is the GridView edit
        // command, which returns the grid with that row's input boxes. rowText must therefore pick
        // out a single row.
        b.PostForm(F("__EVENTARGUMENT", Regex.Match(Row(b.Html, rowText), @"Edit\$\d+").Value), "GridView1");
        // The 保存 link is read from the page the edit step returned, so this call must come after
        // it. The given fields go out with that postback as the row's new values.
        b.PostForm(fields, Link(b, "保存"));
    }

    /// <summary>Reloads url until it shows text (the server notices a changed template file within a second or two).</summary>
    static bool Shows(Browser b, string url, string text)
    {
        // Polls at most 50 times. The sleep sits in the loop's iterator, so it runs only after a
        // miss, giving about 10 seconds (50 × 200 ms) before giving up.
        for (int i = 0; i < 50; i++, Thread.Sleep(200))
            if (b.Get(url).Contains(text)) return true;
        // Returns false instead of throwing, so callers wrap the call in Assert.True.
        return false;
    }

    [Fact]
    public void Administrator_adds_a_category_and_an_article_that_the_site_shows()
    {
        string cat = NewName("分类"), title = NewName("文章");
        var admin = site.Admin();
        admin.PostBack("admin/articlecat_mng.aspx", F("txt_ArtCatName", cat, "Button1", "添加分类"));
        Assert.Equal("添加成功", Span(admin, "label_msg"));
        // The category id is the table cell just before the name cell. If the name is missing, the
        // id comes back empty and the later URLs carry an empty cid.
        string catid = Regex.Match(admin.Html, @"<td>(\w+)</td><td>" + cat + "</td>").Groups[1].Value;
        // A title of a single space is posted first, to check that a blank title is refused. The
        // form stays on the page, so the next PostForm reuses it.
        admin.PostBack("admin/articledetail.aspx?cid=" + catid, F("txt_title", " ", "Button1", "添加内容"));
        Assert.Equal("请填写标题", Span(admin, "lblMsg"));
        // The body holds raw markup, so the visitor check can tell that the article body is
        // written out as HTML rather than encoded.
        admin.PostForm(F("txt_title", title, "txt_content", "<p>正文" + title + "</p>", "Button1", "添加内容"));
        Assert.Equal("添加内容信息成功", Span(admin, "lblMsg"));
        admin.PostBack("admin/articlelist.aspx", F("txt_title", title, "btnSearch", "查询"));
        // The article id comes from the search result's edit link, matched together with this
        // category id so that it belongs to the new article.
        string aid = Regex.Match(admin.Html, @"articledetail\.aspx\?aid=(\d+)&amp;cid=" + catid).Groups[1].Value;

        var visitor = site.NewBrowser();
        visitor.Get("articleview.aspx?artid=" + aid);
        Assert.Contains("<p>正文" + title + "</p>", visitor.Html);
        Assert.Contains(cat, visitor.Html);
        visitor.Get("articlelist.aspx?catid=" + catid);
        Assert.Contains(title, visitor.Html);
    }

    [Fact]
    public void Deleting_an_article_puts_it_in_the_recycle_bin_and_deleting_it_there_removes_it()
    {
        string title = NewName("旧文"), kept = NewName("留文");
        var admin = site.Admin();
        // A second article is added so the last check can show that permanent deletion removed
        // only the selected one.
        admin.PostBack("admin/articledetail.aspx", F("txt_title", kept, "Button1", "添加内容"));
        admin.PostBack("admin/articledetail.aspx", F("txt_title", title, "Button1", "添加内容"));
        admin.PostBack("admin/articlelist.aspx", F("txt_title", title, "btnSearch", "查询"));
        // The search leaves one matching row, so a single ChkSel value selects just that article.
        admin.PostForm(F("ChkSel", "on", "btnDeleteTmp", "删除到回收站"));
        Assert.Equal("删除成功", Span(admin, "lblMsg"));
        Assert.DoesNotContain(">" + title + "<", admin.Html);
        // drp_delitem 1 lists articles in the recycle bin, where the soft-deleted title must
        // appear.
        admin.PostBack("admin/articlelist.aspx", F("txt_title", title, "drp_delitem", "1", "btnSearch", "查询"));
        Assert.Contains(">" + title + "<", admin.Html);
        admin.PostForm(F("ChkSel", "on", "btnDelete", "彻底删除"));
        Assert.Equal("删除成功", Span(admin, "lblMsg"));
        // With drp_delitem -1, the permanently deleted title must no longer be listed.
        admin.PostBack("admin/articlelist.aspx", F("txt_title", title, "drp_delitem", "-1", "btnSearch", "查询"));
        Assert.DoesNotContain(">" + title + "<", admin.Html);
        admin.PostBack("admin/articlelist.aspx", F("txt_title", kept, "btnSearch", "查询"));
        Assert.Contains(">" + kept + "<", admin.Html);
    }

    [Fact]
    public void Administrator_adds_an_ad_slot_and_an_ad_that_the_slot_then_shows()
    {
        string slot = NewName("广告位"), ad = NewName("广告");
        var admin = site.Admin();
        admin.PostBack("admin/adverarealist.aspx", F("btnAdd", "新增广告位"));
        admin.PostForm(F("txtAdverText", slot, "txtRemark", "<b>默认" + slot + "</b>", "btnPost", "添加"));
        Assert.Equal("添加成功", Span(admin, "lblMsg"));
        admin.PostBack("admin/adverarealist.aspx", F("txtAdverText", slot, "btnSearch", "查询"));
        // The slot id is read from the detail link in the search result for the unique slot name.
        string areaid = Regex.Match(admin.Html, @"AdverAreaDetail\.aspx\?id=(\w+)").Groups[1].Value;
        var visitor = site.NewBrowser();
        // The Ajax endpoint returns the content of one slot by its id; the same address is fetched
        // again after the ad is added.
        string slotUrl = "AjaxPor/ajax.aspx?act=adver&objspan=adv&adverid=" + areaid;
        visitor.Get(slotUrl);
        // The slot's default text must come back HTML-encoded in the Ajax response, so the test
        // compares against WebUtility.HtmlEncode of the typed markup.
        Assert.Contains(WebUtility.HtmlEncode("<b>默认" + slot + "</b>"), visitor.Html);

        admin.PostBack("admin/adverlist.aspx", F("btnAdd", "新增广告"));
        // The ad is tied to the new slot through drpadverareaid, so fetching the slot address
        // afterwards must include it.
        admin.PostForm(F("txtAdverText", ad, "drpadvertype", "1", "drpadverareaid", areaid, "txtRemark", "<i>" + ad + "</i>",
            "txtOrderID", "1", "btnPost", "添加"));
        Assert.Equal("添加成功", Span(admin, "lblMsg"));
        visitor.Get(slotUrl);
        Assert.Contains(WebUtility.HtmlEncode("<i>" + ad + "</i>"), visitor.Html);
        // Filtering the admin ad list by the slot id must list the new ad.
        admin.PostBack("admin/adverlist.aspx", F("drpadverarea", areaid, "btnSearch", "查询"));
        Assert.Contains(ad, admin.Html);
    }

    [Fact]
    public void Administrator_audits_an_applied_friend_link_and_the_links_block_shows_it()
    {
        string text = NewName("友链");
        var visitor = site.NewBrowser();
        // A visitor applies for a link through the member Ajax handler. Until it is audited, the
        // home page must not show it.
        visitor.Post("mc/Default.aspx?act=addlink", F("link", text, "linkurl", "http://example.com/" + text, "logo", ""));
        visitor.Get("default.aspx");
        Assert.DoesNotContain(text, visitor.Html);

        var admin = site.Admin();
        // drpIsAudit False limits the search to unaudited links, which is where the applied link
        // waits.
        admin.PostBack("admin/linkslist.aspx", F("txtLinkText", text, "drpIsAudit", "False", "btnSearch", "查询"));
        string id = Regex.Match(admin.Html, @"LinksDetail\.aspx\?id=(\d+)").Groups[1].Value;
        // An empty link text is rejected with a script alert instead of a lblMsg message.
        admin.PostBack("admin/LinksDetail.aspx?id=" + id, F("txtLinkText", "", "btnPost", "编辑"));
        Assert.Contains("alert('请输入连接的文字')", admin.Html);
        // Setting drpIsAudit to True approves the link, after which the home page's links block
        // shows its address.
        admin.PostBack("admin/LinksDetail.aspx?id=" + id, F("drpIsAudit", "True", "btnPost", "编辑"));
        Assert.Equal("编辑成功", Span(admin, "lblMsg"));
        visitor.Get("default.aspx");
        Assert.Contains("http://example.com/" + text, visitor.Html);
    }

    [Fact]
    public void An_uploaded_link_logo_is_saved_where_its_address_points()
    {
        string text = NewName("友链");
        var admin = site.Admin();
        admin.PostBack("admin/LinksDetail.aspx", F("txtLinkText", text, "txtLinkURL", "http://example.com/", "btnPost", "添加"));
        admin.PostBack("admin/linkslist.aspx", F("txtLinkText", text, "btnSearch", "查询"));
        admin.Get("admin/LinksDetail.aspx?id=" + Regex.Match(admin.Html, @"LinksDetail\.aspx\?id=(\d+)").Groups[1].Value);
        // The upload control's button is triggered by naming imgUpload$btnUpload as the event
        // target, with the file in the imgUpload field.
        admin.PostFile(F("__EVENTTARGET", "imgUpload$btnUpload"), "imgUpload", "logo.gif", Gif);
        Assert.Equal("上载成功", Span(admin, "imgUpload_lblMsg"));
        // The upload writes the stored file's address into txtlogourl; that address is what must
        // be saved with the link and served.
        string logo = Input(admin.Html, "txtlogourl");
        // The address only reaches the link record when the edit form is saved.
        admin.PostForm(F("btnPost", "编辑"));
        admin.PostBack("admin/linkslist.aspx", F("txtLinkText", text, "btnSearch", "查询"));
        Assert.Contains("<td>" + logo + "</td>", admin.Html);
        var visitor = site.NewBrowser();
        // A separate anonymous browser fetches the logo, so the file must be reachable without the
        // admin session.
        visitor.GetBytes(logo);
        Assert.Equal(HttpStatusCode.OK, visitor.Status);
        Assert.Equal("image/jpeg", visitor.ContentType);
    }

    [Fact]
    public void Administrator_adds_a_system_notice_changes_its_text_and_sysinfo_shows_it()
    {
        // The notice id is typed by the user, so the test picks a random six-digit number; Next's
        // upper bound is exclusive, so it ranges from 100000 to 999998.
        string id = Random.Shared.Next(100000, 999999).ToString(), title = NewName("提示");
        var admin = site.Admin();
        // An empty title is posted first to check the required-title message before the real
        // notice is added.
        admin.PostBack("admin/sysalertdetail.aspx", F("txtinfoid", id, "txt_title", "", "Button1", "添加内容"));
        Assert.Equal("请填写标题", Span(admin, "lblMsg"));
        admin.PostForm(F("txtinfoid", id, "txt_title", title, "txt_url", "", "txt_content", "旧的文字", "Button1", "添加内容"));
        Assert.Equal("添加系统消息成功", Span(admin, "lblMsg"));
        // Editing goes through the ?id address, and "Button1" now reads 修改内容 instead of 添加内容.
        admin.PostBack("admin/sysalertdetail.aspx?id=" + id, F("txt_content", "新的文字" + title, "Button1", "修改内容"));
        Assert.Equal("修改系统消息成功", Span(admin, "lblMsg"));

        var visitor = site.NewBrowser();
        visitor.Get("sysinfo.aspx?id=" + id);
        Assert.Contains("新的文字" + title, visitor.Html);
        // The visitor must see only the new text, which shows that the edit replaced the content
        // instead of adding a second notice.
        Assert.DoesNotContain("旧的文字", visitor.Html);
    }

    [Fact]
    public void Administrator_edits_the_invitation_mail_template_and_the_next_invitation_uses_it()
    {
        string mark = NewName("MARK"), expert = NewName("x");
        site.NewMember(expert);
        var admin = site.Admin();
        // M00003 is the template used when an expert is invited to answer (see AdminQaTests'
        // invitation test).
        admin.Get("admin/mailtemplatedetail.aspx?id=M00003");
        // The current title and body are read back, and the textarea body is HTML-decoded and
        // trimmed, so the save below keeps the template with the mark appended at its end.
        string title = Input(admin.Html, "txt_title"), content = WebUtility.HtmlDecode(Regex.Match(admin.Html,
            "<textarea id=\"txt_content\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value).Trim();
        // An empty title must be refused before the real save.
        admin.PostForm(F("txt_title", "", "Button1", "修改内容"));
        Assert.Equal("请填写标题", Span(admin, "lblMsg"));
        admin.PostForm(F("txt_title", title, "txt_content", content + mark, "Button1", "修改内容"));
        Assert.Equal("修改邮件模板成功", Span(admin, "lblMsg"));

        // The invitation is sent from question id 0. The test needs only the mail text, which must
        // contain the mark added to the template.
        admin.PostBack("admin/askcontentdetail.aspx?id=0", F("txtPowerUserName", expert, "Button2", "发邮件邀请专家回答"));
        Assert.Contains(mark, site.Mail(expert + "@example.com"));

        // a new template is saved under the number typed for it
        admin.Get("admin/mailtemplatedetail.aspx");
        // On the add page the id box must be editable, because a new template is stored under
        // whatever id is typed there.
        Assert.DoesNotContain("disabled", Regex.Match(admin.Html, "<input[^>]*id=\"txtMailID\"[^>]*>").Value);
        admin.PostForm(F("txtMailID", "M00099", "txt_title", mark, "Button1", "添加内容"));
        Assert.Equal("添加邮件模板成功", Span(admin, "lblMsg"));
        admin.Get("admin/mailtemplatedetail.aspx?id=M00099");
        Assert.Equal(mark, Input(admin.Html, "txt_title"));
    }

    [Fact]
    public void Administrator_makes_a_skin_in_the_file_manager_sets_it_default_and_edits_its_home_page()
    {
        string skin = NewName("skin"), mark = NewName("SKIN");
        var admin = site.Admin();
        admin.Get("admin/templatefilemng.aspx");
        // Opens the template folder by clicking its link in the file manager's listing.
        admin.PostForm(F(), Link(admin, "template"));
        // The LinkButton3 postback comes before each create step in the current folder, both for
        // the directory here and for the file below.
        admin.PostForm(F(), "LinkButton3");
        admin.PostForm(F("txt_dictionaryname", skin, "Button2", "新建目录"));
        Assert.Equal("添加成功", Span(admin, "label_msg_dic"));
        // Opens the new directory so the file is created inside it.
        admin.PostForm(F(), Link(admin, skin));
        admin.PostForm(F(), "LinkButton3");
        admin.PostForm(F("txt_filename", "default.ascx", "Button4", "新建文件"));
        admin.PostForm(F(), Link(admin, "default.ascx"));
        // Clicking the new file must land in the editor with its site-relative path.
        Assert.EndsWith("template_fileedit.aspx?path=~/template/" + skin + "/default.ascx", admin.Url.ToString());
        // The body begins with a user-control directive so the skin's home page compiles. The -1
        // suffix lets the later check tell this version apart from the -2 edit.
        admin.PostForm(F("txt_content", "<%@ Control Language=\"C#\" %>" + mark + "-1", "Button1", "保存"));
        Assert.Equal("处理成功", Span(admin, "label_msg"));

        // Registers the folder as a skin, using the folder name as its URL, so it can be made the
        // default.
        admin.PostBack("admin/templatelist.aspx", F("txt_tempname", skin, "txt_url", skin, "drp_type", "0", "btnPost", "添加"));
        Assert.Equal("添加成功", Span(admin, "lblMsg"));
        var visitor = site.NewBrowser();
        try
        {
            // From here on the site serves the new skin, so the finally block must restore the
            // default one even if an assert fails.
            EditRow(admin, ">" + skin + "<", F("chkIsDefault", "on"));
            Assert.Equal("更新成功", Span(admin, "lblMsg"));
            // The home page picks up the new default skin after a delay, hence the polling Shows
            // instead of a single Get.
            Assert.True(Shows(visitor, "default.aspx", mark + "-1"));
            admin.PostBack("admin/template_fileedit.aspx?path=~/template/" + skin + "/default.ascx",
                F("txt_content", "<%@ Control Language=\"C#\" %>" + mark + "-2", "Button1", "保存"));
            // An edit to a file of the default skin shows up on the next requests without
            // re-registering the skin.
            Assert.True(Shows(visitor, "default.aspx", mark + "-2"));
        }
        finally
        {
            // The list is loaded again first because admin may be left on any page when an assert
            // in the try block fails.
            admin.Get("admin/templatelist.aspx");
            // Marking the row named default as default hands the default flag back to that skin.
            EditRow(admin, ">default<", F("chkIsDefault", "on"));
        }
        visitor.Get("default.aspx");
        Assert.DoesNotContain(mark, visitor.Html);
        // The new skin's row must no longer read 是 in the default column of the list.
        Assert.DoesNotMatch(">" + skin + @"</td><td>风格目录</td><td>是<", admin.Html);
    }

    [Fact]
    public void An_edited_template_file_that_pages_include_shows_on_the_next_request()
    {
        // bottom.ascx is included by other pages, so a change to it must show on catmap.aspx and
        // default.aspx.
        string mark = NewName("BOTTOM"), path = "admin/template_fileedit.aspx?path=~/template/default/inc/bottom.ascx";
        var admin = site.Admin();
        admin.Get(path);
        // The original body is kept so the finally block can write it back unchanged.
        string content = WebUtility.HtmlDecode(Regex.Match(admin.Html,
            "<textarea [^>]*id=\"txt_content\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
        try
        {
            admin.PostForm(F("txt_content", content + mark, "Button1", "保存"));
            Assert.Equal("处理成功", Span(admin, "label_msg"));
            // Each check uses a fresh browser and polls, because the server notices the changed
            // file only after a short delay.
            Assert.True(Shows(site.NewBrowser(), "catmap.aspx", mark));
            Assert.True(Shows(site.NewBrowser(), "default.aspx", mark));
        }
        finally { admin.PostBack(path, F("txt_content", content, "Button1", "保存")); }

        // a file outside the template folder, clicked in the file manager's site root, is neither shown nor saved
        admin.Get("admin/templatefilemng.aspx");
        // web.config sits in the site root listing, outside the template folder.
        admin.PostForm(F(), Link(admin, "web.config"));
        Assert.EndsWith("template_fileedit.aspx?path=~/web.config", admin.Url.ToString());
        // The editor may open for it, but its textarea must not contain the file's configuration
        // text.
        Assert.DoesNotContain("configuration", Regex.Match(admin.Html, "<textarea.*?</textarea>", RegexOptions.Singleline).Value);
        admin.PostForm(F("Button1", "保存"));
        // Saving a file outside the template folder must be refused with 处理失败.
        Assert.Equal("处理失败", Span(admin, "label_msg"));
    }

    /// <summary>Adds a gift type, a gift and its price for members (role 1) through the admin pages; returns the gift id.</summary>
    string Gift(Browser admin, string name, string type, int points)
    {
        // The gift type is created first because the gift page takes the type id as cid.
        admin.PostBack("admin/ptypemng.aspx", F("txt_ptypename", type, "Button1", "添加分类"));
        string typeid = Regex.Match(admin.Html, @"<td>(\w+)</td><td>" + type + "</td>").Groups[1].Value;
        // Adds the gift itself with a money price of 99.5 and a stock of 10. Its points price for
        // members is set separately below.
        admin.PostBack("admin/shop_pgoodsdetail.aspx?cid=" + typeid, F("txt_title", name, "txt_price", "99.5", "txt_num", "10",
            "txt_content", "详细介绍" + name, "Button1", "添加内容"));
        // The gift id is read from the link to the price form, which appears in the HTML with a
        // raw & rather than &amp;.
        string pid = Regex.Match(admin.Html, @"aid=(\w+)&act=price").Groups[1].Value;
        // drpuserrolelist 1 is the member role. The points given here are what presentdetail.aspx
        // shows, and a money price of 0 keeps the orders built on this helper points-only.
        admin.PostBack("admin/shop_pgoodsdetail.aspx?aid=" + pid + "&act=price",
            F("drpuserrolelist", "1", "txtpoint", points.ToString(), "txt_money", "0", "Button3", "添加价格"));
        return pid;
    }

    [Fact]
    public void Administrator_adds_a_gift_with_a_price_and_the_shop_shows_it()
    {
        string name = NewName("礼品"), type = NewName("类");
        var admin = site.Admin();
        // An empty gift name must be refused before anything is saved.
        admin.PostBack("admin/shop_pgoodsdetail.aspx", F("txt_title", "", "Button1", "添加内容"));
        Assert.Equal("请填写礼品名称", Span(admin, "lblMsg"));
        // The picture upload on the gift page must store the file so that the address written into
        // txt_imgtitle serves back the same bytes.
        admin.PostFile(F("Button2", "上传"), "file_titlepic", "gift.gif", Gif);
        Assert.Equal(Gif, admin.GetBytes(Input(admin.Html, "txt_imgtitle")));
        string pid = Gift(admin, name, type, 37);
        // The price list row pairs the role name 会员 with the 37 points passed to Gift.
        Assert.Contains("<td>会员</td><td>37</td>", admin.Html);
        admin.PostBack("admin/pgoodslist.aspx", F("txt_title", name, "btnSearch", "查询"));
        Assert.Contains("shop_pgoodsdetail.aspx?aid=" + pid, admin.Html);
        Assert.Contains(type, admin.Html);

        var visitor = site.NewBrowser();
        visitor.Get("presentlist.aspx");
        Assert.Contains(name, visitor.Html);
        Assert.DoesNotContain("<img src=\"/\"", visitor.Html); // a gift without a picture shows none
        visitor.Get("presentdetail.aspx?goodsid=" + pid);
        Assert.Contains("会员：37积分", visitor.Html);

        // the pager's GO keeps the list to the gift type of the address
        Gift(admin, NewName("礼品"), NewName("类"), 1);
        admin.Get("admin/ptypemng.aspx");
        // The catid is re-read from the type list by this test's type name.
        visitor.Get("presentlist.aspx?catid=" + Regex.Match(admin.Html, @"<td>(\w+)</td><td>" + type + "</td>").Groups[1].Value);
        Assert.Contains("共1&nbsp;", visitor.Html);
        // Posting the pager's GO button must keep the catid filter, so the count stays at 共1 and
        // the first gift is still listed.
        visitor.PostForm(F(), "ctl00$WebPPager1$btnGo");
        Assert.Contains(name, visitor.Html);
        Assert.Contains("共1&nbsp;", visitor.Html);
    }

    /// <summary>
    /// A new send type and a gift set up by the administrator, ordered by a new member with that send type;
    /// returns the order id and leaves admin on its porderdetail page.
    /// </summary>
    string Order(Browser admin, string member, string sendtype, int points)
    {
        // The send type costs 15, which the order detail later shows as its money sum.
        admin.PostBack("admin/psendtypedetail.aspx", F("txtsendtype", sendtype, "txt_money", "15", "txt_content", "说明", "Button1", "添加"));
        admin.Get("admin/psendtypelist.aspx");
        // The send type id is taken from the list link whose text is the new send type's name.
        string sendid = Regex.Match(admin.Html, @"sendtypeid=(\d+)"">" + sendtype).Groups[1].Value;
        string pid = Gift(admin, NewName("礼品"), NewName("类"), points);
        var buyer = site.NewMember(member);
        // The buyer first opens Presentcat.aspx with the gift id and only then presentorder.aspx,
        // which takes the order details.
        buyer.Get("Presentcat.aspx?goodsid=" + pid);
        buyer.Get("presentorder.aspx");
        // The submit control is an image button, so its full name is found by its $ImageButton1
        // suffix.
        string order = Regex.Match(buyer.Html, "name=\"([^\"]*\\$ImageButton1)\"").Groups[1].Value;
        // Image buttons submit name.x and name.y click coordinates; those two fields are what make
        // the server treat the post as a click.
        buyer.PostForm(F("radsendtype", sendid, "txtrealname", "张三", "txttel", "123", "txtaddress", "北京", "txtpostcode", "100000",
            order + ".x", "5", order + ".y", "5"));
        // Searching orders by the member's unique name finds just this order, and its id is taken
        // from the detail link.
        admin.PostBack("admin/porderlist.aspx", F("txt_title", member, "btnSearch", "查询"));
        string aid = Regex.Match(admin.Html, @"porderdetail\.aspx\?aid=(\w+)").Groups[1].Value;
        admin.Get("admin/porderdetail.aspx?aid=" + aid);
        return aid;
    }

    [Fact]
    public void Administrator_moves_an_order_through_its_states_and_changes_its_send_money()
    {
        string member = NewName("b"), sendtype = NewName("快递");
        var admin = site.Admin();
        string aid = Order(admin, member, sendtype, 5);
        // The order detail shows the chosen send type and a money sum of 15, which is the send
        // type's cost because the gift's money price is 0.
        Assert.Equal(sendtype, Input(admin.Html, "txtsendtype"));
        Assert.Equal("15", Input(admin.Html, "txtmoneysum"));
        Assert.Contains("selected=\"selected\" value=\"0\">未处理", admin.Html);

        // State 1 together with a send money of 8 must bring the money sum from 15 down to 8.
        admin.PostForm(F("drpporderstate", "1", "txtsendmoney", "8", "Button1", "保存订单"));
        Assert.Equal("更新定单成功", Span(admin, "lblMsg"));
        Assert.Equal("8", Input(admin.Html, "txtmoneysum"));
        // States 2 and 3 are saved one after another, in that order, on the same detail page.
        foreach (string state in new[] { "2", "3" })
            admin.PostForm(F("drpporderstate", state, "Button1", "保存订单"));
        admin.PostBack("admin/porderlist.aspx", F("drp_state", "3", "txt_title", member, "btnSearch", "查询"));
        // Row picks the list row holding the order id, which must read 已完成 under the state 3
        // filter.
        Assert.Contains("<td>已完成</td>", Row(admin.Html, aid));
    }

    [Fact]
    public void Changing_an_order_line_recomputes_the_points_and_deducting_needs_the_members_points()
    {
        string member = NewName("b");
        var admin = site.Admin();
        Order(admin, member, NewName("快递"), 6);
        // With one gift at 6 points and a quantity of 1, the points sum is 6.
        Assert.Equal("6", Input(admin.Html, "txtpointsum"));
        EditRow(admin, "<td>6</td><td>1</td>", F("ctl01", "5")); // the line's 数量 box
        // Changing the quantity to 5 gives 6 × 5 = 30.
        Assert.Equal("30", Input(admin.Html, "txtpointsum"));
        admin.PostForm(F("Button3", "扣除用户积分"));
        // The new member cannot cover 30 points, so deduction is refused with an alert.
        Assert.Contains("alert('用户积分不足.无法在帐户中扣除')", admin.Html);

        // Setting the quantity back to 1 gives 6 points, which the member can cover.
        EditRow(admin, "<td>6</td><td>5</td>", F("ctl01", "1"));
        admin.PostForm(F("Button3", "扣除用户积分"));
        Assert.Equal("已扣除用户积分", Span(admin, "lblMsg"));
        // The page records the deduction together with the amount taken, 6.
        Assert.Contains("扣除用户积分6", admin.Html);
    }
}
