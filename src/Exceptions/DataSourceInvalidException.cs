using System;
using IBM.TUAM.Messages;

namespace IBM.TUAM.Exceptions
{
  /// <summary>
  /// A connection to the data source could not be opened.
  /// </summary>
  public class DataSourceInvalidException : Exception
  {
    public DataSourceInvalidException(string datasourceName, Exception innerException)
      : base(string.Format(SharedMessages.DATASOURCE_INVALID_ERROR, datasourceName), innerException)
    {
      DatasourceName = datasourceName;
    }

    public string DatasourceName { get; private set; }
  }
}
