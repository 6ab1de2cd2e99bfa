// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }

// ==== 提问与回答: iasktitle.aspx, iaskpost.aspx, iaskdetail.aspx(及其静态页 q<id>.html) ====
// 站点地址(askpath 由页面头部给出,静态页在 html/yyyyMM/ 下,故一律用绝对地址)
function askurl(page) { return "/" + (typeof askpath == "undefined" ? "" : askpath) + page; }
function Trim(s) { return s.replace(/^\s+|\s+$/g, ""); }
// 提问页附件框的 onblur 脚本用 $('errMsg')
function $(id) { return document.getElementById(id); }

// 问题页: 取当前访客的浏览数、剩余时间和可用的操作(mc/Default.aspx?act=addcontrol)
function Answercontrol(id) {
    rungoorequest(askurl("mc/Default.aspx?act=addcontrol&answerid=" + id), function (v) {
        if (v.length < 5) return;
        if ($id("viewcount")) $id("viewcount").innerHTML = "浏览次数:" + v[0];
        if ($id("timespan")) $id("timespan").innerHTML = v[1];
        if ($id("qcontrol")) $id("qcontrol").innerHTML = v[3];
        if ($id("answerform")) $id("answerform").innerHTML = v[4];
        if (v[2] == "") return;
        if ($id("c" + v[2])) $id("c" + v[2]).style.display = "";
        if (typeof askuser != "undefined" && v[2] == askuser) {
            var b = document.getElementsByName("makebest");
            for (var i = 0; i < b.length; i++) b[i].style.display = "";
        }
    });
}
// 补充说明(iaskdetail.aspx?act=addcontent)
function addcontentdisplay(objspan, id) {
    var o = $id(objspan);
    o.innerHTML = "<form method='post' action='" + askurl("iaskdetail.aspx?id=" + id + "&act=addcontent") + "' onsubmit='return checkcoAndsn(this);'>"
        + "<b>补充说明:</b><br /><textarea name='addcontent' rows='6' cols='60'></textarea><br />"
        + "<input type='submit' class='bns' value='提交补充' /> <input type='button' value='关闭' onclick=\"fixReply('" + objspan + "')\" /></form>";
    o.style.display = "";
}
// 增加悬赏(iaskdetail.aspx?act=addpoint)
function addpointdisplay(objspan, id) {
    var o = $id(objspan), s = "";
    var p = [5, 10, 20, 30, 50, 100];
    for (var i = 0; i < p.length; i++) s += "<option value='" + p[i] + "'>" + p[i] + "</option>";
    o.innerHTML = "<form method='post' action='" + askurl("iaskdetail.aspx?id=" + id + "&act=addpoint") + "'>"
        + "<b>追加悬赏分:</b> <select name='addpoint'>" + s + "</select> "
        + "<input type='submit' class='bns' value='提高悬赏' /> <input type='button' value='关闭' onclick=\"fixReply('" + objspan + "')\" /></form>";
    o.style.display = "";
}
// 采纳为最佳答案(iaskdetail.aspx?act=makebest)
function makebestdisplay(objspan, askid, answerid) {
    var o = $id(objspan);
    o.innerHTML = "<form method='post' action='" + askurl("iaskdetail.aspx?id=" + askid + "&act=makebest") + "'>"
        + "<input type='hidden' name='answerid' value='" + answerid + "' />"
        + "<b>对这个答案的评价:</b><br /><textarea name='comment' rows='4' cols='60'></textarea><br />"
        + "<input type='submit' class='bns' value='确定为最佳答案' /> <input type='button' value='关闭' onclick=\"fixReply('" + objspan + "')\" /></form>";
    o.style.display = "";
}
// 修改自己的回答: 显示页面里已有的修改表单
function modifyanswerdisplay(objspan) { $id(objspan).style.display = ""; }
function fixReply(objspan) { $id(objspan).style.display = "none"; }
// 修改回答、网友评论的表单: 文本框不能为空
function checkcoAndsn(f) {
    for (var i = 0; i < f.elements.length; i++) {
        var e = f.elements[i];
        if (e.tagName == "TEXTAREA" && Trim(e.value) == "") {
            alert("内容不能为空");
            e.focus();
            return false;
        }
    }
    return true;
}
// 最佳答案的投票(AjaxPor/userlogin.aspx act=getvote/voteyes/voteno)
function getvote(askid, objspan) {
    rungoorequest(askurl("AjaxPor/userlogin.aspx?act=getvote&askid=" + askid + "&objspan=" + objspan), function (v) {
        var o = $id(v[0]);
        if (!o) return;
        o.innerHTML = "<input type='button' class='bns' value='好 (" + v[2] + ")' onclick=\"voteyes('" + v[1] + "','" + v[0] + "')\" /> "
            + "<input type='button' class='bns' value='不好 (" + v[3] + ")' onclick=\"voteno('" + v[1] + "','" + v[0] + "')\" />";
    });
}
function voteyes(askid, objspan) { askvote("voteyes", askid, objspan); }
function voteno(askid, objspan) { askvote("voteno", askid, objspan); }
function askvote(act, askid, objspan) {
    rungoorequest(askurl("AjaxPor/userlogin.aspx?act=" + act + "&askid=" + askid), function (v) {
        alert(v[0]);
        getvote(askid, objspan);
    });
}
// 网友评论列表及评论表单(AjaxPor/userlogin.aspx act=getapplist,表单提交到 act=addapp)
function getapp(objspan, type, askid, pagesize, pageindex) {
    rungoorequest(askurl("AjaxPor/userlogin.aspx?act=getapplist&objspan=" + objspan + "&type=" + type + "&askid=" + askid
        + "&pagesize=" + pagesize + "&pageindex=" + pageindex), fillspan);
}
// 添加到收藏(AjaxPor/userlogin.aspx act=addfav)
function addFav(objspan, askid, title) {
    rungoorequest(askurl("AjaxPor/userlogin.aspx?act=addfav&objspan=" + objspan + "&askid=" + askid + "&title=" + encodeURIComponent(title)), fillspan);
}
// 提问页的分类选择: 选中一级后取其下一级(AjaxPor/userlogin.aspx act=getcid 填入 class<leval>)
function getCidValue(cid, leval) {
    if ($id("AskClass")) $id("AskClass").value = cid;
    for (var i = leval; $id("class" + i); i++) $id("class" + i).innerHTML = "";
    rungoorequest(askurl("AjaxPor/userlogin.aspx?act=getcid&parid=" + cid + "&leval=" + leval), fillspan);
}


