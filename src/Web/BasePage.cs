using System;
using System.Web.UI;

namespace IBM.TUAM.Web
{
  /// <summary>
  /// Base of the site's pages: the signed-in user, the settings, and the error page for any error.
  /// </summary>
  public class BasePage : Page
  {
    private WebUser user;
    private ConfigSettings configSettings = new ConfigSettings();

    public new WebUser User
    {
      get
      {
        if (user == null)
        {
          user = new WebUser(Context.User == null ? string.Empty : Context.User.Identity.Name);
        }
        return user;
      }
    }

    public ConfigSettings ConfigSettings
    {
      get { return configSettings; }
    }

    protected override void OnError(EventArgs e)
    {
      Context.Items["error"] = Server.GetLastError();
      Server.Transfer("~/errors/error.aspx");
    }
  }
}
