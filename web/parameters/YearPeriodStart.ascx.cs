/*
 * Offers a year and a period for a report, preselected from the user's profile on the first
 * request and saved back to it on postback. Users outside the Admin role cannot choose a period
 * past the configured last reporting date.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IBM.TUAM.Reporting;
using IBM.TUAM.Messages;

public partial class parameters_YearPeriodStart : ReportParameterControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      int currentYear = Page.User.Profile.Year;
      
      // Years run from a fixed first year through next year; a profile year outside that range
      // leaves no item marked here.
      for (int i = 1998; i <= DateTime.Today.Year + 1; i++)
      {
        ListItem item = new ListItem(i.ToString());
        if (i == currentYear)
        {
          item.Selected = true;
        }

        YearList.Items.Add(item);
      }

      int maxPeriod = ConfigSettings.Use13Periods ? 13 : 12;
      int currentPeriod = Page.User.Profile.Period;

      for (int i = 1; i <= maxPeriod; i++)
      {
        ListItem item = new ListItem(i.ToString());
        if (i == currentPeriod)
        {
          item.Selected = true;
        }

        PeriodList.Items.Add(item);
      }
    }
  }


  protected void Page_Unload(object sender, EventArgs e)
  {
    if (Page.IsPostBack)
    {
      Page.User.Profile.Year = Year;
      Page.User.Profile.Period = Period;
    }
  }


  [ReportAttribute]
  public int Year
  {
    get
    {
      int year;

      if (!int.TryParse(YearList.SelectedValue, out year))
      {
        return DateTime.Today.Year;
      }

      return year;
    }
  }

  [ReportAttribute]
  public int Period
  {
    get
    {
      int period;

      if (!int.TryParse(PeriodList.SelectedValue, out period))
      {
        return DateTime.Today.Month;
      }

      return period;
    }
  }


  protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
  {
    if (Page.User.IsInRole("Admin"))
    {
      args.IsValid = true;
      return;
    }

    DateTime lastDayPresent = Page.ConfigSettings.LastReportingDate;
    // Compares the period against the month of the last reporting date. With that date in March of
    // year Y, period 3 of Y passes, while period 4 of Y and any period of a later year fail.
    if ((Year > lastDayPresent.Year) ||
        (Year == lastDayPresent.Year && Period > lastDayPresent.Month))
    {
      CustomValidator.ErrorMessage = string.Format(WebLabels.PastLastReportingDate, Page.ConfigSettings.LastReportingDate);
      args.IsValid = false;
    }
  }
}
