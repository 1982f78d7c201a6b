using System;
using System.Web.UI;
using IBM.TUAM.Web;

namespace IBM.TUAM.Reporting
{
  /// <summary>
  /// Base of the controls that collect a report's parameter values.
  /// </summary>
  public class ReportParameterControl : UserControl
  {
    private string[] reportParameters = new string[0];

    public new BasePage Page
    {
      get { return (BasePage)base.Page; }
    }

    protected ConfigSettings ConfigSettings
    {
      get { return Page.ConfigSettings; }
    }

    /// <summary>
    /// The parameter names of the running report, handed in by the report page.
    /// </summary>
    public string[] ReportParameters
    {
      get { return reportParameters; }
      set { reportParameters = value; }
    }

    public bool ContainsReportParameter(string name)
    {
      return Array.IndexOf(reportParameters, name) >= 0;
    }
  }
}
