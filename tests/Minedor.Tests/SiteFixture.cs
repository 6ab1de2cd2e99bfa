/*
 * Builds a running copy of the site for xUnit collection fixtures. It copies web/ from the folder
 * holding start.sh into a temporary directory, skipping .db files, and optionally rewrites
 * web.config. It also replaces validnum.aspx with a page that prints the session's ValidNum, the
 * value behind the captcha. It then runs start.sh with ports and folders in environment variables
 * and polls RandomImg.aspx until it answers 200. Dispose kills the process tree and removes the
 * copy unless MINEDOR_KEEP is set.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// A copy of web/ in a temporary folder, with a fresh database, started by start.sh on free loopback ports.
/// </summary>
public class SiteFixture : IDisposable
{
    public string Root { get; }
    public string WebRoot { get; }
    public string RunDir { get; }
    public Uri BaseUri { get; }
    readonly Process process;

    public SiteFixture() : this(null) { }

    /// <summary>Starts the copy with its web.config changed by editConfig.</summary>
    protected SiteFixture(Func<string, string> editConfig)
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
        Root = Directory.CreateTempSubdirectory("minedor-test-").FullName;
        // nginx's workers run as another user: they must reach the web root and nginx's temp folders
        File.SetUnixFileMode(Root, (UnixFileMode)0b111_101_101);
        WebRoot = Path.Combine(Root, "web");
        RunDir = Path.Combine(Root, "run");
        CopyDir(Path.Combine(repo, "web"), WebRoot);
        if (editConfig != null)
            File.WriteAllText(Path.Combine(WebRoot, "web.config"), editConfig(File.ReadAllText(Path.Combine(WebRoot, "web.config"))));
        // stands in for the person who reads the captcha image
        File.WriteAllText(Path.Combine(WebRoot, "validnum.aspx"), "<%@ Page Language=\"C#\" %><%= Session[\"ValidNum\"] %>");

        // Each port comes from its own FreePort call.
        int port = FreePort(), fcgi = FreePort(), smtp = FreePort();
        BaseUri = new Uri($"http://127.0.0.1:{port}/");
        var psi = new ProcessStartInfo("bash", $"\"{Path.Combine(repo, "start.sh")}\" {port}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        psi.Environment["WEB_ROOT"] = WebRoot;
        psi.Environment["RUN_DIR"] = RunDir;
        psi.Environment["FCGI_PORT"] = fcgi.ToString();
        psi.Environment["SMTP_PORT"] = smtp.ToString();
        process = Process.Start(psi);
        // Both output pipes are drained into empty handlers so the child never blocks on a full
        // pipe.
        process.OutputDataReceived += (_, _) => { };
        process.ErrorDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        // Waits up to 120 seconds in all, each request up to 30 seconds, and 500 ms between tries.
        // Errors while the server is still coming up are swallowed.
        var until = DateTime.Now.AddSeconds(120);
        while (true)
        {
            try
            {
                if (http.GetAsync(new Uri(BaseUri, "RandomImg.aspx")).Result.StatusCode == HttpStatusCode.OK) break;
            }
            catch (Exception) { }
            // A start.sh that has already exited stops the wait at once instead of running out the
            // deadline.
            if (DateTime.Now > until || process.HasExited) throw new Exception("the site did not start; see " + RunDir);
            Thread.Sleep(500);
        }
    }

    public Browser NewBrowser() => new Browser(BaseUri);

    /// <summary>The mails the sink has received, newest last.</summary>
    public string[] Mails()
    {
        var dir = Path.Combine(RunDir, "mail", "new");
        // Files are sorted by last write time ascending. With no mail folder yet, the result is an
        // empty array.
        return Directory.Exists(dir)
            ? Directory.GetFiles(dir).OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).ToArray()
            : Array.Empty<string>();
    }

    public void Dispose()
    {
        // Kills the whole process tree, including processes started by start.sh, and ignores
        // failures.
        try { process.Kill(entireProcessTree: true); process.WaitForExit(10000); } catch (Exception) { }
        if (Environment.GetEnvironmentVariable("MINEDOR_KEEP") == null) // set it to look at run/ after a failure
            try { Directory.Delete(Root, true); } catch (Exception) { }
    }

    static int FreePort()
    {
        // Port 0 makes the OS pick a free port, which is read back before the listener stops.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from))
            if (!f.EndsWith(".db")) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from))
            CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }
}

/// <summary>
/// Every test class marked [Collection("site")] shares one SiteFixture, so the site starts once for
/// all of them.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
