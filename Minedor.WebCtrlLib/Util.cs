/*
 * Helpers for a WebForms control library that map "~"-prefixed URLs to application-rooted paths,
 * build a postback script guarded by client validation, and register a script once per page.
 * RegisterGlobalClientScript looks for the script file under a given path, then under the
 * application's "js" folder, and otherwise falls back to the assembly's embedded resource, wrapped
 * as an inline block. The file name is the registration key, so repeat calls for one file on a
 * page do nothing.
 */
using System;
using System.Reflection;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Text;

namespace Minedor.WebCtrlLib
{
    internal sealed class Util
    {
	    /// <summary>
	    /// A private constructor blocks instances, since every member is static.
	    /// </summary>
	    private Util() {}

	    internal static string ResolveClientUrlSimple(string relativeUrl)
	    {
		    if (relativeUrl == null)
			    throw new ArgumentNullException("relativeUrl");

		    // Empty or non-"~" URLs pass through unchanged; with application path "/app/",
		    // "~/img/a.gif" becomes "/app/img/a.gif" after trimming the trailing slash and the
		    // tilde.
		    if (relativeUrl.Length == 0 || relativeUrl[0] != '~')
			    return relativeUrl;
		    else
		    {
			    string appPath = HttpContext.Current.Request.ApplicationPath;
			    if (appPath.Length == 0)
				    return relativeUrl;
			    else
				    return appPath.TrimEnd('/') + relativeUrl.TrimStart('~');
		    }
	    }

	    internal static string GetClientValidatedPostback(Control control)
	    {
		    string pbEvRef = control.Page.GetPostBackEventReference(control);
		    // The postback runs when Page_ClientValidate is undefined or returns true, so pages
		    // without validators still post back.
		    return "{if (typeof(Page_ClientValidate) != 'function' ||  " +
				    "Page_ClientValidate()) " + pbEvRef + "} ";
	    }

	    internal static void RegisterGlobalClientScript(string sDefaultPath, string scriptFile, Page oPage)
	    {
            string key = scriptFile;
            if (oPage.IsClientScriptBlockRegistered(key))
                return;

            string script = string.Empty;
            sDefaultPath = ResolveClientUrlSimple(sDefaultPath);
            try
            {
                // Backslashes from Path.Combine are turned into URL slashes; failures are
                // swallowed because MapPath needs a live request.
                string sIternalResource = Path.Combine(sDefaultPath, scriptFile).Replace("\\", "/");
                if (File.Exists(HttpContext.Current.Server.MapPath(sIternalResource)))
                    script = "<script language=\"javascript\" src=\"" + sIternalResource + "\" type=\"text/javascript\"></script>";
            }
            catch
            {
                // Http server environment may NOT be valid..                
            }


            if (script == string.Empty)
            {
                try
                {
                    string sJsDirPath = Path.Combine(HttpContext.Current.Request.ApplicationPath, "js");
                    string sIternalResource = Path.Combine(sJsDirPath, scriptFile).Replace("\\", "/");

                    if (File.Exists(HttpContext.Current.Server.MapPath(sIternalResource)))
                        script = "<script language=\"javascript\" src=\"" + sIternalResource + "\" type=\"text/javascript\"></script>"; // just use the alterative path..



                }
                catch
                {
                    // Http server environment may NOT be valid.. 
                }
            }


            // The resource name is the assembly name, a dot, then the file name; a missing
            // resource throws here and nothing is registered.
            if (script == string.Empty)
                script = DemarcateClientScript(GetResourceContent(Assembly.GetExecutingAssembly().GetName().Name + "." + scriptFile));

            oPage.RegisterClientScriptBlock(key, script);
	    }

	    internal static string GetResourceContent(string sFileName)
	    {
		    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(sFileName);
		    if (stream == null)
			    throw new FileNotFoundException("内嵌资源未找到。", sFileName);
		    StreamReader reader = new StreamReader(stream);
		    return reader.ReadToEnd();
	    }

	    internal static string DemarcateClientScript(string script)
	    {
		    return DemarcateClientScript(script, null);
	    }

	    internal static string DemarcateClientScript(string script,string title)
	    {
		    StringBuilder oSB = new StringBuilder();
		    oSB.Append("<script language=\"javascript\" type=\"text/javascript\">\n");
		    // The CDATA markers sit behind "//" so script engines skip them while XHTML parsers do
		    // not read the script as markup.
		    oSB.Append("//<![CDATA[\n");

		    // A null title leaves out the banner comment.
		    if (title != null)
		    {
			    oSB.Append("/*** ");
			    oSB.Append(title);
			    oSB.Append(" ***/\n");
		    }
		    oSB.Append(script);
		    oSB.Append("\n");
		    oSB.Append("//]]>\n");
		    oSB.Append("</script>\n");

		    return oSB.ToString();
	    }

    }
}
