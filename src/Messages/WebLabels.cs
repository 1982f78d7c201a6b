/*
 * Constant captions and messages for the report parameter controls and the error pages. The
 * constants containing placeholders are format strings; the others are shown as they stand.
 */
namespace IBM.TUAM.Messages
{
  /// <summary>
  /// Labels of the web pages. Those with {0} are used with string.Format.
  /// </summary>
  public static class WebLabels
  {
    public const string IdentifierNumber = "Identifier {0}:";
    public const string Identifier = "Identifier:";
    public const string IdentifiersNotFound = "No identifiers were found.";
    public const string NotUsed = "(not used)";
    public const string AccountCodeLevelLabel = "Invoice level:";
    /// <summary>
    /// Takes two arguments, and both must be supplied to string.Format.
    /// </summary>
    public const string AccountCodeLevelFormat = "{0} ({1})";
    public const string RateCode = "Rate code:";
    public const string RateCodeNumber = "Rate code {0}:";
    public const string RatesNotFound = "No rate codes were found.";
    public const string RateGroup = "Rate group:";
    public const string RateGroupsNotFound = "No rate groups were found.";
    /// <summary>
    /// {0:d} formats a DateTime with the current culture's short date pattern, so the text shown
    /// depends on the culture.
    /// </summary>
    public const string PastLastReportingDate = "Periods after the last reporting date, {0:d}, can only be run by an administrator.";
    public const string ErrorHeading = "An error occurred";
    /// <summary>
    /// Filled with the data source name; RuleTests expects "Data source Missing not found" when the
    /// setting names Missing.
    /// </summary>
    public const string DataSourceNotFound = "Data source {0} not found";
    /// <summary>
    /// RuleTests expects this heading when the database file cannot be opened.
    /// </summary>
    public const string InvalidDatasource = "Data source {0} is not valid";
    public const string AdminConsole = "Open the administration console";
    public const string RegistryAccessHeading = "The registry could not be read";
    public const string ReportViewerNotFound = "The report viewer was not found";
    public const string DownloadReportViewer = "Download the report viewer";
  }
}
