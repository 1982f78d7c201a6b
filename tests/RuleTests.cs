/*
 * Tests the rules behind the jobs: saved choices, the account structure fallback, the identifier
 * row, the reporting-date limit, empty lists, and settings changed while the site runs. All test
 * classes share one running site, and SiteTest clears only ProfileItems. Any test that changes
 * other tables or web.config therefore restores them in a finally block.
 */
using System.IO;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests : SiteTest
{
  /// <summary>
  /// A page that needs the database but only the rate code list, used where a test just needs a
  /// working or failing report page.
  /// </summary>
  private const string Report = "report.aspx?user=alice&controls=RateCode";

  public RuleTests(Site site) : base(site)
  {
  }

  [Fact]
  public async Task ChoicesSavedOnRunAreRestoredOnTheNextVisit()
  {
    const string url = "report.aspx?user=alice&controls=AllIdent1,InvoiceLevel";
    // Running stores the chosen values in alice's profile. AllIdent2List, left unchosen, stores
    // its first option, 0.
    await Run(url, ("AllIdent1List", "4"), ("AllIdent3List", "2"), ("AccountLevelList", "1,4,2,6,8,0,2"));

    string page = await Get(url);
    Assert.Equal(("4", "0", "2"), (Selected(page, "AllIdent1List"), Selected(page, "AllIdent2List"), Selected(page, "AllIdent3List")));
    Assert.Equal("1,4,2,6,8,0,2", Selected(page, "AccountLevelList"));
    // admin has no profile rows, so the list shows its first option, 1.
    Assert.Equal("1", Selected(await Get("report.aspx?user=admin&controls=AllIdent1"), "AllIdent1List"));
  }

  [Fact]
  public async Task InvoiceLevelFallsBackToTheUsersOwnStructure()
  {
    // Both users' profiles name FINANCE, which gives alice four levels. admin's run accepts a
    // level outside those four, so admin's levels come from another structure.
    Site.Sql("INSERT INTO ProfileItems VALUES ('alice', 'ACCOUNTCODESTRUCTURE', 'FINANCE'), ('admin', 'ACCOUNTCODESTRUCTURE', 'FINANCE')");

    // Each option holds the seven level numbers, and its last number is the level, 1 to 4.
    Assert.Equal(["1,2,2,4,6,8,1", "1,4,2,6,8,0,2", "1,6,4,8,0,0,3", "1,8,6,0,0,0,4"], Options(await Get("report.aspx?user=alice&controls=InvoiceLevel"), "AccountLevelList"));
    var values = Values(await Run("report.aspx?user=admin&controls=InvoiceLevel", ("AccountLevelList", "4,5,3,0,0,0,2")));
    Assert.Equal(("4", "5", "3", "2"), (values["AccountStart"], values["AccountLength"], values["SubTotalLength"], values["InvoiceLevel"]));
  }

  [Fact]
  public async Task IdentifierRowFollowsTheReportAndTheRateGroup()
  {
    // Without parameters=Identifier, the report has no Identifier parameter, so the identifier row
    // is not rendered.
    Assert.DoesNotContain("IdentifierList", await Get("report.aspx?user=alice&controls=RateGroup4DetRpts"));

    const string url = "report.aspx?user=alice&controls=RateGroup4DetRpts&parameters=Identifier";
    string page = await Get(url);
    Assert.Equal(["1", "3", "4"], Options(page, "IdentifierList"));
    // Naming the list's full name as the event target posts a change of rate group rather than a
    // Run, which narrows the identifiers to those used with group 20.
    page = await Post(url, page, "RateGroup4DetRpts$RateGroupList", ("RateGroupList", "20"));
    Assert.Equal(["2", "3"], Options(page, "IdentifierList"));
    // A null target presses Run, which hands on the chosen identifier.
    Assert.Equal("2", Values(await Post(url, page, null, ("IdentifierList", "2")))["Identifier"]);
  }

  [Fact]
  public async Task PeriodsPastTheLastReportingDateAreForAdministrators()
  {
    // Period 4 of that year falls after the LastReportingDate setting. alice is refused with the
    // date shown, and no values are listed.
    string page = await Run("report.aspx?user=alice&controls=YearPeriodStart", ("YearList", "2026"), ("PeriodList", "4"));
    Assert.Contains("Periods after the last reporting date, 03/31/2026, can only be run by an administrator.", page);
    Assert.Empty(Values(page));

    // The admin role may run the same period.
    var values = Values(await Run("report.aspx?user=admin&controls=YearPeriodStart", ("YearList", "2026"), ("PeriodList", "4")));
    Assert.Equal(("2026", "4"), (values["Year"], values["Period"]));
  }

  [Fact]
  public async Task EmptyRequiredListIsRefused()
  {
    // Moving every STANDARD rate to another table leaves the rate code list empty. The finally
    // block moves them back so that later tests see them.
    Site.Sql("UPDATE Rates SET RateTable = 'OLD' WHERE RateTable = 'STANDARD'");
    try
    {
      // With no options, the empty list posts nothing, and the page must refuse the run.
      string page = await Run(Report);
      Assert.Empty(Options(page, "RateCodeList"));
      Assert.Contains("No rate codes were found.", page);
      Assert.Empty(Values(page));
    }
    finally
    {
      Site.Sql("UPDATE Rates SET RateTable = 'STANDARD' WHERE RateTable = 'OLD'");
    }
  }

  [Fact]
  public async Task SettingsChangePeriodsAndDataSourceErrors()
  {
    string config = Path.Combine(Site.WebRoot, "web.config");
    string settings = File.ReadAllText(config);
    try
    {
      // Rewriting web.config restarts the site, so each check polls with Until until the changed
      // page appears.
      File.WriteAllText(config, settings.Replace("\"Use13Periods\" value=\"false\"", "\"Use13Periods\" value=\"true\""));
      Assert.Equal(13, Options(await Site.Until("report.aspx?user=alice&controls=YearPeriodStart", "value=\"13\""), "PeriodList").Length);

      // The ReportingDataSource setting now names an entry with no connection string.
      File.WriteAllText(config, settings.Replace("value=\"Reporting\"", "value=\"Missing\""));
      string page = await Site.Until(Report, "Data source Missing not found");
      Assert.Contains("Data source Missing is not defined.", page);

      File.WriteAllText(config, settings);
      // The configuration is restored, and the database file is moved away so that opening the
      // connection fails.
      File.Move(Site.Database, Site.Database + ".moved");
      page = await Site.Until(Report, "Data source Reporting is not valid");
      Assert.Contains("A connection to data source Reporting could not be opened.<br />", page);

      // A ConnectionType of 3 makes the page show the platform-specific variant of the
      // invalid-source message.
      File.WriteAllText(config, settings.Replace("\"Reporting.ConnectionType\" value=\"0\"", "\"Reporting.ConnectionType\" value=\"3\""));
      Assert.Contains("the Oracle data source Reporting", await Site.Until(Report, "Oracle"));
    }
    finally
    {
      File.WriteAllText(config, settings);
      if (File.Exists(Site.Database + ".moved"))
      {
        File.Move(Site.Database + ".moved", Site.Database);
      }
      // Waiting for a working rate code page keeps the next test from running while the site
      // restarts.
      await Site.Until(Report, "RateCodeList");
    }
  }
}
