/*
 * Message constants for data source failures. DATASOURCE_DOES_NOT_EXIST_ERROR takes the data
 * source name as {0}.
 */
namespace IBM.TUAM.Messages
{
  public static class DataAccessMessages
  {
    public const string DATASOURCE_DOES_NOT_EXIST_ERROR = "Data source {0} is not defined. Define it in the administration console.";
    public const string DATASOURCE_ACCESS_ERROR = "The data source could not be accessed. Check its settings in the administration console.";
  }
}
