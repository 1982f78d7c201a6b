/*
 * Fills five rate code lists for a report and keeps each choice in the matching RateCode1 to
 * RateCode5 profile value. On the first request every list is bound from one table of standard
 * rate codes with a computed display column, then preselected from the profile. On postback
 * Page_Unload stores the posted choices through the RateCodeS1 to RateCodeS5 properties. Lists two
 * to five gain a leading "not used" entry that list one lacks. List one shares the RateCode1
 * profile value with parameters_RateCode.
 */
using System;
using System.Data;
using IBM.TUAM.Data;
using IBM.TUAM.Messages;
using IBM.TUAM.Reporting;

public partial class parameters_RateCodeS1 : ReportParameterControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      RateCodeLabel1.Text = string.Format(WebLabels.RateCodeNumber, 1);
      RateCodeLabel2.Text = string.Format(WebLabels.RateCodeNumber, 2);
      RateCodeLabel3.Text = string.Format(WebLabels.RateCodeNumber, 3);
      RateCodeLabel4.Text = string.Format(WebLabels.RateCodeNumber, 4);
      RateCodeLabel5.Text = string.Format(WebLabels.RateCodeNumber, 5);
      RateCodeListRequired.ErrorMessage = WebLabels.RatesNotFound;

      DataTable rateCodes = DataCollection.SelectRateCodesWithIdentifiers("STANDARD");

      // The display text is computed per row: a code of '0' shows its description alone, and other
      // codes show code, dash, description. Rows added later get their text from this expression
      // too.
      DataColumn displayColumn = new DataColumn("Display", typeof(string), "IIF(RateCode='0', Description, RateCode+' - '+Description)");
      rateCodes.Columns.Add(displayColumn);

      // Bound before the placeholder row exists; DataBind turns rows into items now, so list one
      // never shows the placeholder.
      RateCode1List.DataValueField = "RateCode";
      RateCode1List.DataTextField = "Display";
      RateCode1List.DataSource = rateCodes;
      RateCode1List.DataBind();

      // Filled by column position, so this depends on the column order of the returned table. The
      // computed display column sits after these columns and is not assigned.
      DataRow selectRow = rateCodes.NewRow();
      selectRow[0] = 0;
      selectRow[1] = WebLabels.NotUsed;
      selectRow[2] = 0;

      rateCodes.Rows.InsertAt(selectRow, 0);

      RateCode2List.DataValueField = "RateCode";
      RateCode2List.DataTextField = "Display";
      RateCode2List.DataSource = rateCodes;
      RateCode2List.DataBind();

      RateCode3List.DataValueField = "RateCode";
      RateCode3List.DataTextField = "Display";
      RateCode3List.DataSource = rateCodes;
      RateCode3List.DataBind();

      RateCode4List.DataValueField = "RateCode";
      RateCode4List.DataTextField = "Display";
      RateCode4List.DataSource = rateCodes;
      RateCode4List.DataBind();

      RateCode5List.DataValueField = "RateCode";
      RateCode5List.DataTextField = "Display";
      RateCode5List.DataSource = rateCodes;
      RateCode5List.DataBind();

      // Each block leaves the default selection when the profile value is empty or no longer
      // matches an item, and it clears the old selection before marking the match.
      if (Page.User.Profile.RateCode1 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCode1List.Items.FindByValue(Page.User.Profile.RateCode1);

        if (selectedItem != null)
        {
          RateCode1List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.RateCode2 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCode2List.Items.FindByValue(Page.User.Profile.RateCode2);

        if (selectedItem != null)
        {
          RateCode2List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.RateCode3 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCode3List.Items.FindByValue(Page.User.Profile.RateCode3);

        if (selectedItem != null)
        {
          RateCode3List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.RateCode4 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCode4List.Items.FindByValue(Page.User.Profile.RateCode4);

        if (selectedItem != null)
        {
          RateCode4List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.RateCode5 != string.Empty)
      {
        System.Web.UI.WebControls.ListItem selectedItem = RateCode5List.Items.FindByValue(Page.User.Profile.RateCode5);

        if (selectedItem != null)
        {
          RateCode5List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
    }
  }


  protected void Page_Unload(object sender, EventArgs e)
  {
    if (Page.IsPostBack)
    {
      // Lists with no selection keep their stored profile value, and this check also keeps the
      // getters below from reading a null SelectedItem.
      if (RateCode1List.SelectedItem != null)
      {
        Page.User.Profile.RateCode1 = RateCodeS1;
      }
      if (RateCode2List.SelectedItem != null)
      {
        Page.User.Profile.RateCode2 = RateCodeS2;
      }
      if (RateCode3List.SelectedItem != null)
      {
        Page.User.Profile.RateCode3 = RateCodeS3;
      }
      if (RateCode4List.SelectedItem != null)
      {
        Page.User.Profile.RateCode4 = RateCodeS4;
      }
      if (RateCode5List.SelectedItem != null)
      {
        Page.User.Profile.RateCode5 = RateCodeS5;
      }
    }
  }

  [ReportAttribute]
  public string RateCodeS1
  {
    // Reads SelectedItem unchecked, so the list must have a selection before this is read.
    get { return RateCode1List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string RateCodeS2
  {
    get { return RateCode2List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string RateCodeS3
  {
    get { return RateCode3List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string RateCodeS4
  {
    get { return RateCode4List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string RateCodeS5
  {
    get { return RateCode5List.SelectedItem.Value; }
  }
}
