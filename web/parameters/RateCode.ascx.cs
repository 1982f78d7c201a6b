/*
 * Fills a rate code list for a report and keeps the choice in the user's RateCode1 profile value:
 * Page_Load binds and preselects on the first request, and Page_Unload saves the posted selection.
 */
using System;
using System.Data;
using IBM.TUAM.Data;
using IBM.TUAM.Messages;
using IBM.TUAM.Reporting;

public partial class parameters_RateCode : ReportParameterControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      RateCodeLabel.Text = WebLabels.RateCode;
      RateCodeListRequired.ErrorMessage = WebLabels.RatesNotFound;

      DataTable rateCodes = DataCollection.SelectRateCodesWithIdentifiers("STANDARD");

      // Computed column: a code of '0' shows only its description, and any other code shows as
      // code, dash, description.
      DataColumn displayColumn = new DataColumn("Display", typeof(string), "IIF(RateCode='0', Description, RateCode+' - '+Description)");
      rateCodes.Columns.Add(displayColumn);

      RateCodeList.DataValueField = "RateCode";
      RateCodeList.DataTextField = "Display";
      RateCodeList.DataSource = rateCodes;
      RateCodeList.DataBind();

      if (Page.User.Profile.RateCode1 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCodeList.Items.FindByValue(Page.User.Profile.RateCode1);

        if (selectedItem != null)
        {
          RateCodeList.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
    }
  }


  protected void Page_Unload(object sender, EventArgs e)
  {
    if (Page.IsPostBack)
    {
      if (RateCodeList.SelectedItem != null)
      {
        Page.User.Profile.RateCode1 = RateCode;
      }
    }
  }
 
  [ReportAttribute]
  public string RateCode
  {
    // Needs a selected item; Page_Unload checks for one before reading this.
    get { return RateCodeList.SelectedItem.Value; }
  }
}
