// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }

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
