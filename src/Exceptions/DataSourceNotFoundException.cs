using System;
using IBM.TUAM.Messages;

namespace IBM.TUAM.Exceptions
{
  /// <summary>
  /// The data source named in the settings has no connection string.
  /// </summary>
  public class DataSourceNotFoundException : Exception
  {
    public DataSourceNotFoundException(string datasourceName)
      : base(string.Format(DataAccessMessages.DATASOURCE_DOES_NOT_EXIST_ERROR, datasourceName))
    {
      DatasourceName = datasourceName;
    }

    public string DatasourceName { get; private set; }
  }
}
