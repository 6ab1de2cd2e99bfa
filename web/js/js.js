// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }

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
