/*
 * End-to-end tests that request report.aspx over HTTP, once for each report parameter control
 * named in the controls query value, and that open the error pages directly. Each test signs in
 * through the user query value and reads option lists from the rendered page. It then posts a Run
 * with the chosen list values and compares the name=value lines that a valid run lists. Expected
 * values come from the database that the shared Site fixture sets up.
 */
using System;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// One test for each job, through the report page or the error page's URL.
/// </summary>
public class JobTests : SiteTest
{
  public JobTests(Site site) : base(site)
  {
  }

  [Fact]
  public async Task IdentifiersAreChosenFromFiveLists()
  {
    // The first identifier list has no 0 entry, while the fifth starts with 0. A list left
    // unchosen posts its first option, so it reports 0.
    string page = await Get("report.aspx?user=alice&controls=AllIdent1");
    Assert.Equal(["1", "2", "3", "4"], Options(page, "AllIdent1List"));
    Assert.Equal(["0", "1", "2", "3", "4"], Options(page, "AllIdent5List"));

    // Only lists 1 and 4 are changed, so lists 2, 3 and 5 post their first option, 0.
    var values = Values(await Run("report.aspx?user=alice&controls=AllIdent1", ("AllIdent1List", "3"), ("AllIdent4List", "2")));
    Assert.Equal(("3", "0", "0", "2", "0"), (values["AllIdent1"], values["AllIdent2"], values["AllIdent3"], values["AllIdent4"], values["AllIdent5"]));
  }

  [Fact]
  public async Task InvoiceLevelHandsOnTheChosenLevelsLengths()
  {
    // A level value is seven comma-separated numbers. "1,6,4,8,0,0,3" becomes AccountStart 1,
    // AccountLength 6, SubTotalLength 4, the drill lengths 8, 0 and 0, and InvoiceLevel 3.
    var values = Values(await Run("report.aspx?user=alice&controls=InvoiceLevel", ("AccountLevelList", "1,6,4,8,0,0,3")));
    Assert.Equal(("1", "6", "4"), (values["AccountStart"], values["AccountLength"], values["SubTotalLength"]));
    Assert.Equal(("8", "0", "0", "3"), (values["AccountDrill1Length"], values["AccountDrill2Length"], values["AccountDrill3Length"], values["InvoiceLevel"]));
  }

  [Fact]
  public async Task RateCodeIsAUsedStandardRate()
  {
    string page = await Get("report.aspx?user=alice&controls=RateCode");
    // These are the rate codes of the STANDARD rate table that are used with identifiers, in
    // RateCode order.
    Assert.Equal(["BACKUP", "CPU", "DISK", "JOBS", "TAPE"], Options(page, "RateCodeList"));

    Assert.Equal("DISK", Values(await Run("report.aspx?user=alice&controls=RateCode", ("RateCodeList", "DISK")))["RateCode"]);
  }

  [Fact]
  public async Task FiveRateCodesMayLeaveTheLastFourUnused()
  {
    // The three unchosen slots are reported as "0".
    var values = Values(await Run("report.aspx?user=alice&controls=RateCodeS1", ("RateCode1List", "JOBS"), ("RateCode2List", "TAPE")));
    Assert.Equal(("JOBS", "TAPE", "0", "0", "0"), (values["RateCodeS1"], values["RateCodeS2"], values["RateCodeS3"], values["RateCodeS4"], values["RateCodeS5"]));
  }

  [Fact]
  public async Task RateGroupHandsOnAllItsUsedRates()
  {
    string page = await Get("report.aspx?user=alice&controls=RateGroup4DetRpts");
    // Only groups whose rates have usage rows are offered.
    Assert.Equal(["10", "20"], Options(page, "RateGroupList"));

    var values = Values(await Run("report.aspx?user=alice&controls=RateGroup4DetRpts", ("RateGroupList", "20")));
    // Group 20 has two used rates, so the third slot is filled with a single space and its decimal
    // place with 0.
    Assert.Equal(("Storage", "BACKUP", "DISK", " "), (values["GroupTitle"], values["RateCode1"], values["RateCode2"], values["RateCode3"]));
    Assert.Equal(("1", "3", "0"), (values["DecimalPlace1"], values["DecimalPlace2"], values["DecimalPlace3"]));
  }

  [Fact]
  public async Task YearAndPeriodAreChosen()
  {
    string page = await Get("report.aspx?user=alice&controls=YearPeriodStart");
    string[] years = Options(page, "YearList");
    // The year list runs from 1998 to the year after the current one, and the copied web.config
    // sets Use13Periods to false, so there are 12 periods.
    Assert.Equal(("1998", (DateTime.Today.Year + 1).ToString()), (years[0], years[^1]));
    Assert.Equal(12, Options(page, "PeriodList").Length);

    var values = Values(await Run("report.aspx?user=alice&controls=YearPeriodStart", ("YearList", "2025"), ("PeriodList", "11")));
    Assert.Equal(("2025", "11"), (values["Year"], values["Period"]));
  }

  [Fact]
  public async Task ErrorPageShowsAnErrorOfTheReportPage()
  {
    // An unknown control name makes report.aspx fail. BasePage.OnError then transfers to the error
    // page, which shows the general message with "\n" rendered as <br /> and no link.
    string page = await Get("report.aspx?user=alice&controls=NoSuchControl");
    Assert.Contains("<span id=\"HeadingLabel\">An error occurred</span>", page);
    Assert.Contains("could not be shown because of an error.<br />", page);
    Assert.DoesNotContain("id=\"HyperLink\"", page);
  }

  [Fact]
  public async Task DataSourceErrorPageOpens()
  {
    string page = await Get("errors/datasource.aspx");
    Assert.Contains("<span id=\"HeaderLabel\">Data source error</span>", page);
    // The heading and the administration console link come from the page itself, not from an
    // error.
    Assert.Contains("<a id=\"HyperLink\" href=\"http://127.0.0.1:11052/ibm/console\">Open the administration console</a>", page);
  }

  [Fact]
  public async Task ReportViewerErrorPageOpens()
  {
    string page = await Get("errors/reportviewer.aspx");
    Assert.Contains("<span id=\"NotFoundLabel\">The report viewer was not found</span>", page);
    Assert.Contains("is not installed.<br />Download", page);
    // The line break in the message is rendered as <br />, and the download address is matched
    // only loosely.
    Assert.Matches("<a id=\"DownloadHyperLink\" href=\"http://www.microsoft.com/downloads/[^\"]+\">Download the report viewer</a>", page);
  }
}
