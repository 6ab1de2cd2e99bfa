/*
 * Drives the administrator's Q&A pages and checks the outcome on the public site with fresh
 * browsers. Questions, answers, comments and shares are posted by new members or by the admin
 * through the Ask and Submit helpers. The admin then finds these records by their unique names and
 * reads ids out of the HTML with regular expressions. Each PostForm posts back the page the
 * previous request left, so the order of steps in every test matters. Categories are added under
 * the root I00001, and their ids are looked up by name in the category list.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// The administrator's Q&amp;A jobs: questions, answers, comments, categories, experts, shares, filter words, topics.
/// Questions, shares and the "see it on the site" checks go through the public pages (iaskpost.aspx, iaskdetail.aspx,
/// membersharedetail.aspx, usersharedetail.aspx, poweruserlist.aspx, topicview.aspx).
/// </summary>
[Collection("site")]
public class AdminQaTests(SiteFixture site)
{
    /// <summary>
    /// Returns the values of the options marked selected inside the select or listbox with the
    /// given id, in page order. The lazy match with Singleline stops at the first &lt;/select&gt;
    /// after that id. The pattern needs selected to come before value. If nothing is selected, or
    /// the element is missing, the array is empty.
    /// </summary>
    static string[] Selected(Browser b, string id) =>
        Regex.Matches(Regex.Match(b.Html, "<select[^>]*id=\"" + id + "\".*?</select>", RegexOptions.Singleline).Value,
            "<option selected=\"selected\" value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>The id of the category named name, read from the admin category list.</summary>
    static string CatId(Browser admin, string name)
    {
        admin.Get("admin/TaskCatList.aspx");
        // The id is the cell right after the name cell. The name is regex-escaped, and a missing
        // category gives an empty id.
        return Regex.Match(admin.Html, Regex.Escape(name) + @"</td><td>(\w+)</td>").Groups[1].Value;
    }

    /// <summary>Clicks "删除" in the category list row of the category named name.</summary>
    static void DeleteCat(Browser admin, string name)
    {
        admin.Get("admin/TaskCatList.aspx");
        // Takes the first delete-link target after the name. The lazy match runs across lines, so
        // it lands on the delete link that follows the name.
        string target = Regex.Match(admin.Html, Regex.Escape(name) + @".*?__doPostBack\(&#39;(GridView1\$ctl\d+\$lbtnDel)", RegexOptions.Singleline).Groups[1].Value;
        // An empty form is posted with that link as the event target, which is the same as
        // clicking it.
        admin.PostForm(F(), target);
    }

    [Fact]
    public void Administrator_audits_a_posted_question_and_edits_its_text_and_category()
    {
        string name = NewName("q"), title = NewName("问题"), cat = NewName("分类");
        // Ask posts the question as a new member and returns its id.
        string id = Ask(site.NewMember(name), title);
        var admin = site.Admin();
        admin.PostBack("admin/classcat_add.aspx", F("txt_TaskCatName", cat, "drp_parid", "I00001", "Button1", "添加"));
        string cid = CatId(admin, cat);

        // State 0 together with the edits keeps the question unpublished, so visitors are told the
        // content does not exist.
        admin.PostBack("admin/askcontentdetail.aspx?id=" + id,
            F("drpAskState", "0", "drpAskCat", cid, "txtAskTitle", title + "改", "txtAskContent", "改过的内容", "Button1", "修改提问"));
        Assert.Contains("修改提问成功", admin.Html);
        var visitor = site.NewBrowser();
        visitor.Get("iaskdetail.aspx?id=" + id);
        Assert.Contains("内容不存在", visitor.Html);
        // The admin list, filtered by state 0 and the new category, shows the edited title, which
        // proves the category change was saved.
        admin.PostBack("admin/iaskcontentlist.aspx", F("drpAskState", "0", "drpAskCat", cid, "btnSel", "查询"));
        Assert.Contains(title + "改", admin.Html);

        // Moving to state 1 publishes the question. The response must not report an error
        // refreshing its static page.
        admin.PostBack("admin/askcontentdetail.aspx?id=" + id, F("drpAskState", "1", "Button1", "修改提问"));
        Assert.DoesNotContain("刷新静态页出错", admin.Html);
        visitor.Get("iaskdetail.aspx?id=" + id);
        Assert.Contains(title + "改", visitor.Html);
        Assert.Contains("改过的内容", visitor.Html);

        // a question added here keeps what was typed
        admin.PostBack("admin/askcontentdetail.aspx", F("txtAskTitle", title + "新", "drpAskCat", cid, "drpAskState", "1", "txtAskContent", "新的内容",
            "txtUserName", name, "txtAskTime", "2026-01-02", "txtLastUpdate", "2026-01-02", "txtAskIntegral", "0", "txtViewCount", "0",
            "txtVoteYes", "0", "txtVoteNo", "0", "Button1", "添加提问"));
        Assert.Contains("添加提问成功", admin.Html);
        admin.PostBack("admin/iaskcontentlist.aspx", F("drpAskState", "1", "drpAskCat", cid, "btnSel", "查询"));
        Assert.Contains(title + "新", admin.Html);
    }

    [Fact]
    public void Deleting_a_question_removes_its_static_page_then_hides_and_deletes_it()
    {
        string name = NewName("q"), title = NewName("问题");
        string id = Ask(site.NewMember(name), title);
        var admin = site.Admin();
        admin.PostBack("admin/iaskcontentlist.aspx", F("txtUsername", name, "btnSel", "查询"));
        // Builds the static page of the selected question. Success leaves lblMsg empty.
        admin.PostForm(F("ChkSel", "on", "WebButton4", "刷新选中的静态页"));
        Assert.Equal("", Span(admin, "lblMsg"));
        var visitor = site.NewBrowser();
        visitor.Get("iaskdetail.aspx?id=" + id);
        // iaskdetail.aspx ends up at the static page, so the final address gives the generated
        // file's path, /q<id>.html.
        string page = visitor.Url.AbsolutePath;
        Assert.EndsWith("/q" + id + ".html", page);

        admin.PostForm(F("ChkSel", "on", "WebButton3", "删除静态页"));
        // The one selected static page is deleted, after which requesting its path gives 404.
        Assert.Equal("删除1条记录成功", Span(admin, "lblMsg"));
        visitor.Get(page);
        Assert.Equal(HttpStatusCode.NotFound, visitor.Status);

        // Mark-deleting hides the question from the normal list; drpdel 1 lists the marked
        // questions, and the public page says the content does not exist.
        admin.PostForm(F("ChkSel", "on", "WebButton1", "标记删除"));
        Assert.DoesNotContain(title, admin.Html);
        admin.PostForm(F("drpdel", "1", "btnSel", "查询"));
        Assert.Contains(title, admin.Html);
        visitor.Get("iaskdetail.aspx?id=" + id);
        Assert.Contains("内容不存在", visitor.Html);
        admin.PostForm(F("ChkSel", "on", "btnDelete", "彻底删除"));
        // After permanent deletion, even the drpdel -1 listing has no questions for this search.
        admin.PostForm(F("drpdel", "-1", "btnSel", "查询"));
        Assert.Contains("没有问题", admin.Html);
    }

    [Fact]
    public void Inviting_an_expert_mails_M00003_to_a_member_and_names_an_unknown_one()
    {
        string expert = NewName("e");
        site.NewMember(expert);
        string id = Ask(site.NewMember(NewName("q")), NewName("问题"));
        var admin = site.Admin();
        // An unknown user name is reported instead of being mailed.
        admin.PostBack("admin/askcontentdetail.aspx?id=" + id, F("txtPowerUserName", NewName("n"), "Button2", "发邮件邀请专家回答"));
        Assert.Contains("专家团用户不存在", Span(admin, "lblMsg"));
        admin.PostForm(F("txtPowerUserName", expert, "Button2", "发邮件邀请专家回答"));
        Assert.Contains("已向专家团发送回答邀请", Span(admin, "lblMsg"));
        // The expert's mail links to the question, which matches the M00003 template edited in
        // AdminContentTests.
        Assert.Contains("iaskdetail.aspx?id=" + id, site.Mail(expert + "@example.com"));
    }

    [Fact]
    public void Administrator_edits_an_answer_makes_it_the_best_and_deletes_it()
    {
        string id = Ask(site.NewMember(NewName("q")), NewName("问题"));
        var member = site.NewMember(NewName("a"));
        // The member answers through the Ajax handler, which needs the captcha value read from the
        // member's browser.
        member.Post("mc/Default.aspx?act=answer", F("chknum", member.Captcha(), "answertext", "原来的回答", "reftext", "", "iaskid", id));
        var admin = site.Admin();
        admin.Get("admin/iaskanswerlist.aspx?id=" + id);
        // The answer id is read from the detail link on the question's answer list.
        string aid = Regex.Match(admin.Html, @"answerdetail\.aspx\?id=(\d+)").Groups[1].Value;
        admin.PostBack("admin/answerdetail.aspx?id=" + aid, F("txtAnswerContent", "改过的回答", "Button1", "修改内容"));
        Assert.Contains("修改成功", admin.Html);
        // Marking the best answer moves the question to state 2, checked on the question's own
        // detail page.
        admin.PostForm(F("Button2", "设为最佳答案"));
        Assert.Equal("已经设置为最佳答案并将转让积分", Span(admin, "lblMsg"));
        admin.Get("admin/askcontentdetail.aspx?id=" + id);
        Assert.Equal(new[] { "2" }, Selected(admin, "drpAskState"));
        Assert.Contains("改过的回答", admin.Html);

        admin.Get("admin/iaskanswerlist.aspx?id=" + id);
        // Answers follow the same path as questions: mark-delete hides the answer, drpdel 1 shows
        // it again, and permanent deletion removes it from the drpdel -1 listing as well.
        admin.PostForm(F("ChkSel", "on", "WebButton1", "标记删除"));
        Assert.Contains("没有回答", admin.Html);
        admin.PostForm(F("drpdel", "1", "btnSel", "查询"));
        Assert.Contains("改过的回答", admin.Html);
        admin.PostForm(F("ChkSel", "on", "btnDelete", "彻底删除"));
        admin.PostForm(F("drpdel", "-1", "btnSel", "查询"));
        Assert.Contains("没有回答", admin.Html);
    }

    [Fact]
    public void Administrator_finds_a_comment_of_a_question_and_deletes_it()
    {
        var member = site.NewMember(NewName("c"));
        string id = Ask(member, NewName("问题")), text = NewName("评论");
        // The comment is tied to the question through refid with apptype 1. urlto gives the
        // handler a return address on the site.
        member.Post("AjaxPor/userlogin.aspx?act=addapp", F("refid", id, "apptype", "1", "appcontent", text, "urlto", site.BaseUri.ToString()));
        var admin = site.Admin();
        admin.Get("admin/apprise_mng.aspx?id=" + id);
        Assert.Contains(text, admin.Html);
        // Checking chksell and deleting must take the comment out of the question's comment list.
        admin.PostForm(F("chksell", "on", "Button3", "删除选中的评论"));
        Assert.Equal("删除成功", Span(admin, "label_msg"));
        Assert.DoesNotContain(text, admin.Html);
    }

    [Fact]
    public void A_category_added_under_the_root_keeps_its_ask_roles_on_the_site_and_its_questions()
    {
        var admin = site.Admin();
        string cat = NewName("分类");
        // Adding a category through TaskCatDetail must report success before the id is looked up
        // by name.
        admin.PostBack("admin/TaskCatDetail.aspx", F("txtTaskCatName", cat, "drpParid", "I00001", "btnPost", "添加"));
        Assert.Equal("添加成功", Span(admin, "lblMsg"));
        string cid = CatId(admin, cat);
        // Only role 2 may ask in this category and only role 1 may answer.
        admin.PostBack("admin/TaskCatDetail.aspx?id=" + cid, F("lstUserGroupCanAsk", "2", "lstUserGroupCanAnswer", "1", "btnPost", "编辑"));
        Assert.Equal("编辑成功", Span(admin, "lblMsg"));

        var member = site.NewMember(NewName("m"));
        // A new member is role 1, so the post is refused with 分类不正确.
        Submit(member, "iaskpost.aspx?word=x", F("AskTitle", NewName("问题"), "AskContent", "内容", "AskClass", cid, "AskIntegral", "0", "Button1", "提交问题"));
        Assert.Contains("分类不正确", member.Html); // role 1 may not ask there
        // The admin can still ask there; the question then blocks the category's deletion.
        Ask(admin, NewName("问题"), cid: cid);
        DeleteCat(admin, cat);
        Assert.Equal("删除失败.该类下有悬赏任务.请先删除悬赏任务", Span(admin, "lblMsg"));
    }

    [Fact]
    public void A_categorys_ask_and_share_ad_slots_show_on_its_question_and_share_pages()
    {
        var admin = site.Admin();
        string slot = NewName("广告位"), cat = NewName("分类");
        admin.PostBack("admin/adverarealist.aspx", F("btnAdd", "新增广告位"));
        admin.PostForm(F("txtAdverText", slot, "txtRemark", "默认广告", "btnPost", "添加"));
        admin.PostBack("admin/adverarealist.aspx", F("txtAdverText", slot, "btnSearch", "查询"));
        string areaid = Regex.Match(admin.Html, @"AdverAreaDetail\.aspx\?id=(\w+)").Groups[1].Value;
        // One slot serves both the ask and the share advert of the new category.
        admin.PostBack("admin/TaskCatDetail.aspx", F("txtTaskCatName", cat, "drpParid", "I00001", "drpaskad", areaid, "drpsharead", areaid, "btnPost", "添加"));
        string cid = CatId(admin, cat), id = Ask(admin, NewName("问题"), cid: cid);

        var visitor = site.NewBrowser();
        // The question and share pages call getadver with the slot id and the category id, which
        // proves both settings were saved.
        Assert.Contains($"getadver('askad', '{areaid}', '{cid}')", visitor.Get("iaskdetail.aspx?id=" + id));
        Assert.Contains($"getadver('sharead', '{areaid}', '{cid}')", visitor.Get("usersharelist.aspx?cid=" + cid));
    }

    [Fact]
    public void Categories_go_four_levels_deep_and_a_parent_is_deleted_only_without_children()
    {
        var admin = site.Admin();
        string parent = "I00001", second = null, last = null;
        // Adds three categories, each a child of the one before; the root counts as level 1, so
        // they fill levels 2 to 4.
        for (int level = 2; level <= 4; level++)
        {
            last = NewName("层");
            admin.PostBack("admin/classcat_add.aspx", F("txt_TaskCatName", last, "drp_parid", parent, "lstUserGroupCanAsk", "1", "Button1", "添加"));
            Assert.Equal("添加成功", Span(admin, "label_msg"));
            // parent moves to the new category, so after the loop it holds the level-4 id.
            parent = CatId(admin, last);
            // ??= keeps the first name only, so second is the level-2 category.
            second ??= last;
        }
        // the fourth level is offered as no one's parent
        admin.Get("admin/classcat_add.aspx?catid=" + parent);
        // The level-4 category must not be offered in its own edit form's parent list, which shows
        // that no fifth level can be added under it.
        Assert.DoesNotContain("value=\"" + parent + "\"", Regex.Match(admin.Html, "id=\"drp_parid\".*?</select>", RegexOptions.Singleline).Value);
        Assert.Equal(new[] { "1" }, Selected(admin, "lstUserGroupCanAsk"));
        // saving keeps the parent and the roles in the form, so saving again changes neither
        string parents = Regex.Match(admin.Html, "id=\"drp_parid\".*?</select>", RegexOptions.Singleline).Value;
        // Saving the form unchanged must leave the roles and the parent list the same, so repeated
        // saves don't alter the category.
        admin.PostForm(F("Button1", "修改"));
        Assert.Equal("修改成功", Span(admin, "label_msg"));
        Assert.Equal(new[] { "1" }, Selected(admin, "lstUserGroupCanAsk"));
        Assert.Equal(parents, Regex.Match(admin.Html, "id=\"drp_parid\".*?</select>", RegexOptions.Singleline).Value);

        // Level 2 still has a child, so its deletion is refused. The leaf at level 4 has none and
        // is deleted.
        DeleteCat(admin, second);
        Assert.Equal("删除失败.该类下有子类.请先删除子类", Span(admin, "lblMsg"));
        DeleteCat(admin, last);
        Assert.Equal("删除成功", Span(admin, "lblMsg"));
        admin.Get("admin/taskcatlist.aspx");
        // The lower-case request must end on the mixed-case TaskCatList.aspx path.
        Assert.EndsWith("/admin/TaskCatList.aspx", admin.Url.AbsolutePath);
        Assert.DoesNotContain(last, admin.Html);
    }

    [Fact]
    public void A_new_category_takes_its_parents_roles_and_answer_restriction()
    {
        var admin = site.Admin();
        string parent = NewName("父类"), child = NewName("子类");
        admin.PostBack("admin/classcat_add.aspx",
            F("txt_TaskCatName", parent, "drp_parid", "I00001", "lstUserGroupCanAsk", "2", "DrponlyPoweruser", "1", "Button1", "添加"));
        string pid = CatId(admin, parent);
        // Button2 fills the form with the chosen parent's permissions. The add must follow on the
        // same page to keep them.
        admin.PostBack("admin/classcat_add.aspx", F("drp_parid", pid, "Button2", "使用上级分类的权限"));
        admin.PostForm(F("txt_TaskCatName", child, "Button1", "添加"));
        Assert.Equal("添加成功", Span(admin, "label_msg"));
        admin.Get("admin/TaskCatDetail.aspx?id=" + CatId(admin, child));
        Assert.Equal(new[] { "2" }, Selected(admin, "lstUserGroupCanAsk"));
        Assert.Equal(new[] { "1" }, Selected(admin, "DrponlyPoweruser"));
    }

    [Fact]
    public void Administrator_makes_a_member_an_expert_of_a_class()
    {
        var admin = site.Admin();
        string cls = NewName("专家类"), name = NewName("x");
        site.NewMember(name);
        admin.PostBack("admin/poweruserclass_detail.aspx", F("txtPowerClassName", cls, "txtComment", "说明", "Button1", "添加分类"));
        // Adding an expert class leads back to the class list, which must include the new class.
        Assert.EndsWith("/admin/poweruserclass.aspx", admin.Url.AbsolutePath);
        Assert.Contains(cls, admin.Html);
        admin.PostBack("admin/iaskpoweruserdetail.aspx",
            F("txtPowerUserName", name, "drptype", cls, "drpiaskcatlist", "I00001", "txtPowerUserIntro", "介绍", "Button1", "添加专家"));
        Assert.Contains("添加成功", admin.Html);
        // The new expert waits unaudited (drpisaudit 0) until the audit button is clicked. After
        // the audit they appear in the audited list and on the public expert list for I00001.
        admin.PostBack("admin/iaskpoweruser.aspx", F("txtUsername", name, "drpisaudit", "0", "btnSel", "查询"));
        Assert.Contains(cls, admin.Html);
        admin.PostForm(F("ChkSel", "on", "WebButton1", "审核"));
        admin.PostForm(F("drpisaudit", "1", "drpAskCat", "I00001", "btnSel", "查询"));
        Assert.Contains(name, admin.Html);
        Assert.Contains(name, site.NewBrowser().Get("poweruserlist.aspx?cid=I00001"));
    }

    [Fact]
    public void Administrator_audits_a_share_and_it_shows_on_the_site()
    {
        string name = NewName("s"), title = NewName("分享");
        Submit(site.NewMember(name), "membersharedetail.aspx",
            F("sharetitle", title, "sharecontent", "分享的内容", "downloadpoint", "0", "AskClass", "I00001", "Button1", "提交"));
        var admin = site.Admin();
        admin.PostBack("admin/usersharelist.aspx", F("txtUsername", name, "drpisaudit", "0", "btnSel", "查询"));
        string sid = Regex.Match(admin.Html, @"usersharedetail\.aspx\?id=(\d+)").Groups[1].Value;
        var visitor = site.NewBrowser();
        // An unaudited share is hidden from visitors, and the same address shows the title once
        // audited.
        Assert.Contains("内容不存在", visitor.Get("usersharedetail.aspx?id=" + sid));
        admin.PostForm(F("ChkSel", "on", "WebButton1", "审核"));
        Assert.Contains(title, visitor.Get("usersharedetail.aspx?id=" + sid));
    }

    [Fact]
    public void Filter_words_are_added_once_found_and_deleted()
    {
        var admin = site.Admin();
        string word = NewName("词");
        // An empty keyword is refused with 请输入关键字.
        admin.PostBack("admin/iaskcharmng.aspx", F("txtAddchar", "", "btnPost", "添加"));
        Assert.Equal("请输入关键字", Span(admin, "lblMsg"));
        admin.PostForm(F("txtAddchar", word, "btnPost", "添加"));
        Assert.Equal("添加成功", Span(admin, "lblMsg"));
        // Adding the same word twice must fail on the second try.
        admin.PostForm(F("txtAddchar", word, "btnPost", "添加"));
        Assert.Equal("添加失败.可能已存在该关键字", Span(admin, "lblMsg"));
        admin.PostForm(F("txtAddchar", "", "txtkeyword", word, "Button2", "查询"));
        // The search lists the word as the first check box, chklstChar$0, with the word as its
        // value.
        Assert.Contains("name=\"chklstChar$0\" value=\"" + word + "\"", admin.Html);
        // Posting that check box's value selects it for deletion, after which no check box may
        // carry the word.
        admin.PostForm(F("chklstChar$0", word, "Button1", "删除选中的字符"));
        Assert.Equal("删除成功", Span(admin, "lblMsg"));
        Assert.DoesNotMatch(@"chklstChar\$\d+"" value=""" + word, admin.Html);
    }

    [Fact]
    public void Administrator_builds_a_topic_with_a_sub_topic_and_items_shown_on_topicview()
    {
        var admin = site.Admin();
        string topic = NewName("专题"), sub = NewName("子专题"), item1 = NewName("条目"), item2 = NewName("条目");
        admin.PostBack("admin/topic_add.aspx", F("txt_title", topic, "txtTopicSummary", "专题简介", "drpcolor", "#D7F5FF", "Button1", "添加专题"));
        // The topic id is taken from the list link whose text is the new topic's name.
        string tid = Regex.Match(admin.Html, @"topicdetail\.aspx\?id=(\w+)"">" + topic).Groups[1].Value;
        admin.Get("admin/topicdetail.aspx?id=" + tid);
        // The first Button1 post opens the sub-topic form; the second fills it in and adds the
        // sub-topic.
        admin.PostForm(F("Button1", "添加子专题"));
        admin.PostForm(F("txt_title", sub, "txtkeyword", "饮食", "txtSortID", "1", "Button1", "添加子专题"));
        Assert.Contains(sub, admin.Html);
        string sid = Regex.Match(admin.Html, @"subtopic_item\.aspx\?id=(\w+)").Groups[1].Value;

        // items are listed by sort number, highest first: item2, item1
        admin.Get("admin/subtopic_item.aspx?id=" + sid);
        admin.PostForm(F("txtTitle", item1, "txtLink", "iaskdetail.aspx?id=1", "txtsort", "1", "WebButton1", "添加"));
        admin.PostForm(F("txtTitle", item2, "txtLink", "iaskdetail.aspx?id=2", "txtsort", "2", "WebButton1", "添加"));
        // Edit$0 and Update$0 act on the first grid row, which is item2 because it has the higher
        // sort number.
        admin.PostForm(F("__EVENTARGUMENT", "Edit$0"), "GridView1");
        admin.PostForm(F("txttitle", item2 + "改", "__EVENTARGUMENT", "Update$0"), "GridView1");
        Assert.Contains(item2 + "改", admin.Html);
        // The item's link is shown as an absolute address built on the site's base URL.
        Assert.Contains("href='" + new Uri(site.BaseUri, "iaskdetail.aspx?id=2") + "'", admin.Html); // as topicview.aspx links it
        string view = site.NewBrowser().Get("topicview.aspx?tid=" + tid);
        Assert.Contains(topic, view);
        Assert.Contains(sub, view);
        Assert.Contains(item2 + "改", view);

        // After deletion, topicview still shows item1 but no longer shows item2.
        admin.PostForm(F("ChkSel", "on", "btnDelete", "删除"));
        Assert.Equal("删除成功", Span(admin, "lblMsg"));
        view = site.NewBrowser().Get("topicview.aspx?tid=" + tid);
        Assert.Contains(item1, view);
        Assert.DoesNotContain(item2, view);
    }
}
