/*
 * Keeps a user's saved report choices as key/value rows in the ProfileItems table. The constructor
 * loads all of the user's rows once into a dictionary; each property reads from that dictionary
 * and writes through SetItem. SetItem updates the dictionary, writes the row to the database and
 * then raises ItemChanged. Numeric properties are stored as their decimal text and parsed back on
 * read.
 */
using System.Collections.Generic;
using System.Data;
using IBM.TUAM.Common;

namespace IBM.TUAM.Web
{
  /// <summary>
  /// The user's items kept in the database: strings are "" and numbers 0 while unset. A stored
  /// value that really changes raises ItemChanged with its key.
  /// </summary>
  public class UserProfile
  {
    /// <summary>
    /// Handlers receive the upper-case item key, such as "RATEGROUP".
    /// </summary>
    public delegate void ItemChangedHandler(string key);

    public event ItemChangedHandler ItemChanged;

    private string userName;
    /// <summary>
    /// A cache filled only by the constructor. Rows written later by another instance for the same
    /// user are not seen here.
    /// </summary>
    private Dictionary<string, string> items = new Dictionary<string, string>();

    public UserProfile(string userName)
    {
      this.userName = userName;

      DataTable rows = DataSource.ReportingDataSource.Select(
        "SELECT ItemKey, ItemValue FROM ProfileItems WHERE UserName = @p0", userName);
      foreach (DataRow row in rows.Rows)
      {
        // A later row with the same key overwrites an earlier one. A null ItemValue becomes ""
        // through DBNull's ToString.
        items[row["ItemKey"].ToString()] = row["ItemValue"].ToString();
      }
    }

    public string Ident1
    {
      get { return GetItem("IDENT1"); }
      set { SetItem("IDENT1", value); }
    }

    public string Ident2
    {
      get { return GetItem("IDENT2"); }
      set { SetItem("IDENT2", value); }
    }

    public string Ident3
    {
      get { return GetItem("IDENT3"); }
      set { SetItem("IDENT3", value); }
    }

    public string Ident4
    {
      get { return GetItem("IDENT4"); }
      set { SetItem("IDENT4", value); }
    }

    public string Ident5
    {
      get { return GetItem("IDENT5"); }
      set { SetItem("IDENT5", value); }
    }

    public string RateCode1
    {
      get { return GetItem("RATECODE1"); }
      set { SetItem("RATECODE1", value); }
    }

    public string RateCode2
    {
      get { return GetItem("RATECODE2"); }
      set { SetItem("RATECODE2", value); }
    }

    public string RateCode3
    {
      get { return GetItem("RATECODE3"); }
      set { SetItem("RATECODE3", value); }
    }

    public string RateCode4
    {
      get { return GetItem("RATECODE4"); }
      set { SetItem("RATECODE4", value); }
    }

    public string RateCode5
    {
      get { return GetItem("RATECODE5"); }
      set { SetItem("RATECODE5", value); }
    }

    public string AccountCodeStructure
    {
      get { return GetItem("ACCOUNTCODESTRUCTURE"); }
      set { SetItem("ACCOUNTCODESTRUCTURE", value); }
    }

    public string IdentifierNumber
    {
      get { return GetItem("IDENTIFIERNUMBER"); }
      set { SetItem("IDENTIFIERNUMBER", value); }
    }

    public int InvoiceLevel
    {
      get { return GetNumber("INVOICELEVEL"); }
      set { SetNumber("INVOICELEVEL", value); }
    }

    public int AccountLength
    {
      get { return GetNumber("ACCOUNTLENGTH"); }
      set { SetNumber("ACCOUNTLENGTH", value); }
    }

    public int RateGroup
    {
      get { return GetNumber("RATEGROUP"); }
      set { SetNumber("RATEGROUP", value); }
    }

    public int Year
    {
      get { return GetNumber("YEAR"); }
      set { SetNumber("YEAR", value); }
    }

    public int Period
    {
      get { return GetNumber("PERIOD"); }
      set { SetNumber("PERIOD", value); }
    }

    private string GetItem(string key)
    {
      string value;
      return items.TryGetValue(key, out value) ? value : string.Empty;
    }

    private int GetNumber(string key)
    {
      int value;
      // A missing or non-numeric value reads as 0; for example, "" and "abc" both give 0.
      int.TryParse(GetItem(key), out value);
      return value;
    }

    private void SetNumber(string key, int value)
    {
      // The check compares numbers, not text, so a stored "07" and a new value of 7 count as equal
      // and nothing is written. Setting an unset item to 0 also stores nothing.
      if (GetNumber(key) != value)
      {
        SetItem(key, value.ToString());
      }
    }

    private void SetItem(string key, string value)
    {
      // An unchanged value causes no database write and raises no event; setting "" on an unset
      // key does nothing.
      if (GetItem(key) == value)
      {
        return;
      }
      // The dictionary changes before the database write, so if the write throws, this instance
      // still holds the new value.
      items[key] = value;

      DataSource dataSource = DataSource.ReportingDataSource;
      // The UPDATE runs first; 0 affected rows means the key has no row yet, so one is inserted.
      // The values map by position to @p0 (user), @p1 (key) and @p2 (value).
      if (dataSource.Execute("UPDATE ProfileItems SET ItemValue = @p2 WHERE UserName = @p0 AND ItemKey = @p1", userName, key, value) == 0)
      {
        dataSource.Execute("INSERT INTO ProfileItems (UserName, ItemKey, ItemValue) VALUES (@p0, @p1, @p2)", userName, key, value);
      }

      // Raised only after the database write, so a handler that reads the properties sees the new
      // value.
      if (ItemChanged != null)
      {
        ItemChanged(key);
      }
    }
  }
}
