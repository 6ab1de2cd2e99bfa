// Minedor page scripts: the functions that the site's generated html calls.
function $id(id) { return document.getElementById(id); }
