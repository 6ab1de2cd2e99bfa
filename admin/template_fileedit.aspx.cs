/*
 * Lets an administrator open a file under ~/template in a text box and save changes back to it.
 * The path comes from the path query value on both load and save. Each time it goes through
 * IsTemplateFile before any disk access, and on load the file must also exist. Text is read and
 * written with the encoding named by the charset app setting, or GB2312 when that setting is
 * absent, so both directions use the same encoding. Any failure on load shows an alert and sends
 * the browser back. A save writes its outcome to the log in finally, so both success and failure
 * are recorded.
 */
using System;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;
using System.Text;
using System.Configuration;
using System.IO;

public partial class admin_template_fileedit : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("template_filemng");

        if (!Page.IsPostBack)
        {
            if (Request["path"] == null || Request["path"] == "")
            {
                doerror();
            }
            else
            {
                string _filePath = Request["path"];
                this.txt_title.Text = _filePath;

                // Both checks must pass before reading; a path outside the template folder is
                // treated the same as a missing file.
                if (!IsTemplateFile(_filePath) || !File.Exists(Server.MapPath(_filePath)))
                {
                    doerror();
                    return;
                }

                try
                {
                    // Encoding.GetEncoding throws for an unknown charset name, which lands in the
                    // catch below and shows the error alert.
                    Encoding encoding = null;
                    if (ConfigurationManager.AppSettings["charset"] != null)
                        encoding = Encoding.GetEncoding(ConfigurationManager.AppSettings["charset"]);
                    else
                        encoding = Encoding.GetEncoding("GB2312");

                    string _out = File.ReadAllText(Server.MapPath(_filePath), encoding);
                    this.txt_content.Text = _out;
                }
                catch
                {
                    doerror();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 只允许编辑模板目录(~/template)内的文件
    /// </summary>
    private bool IsTemplateFile(string path)
    {
        // GetFullPath resolves any .. segments, so ~/template/../x.htm ends up outside the root
        // and fails. The trailing separator stops a sibling folder such as ~/templateX from
        // matching the prefix, and the comparison ignores case.
        string root = Path.GetFullPath(Server.MapPath("~/template")) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(Server.MapPath(path)).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    private void doerror()
    {
        RegClientScript("<script>alert('您访问的文件不存在或文件无法打开.');history.back(-1);</script>");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string msg = "";
        try
        {
            Encoding encoding = null;
            if (ConfigurationManager.AppSettings["charset"] != null)
                encoding = Encoding.GetEncoding(ConfigurationManager.AppSettings["charset"]);
            else
                encoding = Encoding.GetEncoding("GB2312");

            // Throwing here routes a path outside the folder into the same catch, so it is shown
            // and logged as a failure.
            if (!IsTemplateFile(Request["path"]))
                throw new IOException();
            File.WriteAllText(Server.MapPath(Request["path"]), txt_content.Text, encoding);
            msg = "处理成功";
        }
        catch
        {
            msg = "处理失败";
        }
        finally
        {
            //写人日志
            Minedor.BusRule.LogRul.WriteLog("更新模板地址：" + txt_title.Text + "处理结果:" + msg, LogType.SystemOperating);

            this.label_msg.Text = msg;
        }
    }
}
