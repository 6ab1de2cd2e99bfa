/*
 * Adds image upload handling and an upload extension check to admin pages built on
 * Minedor.UICode.AdminPage. AdminUpload saves a posted file under upload/year/month/ in the site
 * root and names it by the current time to the second. It accepts only jpg, gif or png, reports
 * the outcome in the label, and puts the saved path into the text box. IsSafeUploadExtension is a
 * separate static check that subclasses can call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
///AdminPage 的摘要说明
/// </summary>
public class AdminPage : Minedor.UICode.AdminPage
{
    public AdminPage()
    {
    }

    #region 文件上传函数
    /// <summary>
    /// 文件上传函数
    /// </summary>
    /// <param name="fileupload">文件控件</param>
    /// <param name="txtPowerUserPic">见已上传文件地址放入此文本框</param>
    /// <param name="upload_msg">返回上传是否成功</param>

    public void AdminUpload(FileUpload fileupload, TextBox txtPowerUserPic, Label upload_msg)
    {
        try
        {
            DateTime datetime = DateTime.Now;
            // The file name is this timestamp. Two uploads within the same second get the same
            // name, and the later SaveAs writes over the earlier file.
            string newdatetimestr = datetime.ToString("yyyyMMddHHmmss");
            // Month is not zero-padded, so March goes to "upload/<year>/3/".
            string webpath = "upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
            string serverfilepath = Server.MapPath("~/" + webpath);
            if (!System.IO.Directory.Exists(serverfilepath))
            {
                System.IO.Directory.CreateDirectory(serverfilepath);
            }
            // The extension comes from the client's file name, with the dot stripped and
            // lowercased, so "Photo.JPG" gives "jpg". A name without an extension gives "" and is
            // rejected by the check below.
            string fileext = System.IO.Path.GetExtension(fileupload.PostedFile.FileName).TrimStart('.').ToLower();
            string filetosavewebpath = "~/" + webpath + newdatetimestr + "." + fileext;
            if (fileext != "jpg" && fileext != "gif" && fileext != "png")
            {
                upload_msg.Text = "只持格式:jpg,gif,png";
                return;
            }
            fileupload.PostedFile.SaveAs(Server.MapPath(filetosavewebpath));
            upload_msg.Text = "上传成功";
            // The stored path has no "~/" prefix and is relative to the site root.
            txtPowerUserPic.Text = webpath + newdatetimestr + "." + fileext;
        }
        catch (Exception err)
        {
            // Any exception, including a missing posted file, lands here, and the label shows the
            // full exception text.
            upload_msg.Text = "上传失败" + err.ToString();
        }
    }
    #endregion

    #region 上传文件类型
    /// <summary>
    /// 服务器会执行的文件类型,不能上传到网站下
    /// </summary>
    private static readonly string[] scriptExtensions = { "aspx", "asp", "ashx", "asmx", "ascx", "asa", "asax", "axd", "cer", "cdx", "config", "cshtml", "vbhtml", "svc", "soap", "rem", "master", "skin", "xamlx", "shtml", "shtm", "stm", "cs", "vb", "php", "jsp", "cgi", "pl", "exe", "dll", "bat", "cmd", "com", "ps1", "vbs", "htr", "idc", "printer", "htaccess" };

    /// <summary>
    /// 上传文件的扩展名(小写)能否存到网站下:只含字母和数字,且不是服务器会执行的类型
    /// </summary>
    protected static bool IsSafeUploadExtension(string ext)
    {
        // Any character outside a-z and 0-9 rejects the extension, so "JPG" returns false and
        // callers must lowercase first. An empty string passes this loop.
        foreach (char c in ext)
        {
            if (!((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))) return false;
        }
        // The lookup is an exact, case-sensitive match against the list.
        return Array.IndexOf(scriptExtensions, ext) < 0;
    }
    #endregion
}
