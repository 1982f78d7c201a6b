using System.Data;
using IBM.TUAM.Common;

namespace IBM.TUAM.Web
{
  /// <summary>
  /// The signed-in user, with the account code structure and role that the database holds for the
  /// name.
  /// </summary>
  public class WebUser
  {
    private string role = string.Empty;

    public WebUser(string name)
    {
      Name = name;
      AccountStructure = string.Empty;

      DataTable user = DataSource.ReportingDataSource.Select(
        "SELECT AccountStructure, Role FROM Users WHERE UserName = @p0", name);
      if (user.Rows.Count != 0)
      {
        AccountStructure = user.Rows[0]["AccountStructure"].ToString();
        role = user.Rows[0]["Role"].ToString();
      }
      Profile = new UserProfile(name);
    }

    public string Name { get; private set; }

    public string AccountStructure { get; private set; }

    public UserProfile Profile { get; private set; }

    public bool IsInRole(string role)
    {
      return this.role == role;
    }
  }
}
