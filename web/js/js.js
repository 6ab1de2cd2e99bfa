// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }

// member centre: member_userinfo.aspx (avatar preview on choosing a file)
function alterhead(value) {
    var img = $id('headpic'), f = $id('file_head');
    if (img && f && f.files && f.files[0] && window.URL) img.src = URL.createObjectURL(f.files[0]);
}