// 首页、分类、搜索 (default, iasklist, iasksearch, usershare)
// 广告位: AjaxPor/ajax.aspx?act=adver,广告填入 objspan
function getadver(objspan, adverid, catid) {
    rungoorequest("/" + askpath + "AjaxPor/ajax.aspx?act=adver&objspan=" + objspan + "&adverid=" + encodeURIComponent(adverid) + "&catid=" + encodeURIComponent(catid), fillspan);
}
// 关键字广告: AjaxPor/userlogin.aspx?act=getadwords
function getadwords(objspan, adwords, num) {
    rungoorequest("/" + askpath + "AjaxPor/userlogin.aspx?act=getadwords&objspan=" + objspan + "&adwords=" + encodeURIComponent(adwords) + "&num=" + num, fillspan);
}
// 相关的已解决问题: AjaxPor/userlogin.aspx?act=getasklist;它返回的翻页链接也调用 getask
function getask(objspan, skey, pagesize, pageindex) {
    rungoorequest("/" + askpath + "AjaxPor/userlogin.aspx?act=getasklist&objspan=" + objspan + "&skey=" + encodeURIComponent(skey) + "&pagesize=" + pagesize + "&pageindex=" + pageindex, fillspan);
}


// ---- 注册、邮箱验证 (register.aspx, mailreg.aspx): 用户名和邮箱的检查 ----
// 同步请求 AjaxPor/userlogin.aspx 的一个 act,返回应答中 <re> 的值(表单提交前的检查要立即得到结果)
function userlogin_re(query) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/" + (window.askpath || "") + "AjaxPor/userlogin.aspx?" + query, false);
    xhr.send(null);
    var values = [], res = xhr.responseXML ? xhr.responseXML.getElementsByTagName("re") : [];
    for (var i = 0; i < res.length; i++) values.push(res[i].textContent);
    return values;
}
// 用户名能否注册:结果写到 reg_msg,可用时返回 true
function chkusername(name) {
    var re = userlogin_re("act=chkusername&username=" + encodeURIComponent(name));
    var ok = re[0] == "true", msg = $id("reg_msg");
    if (msg) { msg.innerHTML = ok ? "该用户名可以使用" : re[1]; msg.className = ok ? "d_ok" : "d_err"; }
    return ok;
}
// 邮箱的格式是否正确
function formatemail(mail) {
    return /^[\w.+-]+@[\w-]+(\.[\w-]+)+$/.test(mail);
}
// 邮箱格式正确并且没有被注册:结果写到 mail_msg,可用时返回 true
function chkemail(mail) {
    var ok = formatemail(mail), text = "邮箱的格式错误";
    if (ok) {
        ok = userlogin_re("act=chkemail&mail=" + encodeURIComponent(mail))[0] == "true";
        text = ok ? "该邮箱可以使用" : "该邮箱已经被注册";
    }
    var msg = $id("mail_msg");
    if (msg) { msg.innerHTML = text; msg.className = ok ? "d_ok" : "d_err"; }
    return ok;
}


// member centre: member_userinfo.aspx (avatar preview on choosing a file)
function alterhead(value) {
    var img = $id('headpic'), f = $id('file_head');
    if (img && f && f.files && f.files[0] && window.URL) img.src = URL.createObjectURL(f.files[0]);
}

// ==== 论坛整合: 登录框在开通论坛时调用 loginbbs ====
// 原本先登录论坛再回到 url;此处没有论坛网站(只有论坛数据库),直接回到 url
function loginbbs(username, pwd, url) { window.location = url; }
