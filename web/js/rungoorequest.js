// Minedor AJAX helper: requests a page of the site and hands the <re> values of its AjaxXML reply
// (<root><re>value</re>...</root>) to the callback as an array of strings.
function rungoorequest(url, callback, postdata) {
    var xhr = new XMLHttpRequest();
    xhr.open(postdata ? "POST" : "GET", url, true);
    if (postdata) xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () {
        if (xhr.readyState != 4 || xhr.status != 200) return;
        var values = [];
        var doc = xhr.responseXML;
        if (doc) {
            var res = doc.getElementsByTagName("re");
            for (var i = 0; i < res.length; i++) values.push(res[i].textContent);
        } else {
            values.push(xhr.responseText);
        }
        if (callback) callback(values);
    };
    xhr.send(postdata || null);
}

// Fills the element named by the first value with the html of the second (the form Re(objspan, html) answers).
function fillspan(values) {
    var o = document.getElementById(values[0]);
    if (o) o.innerHTML = values[1];
}
