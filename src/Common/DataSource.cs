/*
 * Runs SQL against one connectionStrings entry of web.config, using the provider that the entry
 * names. ReportingDataSource looks up the entry each time it is read and returns a new instance.
 * Select and Execute each open their own connection, build a command whose values become numbered
 * parameters, and close the connection before returning. A connection that cannot be opened
 * surfaces as DataSourceInvalidException, and a name with no entry surfaces as
 * DataSourceNotFoundException.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using IBM.TUAM.Exceptions;

namespace IBM.TUAM.Common
{
  /// <summary>
  /// A connectionStrings entry of web.config and its provider. Its ConnectionType and PlatformType
  /// are the appSettings "name.ConnectionType" and "name.PlatformType".
  /// </summary>
  public class DataSource
  {
    private ConnectionStringSettings settings;

    private DataSource(ConnectionStringSettings settings)
    {
      this.settings = settings;
    }

    /// <summary>
    /// The data source that the appSetting ReportingDataSource names.
    /// </summary>
    public static DataSource ReportingDataSource
    {
      get
      {
        string name = ConfigurationManager.AppSettings["ReportingDataSource"];
        ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];

        // A name with no connectionStrings entry gives null here, and the exception keeps that
        // name.
        if (settings == null)
        {
          throw new DataSourceNotFoundException(name);
        }
        return new DataSource(settings);
      }
    }

    public int ConnectionType
    {
      get { return ReadType("ConnectionType"); }
    }

    public int PlatformType
    {
      get { return ReadType("PlatformType"); }
    }

    private int ReadType(string key)
    {
      int value;
      // A missing or non-numeric setting leaves value at 0. For the entry named Reporting,
      // ConnectionType reads the key Reporting.ConnectionType.
      int.TryParse(ConfigurationManager.AppSettings[string.Format("{0}.{1}", settings.Name, key)], out value);
      return value;
    }

    /// <summary>
    /// Runs a query; values are handed in as the parameters @p0, @p1 and so on.
    /// </summary>
    public DataTable Select(string sql, params object[] values)
    {
      DataTable table = new DataTable();

      // The reader is disposed before the connection, so Load must read every row first; the table
      // is still used after both are closed.
      using (DbConnection connection = Open())
      using (DbDataReader reader = CreateCommand(connection, sql, values).ExecuteReader())
      {
        table.Load(reader);
      }
      return table;
    }

    public int Execute(string sql, params object[] values)
    {
      using (DbConnection connection = Open())
      {
        // Returns the number of affected rows. UserProfile treats 0 from an UPDATE as meaning that
        // no row exists yet.
        return CreateCommand(connection, sql, values).ExecuteNonQuery();
      }
    }

    private DbConnection Open()
    {
      try
      {
        // Any failure in these steps is wrapped with the data source name: an unknown provider
        // name, a bad connection string or a failed Open.
        DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
        connection.ConnectionString = settings.ConnectionString;
        connection.Open();
        return connection;
      }
      catch (Exception e)
      {
        throw new DataSourceInvalidException(settings.Name, e);
      }
    }

    private static DbCommand CreateCommand(DbConnection connection, string sql, object[] values)
    {
      DbCommand command = connection.CreateCommand();
      command.CommandText = sql;

      // Parameter names follow the position in values, so the first value is @p0 and the third is
      // @p2. The SQL refers to the values by these names.
      for (int i = 0; i < values.Length; i++)
      {
        DbParameter parameter = command.CreateParameter();
        parameter.ParameterName = string.Format("@p{0}", i);
        parameter.Value = values[i];
        command.Parameters.Add(parameter);
      }
      return command;
    }
  }
}
