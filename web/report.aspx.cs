using System;
using System.Reflection;
using System.Text;
using IBM.TUAM.Reporting;
using IBM.TUAM.Web;

/// <summary>
/// The report page: loads the parameter controls that ?controls= names, hands them the report's
/// parameter names from ?parameters=, and on a valid Run lists the values the report runs with.
/// </summary>
public partial class report : BasePage
{
  protected override void OnInit(EventArgs e)
  {
    base.OnInit(e);

    string[] parameters = Split(Request.QueryString["parameters"]);
    foreach (string name in Split(Request.QueryString["controls"]))
    {
      ReportParameterControl control = (ReportParameterControl)LoadControl(string.Format("~/parameters/{0}.ascx", name));
      control.ID = name;
      control.ReportParameters = parameters;
      ParameterHolder.Controls.Add(control);
    }
  }

  private static string[] Split(string list)
  {
    return (list ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
  }

  protected void RunButton_Click(object sender, EventArgs e)
  {
    if (!IsValid)
    {
      return;
    }

    StringBuilder values = new StringBuilder();
    foreach (ReportParameterControl control in ParameterHolder.Controls)
    {
      foreach (PropertyInfo property in control.GetType().GetProperties())
      {
        if (!property.IsDefined(typeof(ReportAttribute), true))
        {
          continue;
        }
        try
        {
          values.AppendLine(string.Format("{0}={1}", property.Name, property.GetValue(control, null)));
        }
        catch (TargetInvocationException)
        {
          // A getter that needs a selection in a list that is not shown (RateGroup4DetRpts's
          // Identifier when the report takes no Identifier) has no value to hand on.
          values.AppendLine(string.Format("{0}=", property.Name));
        }
      }
    }
    ValuesLiteral.Text = values.ToString();
  }
}
