/*
 * Constants holding the error texts that the pages show, one for each kind of failure. The three
 * DATASOURCE_INVALID texts take the data source name as {0}; two of them are variants that add
 * hints for particular platforms.
 */
namespace IBM.TUAM.Messages
{
  /// <summary>
  /// Messages shared by the pages; "\n" marks a line break.
  /// </summary>
  public static class SharedMessages
  {
    public const string GENERAL_WEB_ERROR = "The page could not be shown because of an error.\nTry again, or ask your administrator to look at the server's log.";
    public const string REPORT_VIEWER_NOT_FOUND_ERROR = "Reports are shown with the report viewer, which is not installed.\nDownload and install it, then open the report again.";
    public const string REGISTRY_ACCESS_ERROR = "The settings in the registry could not be read. Ask your administrator to check the permissions of the web site's account.";
    /// <summary>
    /// DataSourceInvalidException formats this text. For a source named Reporting, the page shows
    /// the first sentence followed by a line break.
    /// </summary>
    public const string DATASOURCE_INVALID_ERROR = "A connection to data source {0} could not be opened.\nCheck its connection string.";
    /// <summary>
    /// RuleTests expects this variant when the Reporting.ConnectionType setting is 3.
    /// </summary>
    public const string DATASOURCE_INVALID_ORACLE_ERROR = "A connection to the Oracle data source {0} could not be opened.\nCheck its connection string and that the Oracle client is installed.";
    public const string DATASOURCE_INVALID_ZOS_ERROR = "A connection to the z/OS data source {0} could not be opened.\nCheck its connection string and the DB2 Connect settings.";
  }
}
