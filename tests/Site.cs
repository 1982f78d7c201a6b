/*
 * A test fixture that runs the web site in its own process and gives tests an HttpClient for it.
 * The constructor walks up from the test binaries to the directory holding start.sh and copies
 * web/ into a new temporary directory. It deletes any copied database file, starts start.sh with
 * the web root and two free ports in its environment, and blocks until a page renders.
 * SiteCollection makes xUnit share one Site across every class in the "site" collection and
 * dispose it at the end. SiteTest wraps the client with helpers that read lists from rendered HTML
 * and post forms back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// The real host, started with start.sh on free ports against a copy of web/ with a fresh database.
/// </summary>
public sealed class Site : IDisposable
{
  /// <summary>
  /// Dispose deletes this temporary directory with everything under it.
  /// </summary>
  public readonly string Root = Directory.CreateTempSubdirectory("site").FullName;
  public readonly HttpClient Client;
  private readonly Process host;

  public Site()
  {
    string repo = AppContext.BaseDirectory;
    // Climbs one directory at a time. If no ancestor holds start.sh, GetDirectoryName returns null
    // at the root and Path.Combine throws.
    while (!File.Exists(Path.Combine(repo, "start.sh")))
    {
      repo = Path.GetDirectoryName(repo);
    }
    // The target does not exist yet, so cp -r creates it as a copy named web.
    Exec("cp", "-r", Path.Combine(repo, "web"), WebRoot);
    if (File.Exists(Database))
    {
      File.Delete(Database);
    }

    int port = FreePort();
    ProcessStartInfo start = new ProcessStartInfo("bash", [Path.Combine(repo, "start.sh")]);
    start.Environment["WEB_ROOT"] = WebRoot;
    start.Environment["PORT"] = port.ToString();
    // PORT is the address the client uses; the second free port is handed to the script
    // separately.
    start.Environment["FASTCGI_PORT"] = FreePort().ToString();
    start.Environment["NGINX_PREFIX"] = Path.Combine(Root, "nginx");
    host = Process.Start(start);
    Client = new HttpClient { BaseAddress = new Uri(string.Format("http://127.0.0.1:{0}/", port)) };
    // Until gives up after 120 tries at 500 ms, about a minute, and returns without failing, so a
    // slow start shows up only as failing tests.
    Until("errors/reportviewer.aspx", "DownloadHyperLink").Wait();
  }

  public string WebRoot => Path.Combine(Root, "web");

  public string Database => Path.Combine(WebRoot, "App_Data", "reporting.db");

  /// <summary>
  /// Uses the sqlite3 command on the copied database; a nonzero exit fails the calling test.
  /// </summary>
  public void Sql(string sql) => Exec("sqlite3", Database, sql);

  /// <summary>
  /// Gets the page until it holds the text: the site restarts after web.config changes.
  /// </summary>
  public async Task<string> Until(string url, string text)
  {
    string page = "";
    // page starts as "", so at least one request is made, and each try waits first.
    for (int i = 0; i < 120 && !page.Contains(text); i++)
    {
      await Task.Delay(500);
      try
      {
        // GetStringAsync throws HttpRequestException when the request is refused or the status is
        // not a success; these are ignored while the site restarts.
        page = await Client.GetStringAsync(url);
      }
      catch (HttpRequestException)
      {
      }
    }
    // Returns the last page even if the text never appeared, so callers must assert on it.
    return page;
  }

  public void Dispose()
  {
    // Kills the whole process tree, which also stops the servers the script started.
    host.Kill(true);
    host.WaitForExit();
    Directory.Delete(Root, true);
  }

  private static void Exec(string file, params string[] arguments)
  {
    using Process process = Process.Start(file, arguments);
    process.WaitForExit();
    Assert.Equal(0, process.ExitCode);
  }

  /// <summary>
  /// Port 0 lets the system pick a free port. The listener is stopped again so the host can bind
  /// that port.
  /// </summary>
  private static int FreePort()
  {
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    int port = ((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
    return port;
  }
}

/// <summary>
/// xUnit creates one Site for the collection and runs the collection's tests one at a time, which
/// the shared database and web.config need.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

/// <summary>
/// Reads and posts pages as a browser does. Each test starts with empty profiles.
/// </summary>
[Collection("site")]
public abstract class SiteTest
{
  protected readonly Site Site;

  protected SiteTest(Site site)
  {
    Site = site;
    // xUnit builds a new test class instance for each test, so every test starts with no saved
    // profile choices.
    Site.Sql("DELETE FROM ProfileItems");
  }

  protected Task<string> Get(string url) => Site.Client.GetStringAsync(url);

  /// <summary>
  /// Posts the page's form back with the lists' current choices, each change naming a list by ID,
  /// and by default the Run button.
  /// </summary>
  protected async Task<string> Post(string url, string page, string eventTarget, params (string List, string Value)[] changes)
  {
    Dictionary<string, string> form = new Dictionary<string, string>();
    // Carries the page's hidden fields into the post so that the page accepts the postback. The
    // pattern expects the attributes in the order type, name, id, value.
    foreach (Match field in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
    {
      form[field.Groups[1].Value] = WebUtility.HtmlDecode(field.Groups[2].Value);
    }
    foreach (Match list in Regex.Matches(page, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
    {
      // A list with no items posts nothing.
      string value = Selected(list.Value);
      if (value != null)
      {
        form[list.Groups[1].Value] = value;
      }
    }
    foreach ((string List, string Value) change in changes)
    {
      // Single throws unless exactly one field name ends in "$" plus the list ID. For example,
      // RateGroupList matches RateGroup4DetRpts$RateGroupList.
      form[form.Keys.Single(name => name.EndsWith("$" + change.List))] = change.Value;
    }
    if (eventTarget == null)
    {
      // Posting the button's name with its text is what makes the page treat the post as a Run.
      form["RunButton"] = "Run";
    }
    else
    {
      // Without RunButton, __EVENTTARGET makes the page raise that control's change event instead.
      form["__EVENTTARGET"] = eventTarget;
    }
    // The status code is not checked, so error pages come back as text to assert on.
    HttpResponseMessage response = await Site.Client.PostAsync(url, new FormUrlEncodedContent(form));
    return await response.Content.ReadAsStringAsync();
  }

  protected async Task<string> Run(string url, params (string List, string Value)[] changes)
  {
    return await Post(url, await Get(url), null, changes);
  }

  /// <summary>
  /// The values a valid Run listed, by name.
  /// </summary>
  protected static Dictionary<string, string> Values(string page)
  {
    // If the page has no values block, the group is empty and the result is an empty dictionary,
    // which the refusal tests rely on.
    string values = WebUtility.HtmlDecode(Regex.Match(page, "<pre id=\"values\">(.*?)</pre>", RegexOptions.Singleline).Groups[1].Value);
    // Each line is split at its first '=', so a value may itself contain '='. A repeated name
    // would make ToDictionary throw.
    return values.Split('\n', StringSplitOptions.RemoveEmptyEntries).ToDictionary(line => line.Split('=')[0], line => line.Substring(line.IndexOf('=') + 1));
  }

  protected static string[] Options(string page, string list)
  {
    // The list's option values in page order. If the list is absent, List gives "" and the array
    // is empty.
    return Regex.Matches(List(page, list), "value=\"([^\"]*)\"").Select(option => option.Groups[1].Value).ToArray();
  }

  protected static string Selected(string page, string list) => Selected(List(page, list));

  private static string List(string page, string list)
  {
    // Matches the list by the part of its name after the last "$"; list is inserted into the
    // pattern as it stands.
    return Regex.Match(page, string.Format("<select name=\"[^\"]*\\${0}\".*?</select>", list), RegexOptions.Singleline).Value;
  }

  private static string Selected(string list)
  {
    // The selected option wins, and otherwise the first option, as a browser posts it. A list with
    // no options gives null.
    Match chosen = Regex.Match(list, "<option selected=\"selected\" value=\"([^\"]*)\"");
    if (!chosen.Success)
    {
      chosen = Regex.Match(list, "<option value=\"([^\"]*)\"");
    }
    return chosen.Success ? WebUtility.HtmlDecode(chosen.Groups[1].Value) : null;
  }
}
