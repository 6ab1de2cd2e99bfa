// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }

// ---- usersharedetail (knowledge shares): comment list of AjaxPor/userlogin.aspx act=getapplist, paged by the links it returns ----
function getapp(objspan, type, askid, pagesize, pageindex) {
    rungoorequest("/" + askpath + "AjaxPor/userlogin.aspx?act=getapplist&objspan=" + objspan + "&type=" + type + "&askid=" + askid
        + "&pagesize=" + pagesize + "&pageindex=" + pageindex, fillspan);
}
