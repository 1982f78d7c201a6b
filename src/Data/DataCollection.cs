using System.Data;
using IBM.TUAM.Common;

namespace IBM.TUAM.Data
{
  /// <summary>
  /// The queries that fill the report parameter lists. Column order matters: the controls set the
  /// values of an added row by index.
  /// </summary>
  public static class DataCollection
  {
    public static DataTable SelectIdentifiers()
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT IdentNumber, IdentDescription FROM Identifiers ORDER BY IdentNumber");
    }

    /// <summary>
    /// Identifiers that are used with the rates of the group.
    /// </summary>
    public static DataTable SelectIdentifiers(int rateGroup)
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT DISTINCT i.IdentNumber, i.IdentDescription FROM Identifiers i " +
        "JOIN Usage u ON u.IdentNumber = i.IdentNumber JOIN Rates r ON r.RateCode = u.RateCode " +
        "WHERE r.RateGroupID = @p0 ORDER BY i.IdentNumber", rateGroup);
    }

    /// <summary>
    /// Rates of the rate table that are used with identifiers, and with how many.
    /// </summary>
    public static DataTable SelectRateCodesWithIdentifiers(string rateTable)
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT r.RateCode, r.Description, COUNT(DISTINCT u.IdentNumber) AS IdentifierCount FROM Rates r " +
        "JOIN Usage u ON u.RateCode = r.RateCode WHERE r.RateTable = @p0 " +
        "GROUP BY r.RateCode, r.Description ORDER BY r.RateCode", rateTable);
    }

    public static DataTable SelectUsedRateGroups()
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT g.RateGroupID, g.GroupTitleLong FROM RateGroups g WHERE EXISTS (SELECT 1 FROM Rates r " +
        "JOIN Usage u ON u.RateCode = r.RateCode WHERE r.RateGroupID = g.RateGroupID) ORDER BY g.RateGroupID");
    }

    public static DataTable SelectUsedRates(int rateGroupId)
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT DISTINCT r.RateCode, r.DecimalPlacesFlag FROM Rates r JOIN Usage u ON u.RateCode = r.RateCode " +
        "WHERE r.RateGroupID = @p0 ORDER BY r.RateCode", rateGroupId);
    }

    /// <summary>
    /// The levels of the structure, empty unless the user may use that structure.
    /// </summary>
    public static DataTable SelectAccountCodeStructure(string structure, string userName)
    {
      return DataSource.ReportingDataSource.Select(
        "SELECT l.StartPosition, l.AccountLength, l.AccountDescription, l.AccountLevel FROM AccountCodeLevels l " +
        "JOIN UserStructures s ON s.Structure = l.Structure WHERE l.Structure = @p0 AND s.UserName = @p1 " +
        "ORDER BY l.AccountLevel", structure, userName);
    }
  }
}
