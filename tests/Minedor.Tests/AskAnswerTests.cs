/*
 * Walks the life of a question through member browsers from the fixture, with the point balance as
 * the running check. The path is asking from the title box, answering, adding details and bounty,
 * picking a best answer or closing, and voting, commenting and keeping on the finished page. Act
 * and Answer post the question page's acts, Answered sets up a two-member question, and AnswerId
 * reads the answer id from the returned page. The expected balances follow from the seed rules in
 * the class summary, traced in the comments below.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// Asking (iasktitle.aspx, iaskpost.aspx) and the question page (iaskdetail.aspx and its static copy q&lt;id&gt;.html),
/// with the acts its script calls: mc/Default.aspx addcontrol and AjaxPor/userlogin.aspx getcid, getvote, voteyes,
/// voteno, getapplist, addapp, addfav; and the question acts of mc/Default.aspx (addtext, addpoint, answer).
/// Seed rules: a new member has PointReg 20; PointAddAnswer 2, PointPrase 20, PointCancelAsk -10, Pointanonymous 10.
/// </summary>
[Collection("site")]
public class AskAnswerTests(SiteFixture site)
{
    /// <summary>
    /// Each act posts to the question page with the act in the query string, and returns the page
    /// the post ends on.
    /// </summary>
    static string Act(Browser b, string id, string act, params string[] kv) =>
        b.Post($"iaskdetail.aspx?id={id}&act={act}", F(kv));

    /// <summary>
    /// An empty reference URL means the answer carries no reference line.
    /// </summary>
    static string Answer(Browser b, string id, string text) => Act(b, id, "addanswer", "answer", text, "rawurl", "");

    /// <summary>
    /// The first objspan number on the page is taken as the answer id, which holds while the
    /// question has one answer.
    /// </summary>
    static string AnswerId(string html) => Regex.Match(html, @"id=""objspan(\d+)""").Groups[1].Value;

    /// <summary>A question of a asked with bounty 5, and the id of b's answer to it.</summary>
    (Browser a, Browser b, string id, string aid) Answered(string answer)
    {
        // Both members are new, so they start at 20 points. After the setup the asker has 20 − 5 =
        // 15 and the answerer 20 + 2 = 22.
        var a = site.NewMember(NewName("q"));
        var b = site.NewMember(NewName("q"));
        string id = Ask(a, "问题" + NewName("q"), 5);
        return (a, b, id, AnswerId(Answer(b, id, answer)));
    }

    [Fact]
    public void Member_asks_from_the_title_box_and_lands_on_the_open_question()
    {
        var a = site.NewMember(NewName("q"));
        a.Get("iasktitle.aspx");
        Assert.Contains("action=\"iaskpost.aspx\" method=\"get\"", a.Html);
        Assert.Contains("name=\"word\"", a.Html);
        string title = "怎样学好数学" + NewName("q");
        a.Get("iaskpost.aspx?word=" + Uri.EscapeDataString(title));
        // The title box sends a GET, and the word arrives prefilled in the asking form's title
        // field.
        Assert.Contains($"name=\"AskTitle\" size=\"70\" maxlength=\"100\" value=\"{title}\"", a.Html);
        a.Get("AjaxPor/userlogin.aspx?act=getcid&parid=&leval=0");
        // The category script call returns the top-level list, with I00001 as its first option;
        // the same option also appears in the script data.
        Assert.Contains("<re>class0</re>", a.Html);
        Assert.Contains("getCidValue(this.value,1);\"&gt;&lt;OPTION value='I00001'&gt;综合", a.Html);
        a.Get("scriptpre.aspx");
        Assert.Contains("var thems_select='<OPTION value=\"I00001\" >｜－ 综合</OPTION>';", a.Html);

        string id = Ask(a, title, 5);
        Assert.NotNull(id);
        Assert.Contains($"<div class=\"tab01\">{title}</div>", a.Html);
        Assert.Contains("待解决", a.Html);
        Assert.Contains("悬赏分：5", a.Html);
        Assert.Contains($"Answercontrol({id})", a.Html);
        Assert.Contains($"q{id}.html' target='_blank'>{title}", a.Html); // among the open questions of its category
        // Worked: 20 at registration minus a bounty of 5 leaves 15.
        Assert.Equal(15, Points(a));
    }

    [Fact]
    public void Member_answers_and_the_asker_adds_details_raises_the_bounty_and_picks_the_best_answer()
    {
        var a = site.NewMember(NewName("q"));
        var b = site.NewMember(NewName("q"));
        string id = Ask(a, "问题" + NewName("q"), 5);
        b.Get($"mc/Default.aspx?act=addcontrol&answerid={id}");
        Assert.Contains("我来回答", b.Html);
        Assert.Contains($"iaskdetail.aspx?id={id}&amp;act=addanswer", b.Html);
        // The asker's control offers detail and bounty boxes but never the answer link.
        a.Get($"mc/Default.aspx?act=addcontrol&answerid={id}");
        Assert.Contains("addcontentdisplay(", a.Html);
        Assert.Contains("addpointdisplay(", a.Html);
        Assert.DoesNotContain("我来回答", a.Html);

        string aid = AnswerId(Answer(b, id, "多做练习题"));
        Assert.Contains("共1 条", b.Html);
        Assert.Contains("<div class='tab01' style=''>多做练习题</div>", b.Html);
        // Worked: 20 + 2 for one answer gives 22.
        Assert.Equal(22, Points(b));

        Act(a, id, "addcontent", "addcontent", "是初中数学");
        Assert.Contains("<b>补充说明:</b>是初中数学", a.Html);
        Act(a, id, "addpoint", "addpoint", "10");
        Assert.Contains("悬赏分：15", a.Html);
        // Raising the bounty by 10 takes the points from the asker: 15 − 10 = 5, and the page
        // shows a bounty of 5 + 10 = 15.
        Assert.Equal(5, Points(a));

        Act(a, id, "makebest", "answerid", aid, "comment", "谢谢指点");
        Assert.Contains("已解决", a.Html);
        Assert.Contains("最佳答案</div><div class='tab01'>多做练习题</div>", a.Html);
        Assert.Contains("<div class='tab04'>谢谢指点</div>", a.Html);
        // Once a best answer is picked, the other-answers count drops to 0 because the only answer
        // became the best.
        Assert.Contains("共0 条", a.Html);
        // Worked: the answerer's 22 plus the bounty of 15 plus the best-answer reward of 20 gives
        // 57.
        Assert.Equal(22 + 15 + 20, Points(b));
    }

    [Fact]
    public void The_answer_form_links_the_points_rules()
    {
        string id = Ask(site.NewMember(NewName("q")), "问题" + NewName("q"));
        var b = site.NewMember(NewName("q"));
        b.Get($"mc/Default.aspx?act=addcontrol&answerid={id}");
        // The rules link is taken from the answer form itself, so the test fails if the form stops
        // linking them.
        b.Get(Regex.Match(b.Html, "href=\"(/help\\.aspx)#point\"").Groups[1].Value);
        Assert.Contains("<a name=\"point\"></a>积分规则", b.Html);
        Assert.Contains("注册赠送积分: 20", b.Html);
        Assert.Contains("回答被采纳: 获得悬赏分以及奖励积分 20", b.Html);
        Assert.Contains("没有满意答案结束问题: -10", b.Html);
    }

    [Fact]
    public void Visitors_vote_on_a_solved_question_comment_on_it_and_keep_it()
    {
        var (a, b, id, aid) = Answered("查字典");
        Act(a, id, "makebest", "answerid", aid, "comment", "");
        // The solved page's URL is kept to serve as the comment's return address and as the page
        // sent with the list requests.
        var page = a.Url;
        Assert.Contains($"getvote({id},\"votestate\")", a.Html);
        Assert.Contains($"getapp(\"appspan\",1,{id},5,1)", a.Html);

        var v = site.NewBrowser();
        Assert.Contains("感谢您的支持", v.Get($"AjaxPor/userlogin.aspx?act=voteyes&askid={id}"));
        // One visitor gets one vote: after a yes, a no is refused, and the count stays at 1 yes
        // and 0 no.
        Assert.Contains("您已投过票", v.Get($"AjaxPor/userlogin.aspx?act=voteno&askid={id}"));
        Assert.Contains($"<re>votestate</re><re>{id}</re><re>1</re><re>0</re>", v.Get($"AjaxPor/userlogin.aspx?act=getvote&askid={id}&objspan=votestate"));

        string list = $"AjaxPor/userlogin.aspx?act=getapplist&objspan=appspan&type=1&askid={id}&pagesize=5&pageindex=1";
        Assert.Contains("暂时没有评论信息", b.Get(list, page));
        Assert.Contains("act=addapp", b.Html);
        var comment = new Dictionary<string, string>
            { ["appcontent"] = "说得好", ["refid"] = id, ["apptype"] = "1", ["urlto"] = page.ToString(), ["uname"] = "" };
        b.Post("AjaxPor/userlogin.aspx?act=addapp", comment);
        // A posted comment sends the browser back to the URL given in urlto.
        Assert.Equal(page, b.Url);
        Assert.Contains("说得好&lt;/div&gt;", b.Get(list, page));
        // Posting the same comment again must end on notice 35.
        b.Post("AjaxPor/userlogin.aspx?act=addapp", comment);
        Assert.Contains("sysinfo.aspx?id=35", b.Url.ToString());
        // Without refid the comment has no target and is refused.
        comment.Remove("refid");
        b.Post("AjaxPor/userlogin.aspx?act=addapp", comment);
        Assert.Contains("<legend>留言失败</legend>", b.Html);

        Assert.Contains("<re>addfavmsg</re><re>添加成功</re>", b.Get($"AjaxPor/userlogin.aspx?act=addfav&objspan=addfavmsg&askid={id}&title=t"));
        // Keeping the question needs a login; the anonymous visitor gets the not-logged-in reply.
        Assert.Contains("<re>您未登陆</re>", v.Get($"AjaxPor/userlogin.aspx?act=addfav&objspan=addfavmsg&askid={id}&title=t"));
    }

    [Fact]
    public void Asking_needs_a_login_a_category_and_the_points_of_the_bounty()
    {
        var guest = site.NewBrowser();
        guest.Get("iaskpost.aspx?word=x");
        Assert.Contains("sysinfo.aspx?id=2", guest.Url.ToString());
        var a = site.NewMember(NewName("q"));
        a.Get("iaskpost.aspx");
        // Opening the asking form without a word redirects to the title box.
        Assert.EndsWith("/iasktitle.aspx", a.Url.AbsolutePath);

        // An empty category and a bounty of 30 against 20 points are both refused, and neither
        // touches the balance.
        Assert.Null(TryAsk(a, "没有分类的问题", 0, cid: ""));
        Assert.Contains("分类不正确", a.Html);
        Assert.Null(TryAsk(a, "悬赏太高的问题", 30));
        Assert.Contains("积分不足", a.Html);
        Assert.Equal(20, Points(a));

        Ask(a, "匿名的问题", 5, anonymous: true);
        Assert.Contains("悬赏分：15", a.Html);
        Assert.Contains("提问者：匿名", a.Html);
        // Worked: 20 − 5 bounty − 10 for anonymity = 5. The page is expected to show a bounty of
        // 15.
        Assert.Equal(5, Points(a));
    }

    [Fact]
    public void Answers_are_one_a_member_never_the_askers_own_and_only_their_writer_edits_them()
    {
        var (a, b, id, aid) = Answered("第一个回答");
        // The page the answer posts return must carry the script that blocks an empty answer.
        Assert.Contains("if(answer!=null&&Trim(answer.value).length==0){     alert('回答不能为空');", b.Html);
        Assert.Contains($"act=addanswer' method=\"post\" onsubmit=\"return checkform();\"", b.Html);
        // A second answer from the same member and an answer from the asker are both dropped: the
        // count stays 1 and neither balance moves (22 and 15).
        Answer(b, id, "第二个回答");
        Answer(a, id, "自问自答");
        Assert.Contains("共1 条", a.Html);
        Assert.DoesNotContain("第二个回答", a.Html);
        Assert.DoesNotContain("自问自答", a.Html);
        Assert.Equal(22, Points(b));
        Assert.Equal(15, Points(a));

        Act(a, id, "modifyanswer", "answerid", aid, "answercontent", "提问者改的", "answerurl", "");
        // Only the writer may change an answer; the asker gets notice 35.
        Assert.Contains("sysinfo.aspx?id=35", a.Url.ToString());
        Act(b, id, "modifyanswer", "answerid", aid, "answercontent", "改过的回答", "answerurl", "http://example.com/");
        // A non-empty reference URL is shown after the text as a reference line.
        Assert.Contains("<div class='tab01' style=''>改过的回答<br>引用参考:http://example.com/</div>", b.Html);
    }

    [Fact]
    public void Only_the_asker_raises_the_bounty_within_their_points_and_a_closed_question_takes_nothing_more()
    {
        var (a, b, id, _) = Answered("一个回答");
        // Notice 35 refuses a non-asker. Notice 30 refuses an asker whose bounty is 0 or more than
        // his 15 points.
        Act(b, id, "addpoint", "addpoint", "5");
        Assert.Contains("sysinfo.aspx?id=35", b.Url.ToString());
        Act(a, id, "addpoint", "addpoint", "16");
        Assert.Contains("sysinfo.aspx?id=30", a.Url.ToString());
        Act(a, id, "addpoint", "addpoint", "0");
        Assert.Contains("sysinfo.aspx?id=30", a.Url.ToString());
        // A best-answer pick from a non-asker with id 0 leaves the question open.
        Act(b, id, "makebest", "answerid", "0", "comment", "");
        Assert.Contains("待解决", b.Html);

        a.Get($"iaskdetail.aspx?id={id}&act=noanswer");
        Assert.Contains("已关闭", a.Html);
        Assert.Contains("<div class=\"noanswer\">没有满意答案</div>", a.Html);
        // Worked: closing without a satisfying answer costs 10, so 15 − 10 = 5.
        Assert.Equal(15 - 10, Points(a));
        Act(a, id, "addpoint", "addpoint", "1");
        Assert.Contains("sysinfo.aspx?id=35", a.Url.ToString());
        var c = site.NewMember(NewName("q"));
        // An answer to a closed question is neither stored nor rewarded: the new member stays at
        // 20.
        Answer(c, id, "关闭后的回答");
        Assert.Equal(20, Points(c));
        Assert.DoesNotContain("关闭后的回答", c.Get($"iaskdetail.aspx?id={id}"));
    }

    [Fact]
    public void Member_centre_acts_add_text_and_bounty_for_the_asker_and_take_answers_from_others()
    {
        var (a, b, id, _) = Answered("一个回答");
        b.Post("mc/Default.aspx?act=addtext", F("addtext", "别人补充", "iaskid", id));
        Assert.Contains("没有权限", b.Html);
        a.Post("mc/Default.aspx?act=addtext", F("addtext", "提问者补充", "iaskid", id));
        Assert.Contains("补充问题成功", a.Html);
        // 16 is more than the asker's 15 points and fails. 5 succeeds, leaving 15 − 5 = 10.
        a.Post("mc/Default.aspx?act=addpoint", F("addscore", "16", "iaskid", id));
        Assert.Contains("追加悬赏失败", a.Html);
        a.Post("mc/Default.aspx?act=addpoint", F("addscore", "5", "iaskid", id));
        Assert.Contains("追加悬赏成功", a.Html);
        Assert.Equal(10, Points(a));

        var c = site.NewMember(NewName("q"));
        // Answering from the member centre needs a fresh captcha from the answerer's own session.
        c.Post("mc/Default.aspx?act=answer", F("answertext", "中心的回答", "reftext", "", "iaskid", id, "chknum", c.Captcha()));
        Assert.Contains("回答成功", c.Html);
        a.Post("mc/Default.aspx?act=answer", F("answertext", "自答", "reftext", "", "iaskid", id, "chknum", a.Captcha()));
        Assert.Contains("不能回答", a.Html);
        // The refresh act is expected to show the detail, bounty and answer added through the
        // member centre.
        a.Get($"iaskdetail.aspx?id={id}&act=refresh");
        Assert.Contains("提问者补充", a.Html);
        Assert.Contains("悬赏分：10", a.Html);
        Assert.Contains("中心的回答", a.Html);

        a.Get($"iaskdetail.aspx?id={id}&act=noanswer");
        // After the close, the member centre refuses an answer with its question-ended message.
        c.Post("mc/Default.aspx?act=answer", F("answertext", "晚了", "reftext", "", "iaskid", id, "chknum", c.Captcha()));
        Assert.Contains("问题已结束", c.Html);
    }
}
