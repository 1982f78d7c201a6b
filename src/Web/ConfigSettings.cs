using System;
using System.Configuration;
using System.Globalization;

namespace IBM.TUAM.Web
{
  /// <summary>
  /// The site's settings, read from the appSettings of web.config.
  /// </summary>
  public class ConfigSettings
  {
    public bool Use13Periods
    {
      get { return bool.Parse(ConfigurationManager.AppSettings["Use13Periods"]); }
    }

    public DateTime LastReportingDate
    {
      get { return DateTime.Parse(ConfigurationManager.AppSettings["LastReportingDate"], CultureInfo.InvariantCulture); }
    }
  }
}
