/*
 * Lets the user pick a rate group, and optionally an identifier within it, and exposes up to eight
 * of that group's used rates as rate code and decimal place values for a report. The rate group
 * list is bound on the first request. On each postback the group's used rates are fetched into the
 * data field from the posted group. When the report takes an Identifier parameter, the identifier
 * row is shown and the rate group list posts back on change, so the identifiers are reloaded for
 * the new group. Page_Unload saves the group and identifier to the profile.
 */
using System;
using System.Data;
using IBM.TUAM.Data;
using IBM.TUAM.Messages;
using IBM.TUAM.Reporting;

public partial class parameters_RateGroup4DetRpts : ReportParameterControl
{
  /// <summary>
  /// Starts empty and is replaced only on postback, so on the first request every RateCodeN returns
  /// " " and every DecimalPlaceN returns "0".
  /// </summary>
  DataTable data = new DataTable();
  
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      RateGroupLabel.Text = WebLabels.RateGroup;
      IdentifierLabel.Text = WebLabels.Identifier;
      RateGroupListRequired.ErrorMessage = WebLabels.RateGroupsNotFound;
      IdentifierListRequired.ErrorMessage = WebLabels.IdentifiersNotFound;
  
      LoadData();
    }
    else
    {
      // Load runs before the postback's change events, and SelectedValue already holds the posted
      // group, so the rates match the current choice. A blank value leaves the table empty.
      if (RateGroupList.SelectedValue != null && RateGroupList.SelectedValue.Trim().Length != 0)
      {
        int rateGroupId = Convert.ToInt32(RateGroupList.SelectedValue);

        data = DataCollection.SelectUsedRates(rateGroupId);
      }
    }
  }

  protected void Page_Unload(object sender, EventArgs e)
  {
    if (Page.IsPostBack)
    {
      if (RateGroupList.SelectedItem != null)
      {
        Page.User.Profile.RateGroup = RateGroup;
      }
      // An identifier is saved only while its row is shown, so reports without that parameter
      // leave the stored identifier alone.
      if (IdentifierRow.Visible && IdentifierList.SelectedItem != null)
      {
        Page.User.Profile.IdentifierNumber = Identifier;
      }
    }
  }



  private void LoadData()
  {
    DataTable rateGroups = DataCollection.SelectUsedRateGroups();

    RateGroupList.DataValueField = "RateGroupID";
    RateGroupList.DataTextField = "GroupTitleLong";
    RateGroupList.DataSource = rateGroups;
    RateGroupList.DataBind();

    // A stored group of 0 or less is not looked up, and the list keeps its default selection.
    if (Page.User.Profile.RateGroup > 0)
    {
      System.Web.UI.WebControls.ListItem selectedItem = RateGroupList.Items.FindByValue(Page.User.Profile.RateGroup.ToString());
                                                         
      if (selectedItem != null)
      {
        RateGroupList.SelectedIndex = -1;
        selectedItem.Selected = true;
      }
    }

    if (ContainsReportParameter("Identifier"))
    {
      IdentifierRow.Visible = true;
      // Posting back on every change lets RateGroupList_SelectedIndexChanged reload the
      // identifiers for the newly chosen group.
      RateGroupList.AutoPostBack = true;
      // Runs after the stored group is restored, so the identifiers belong to that group and the
      // stored identifier can be found among them.
      LoadIdentifiers();

      if (Page.User.Profile.IdentifierNumber != string.Empty)
      {
          System.Web.UI.WebControls.ListItem selectedItem = IdentifierList.Items.FindByValue(Page.User.Profile.IdentifierNumber);

        if (selectedItem != null)
        {
          IdentifierList.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
    }
  }


  private void LoadIdentifiers()
  {
    // RateGroup falls back to 0 when nothing parseable is selected, so the query then runs with 0.
    DataTable identifiers = DataCollection.SelectIdentifiers(RateGroup);

    IdentifierList.DataValueField = "IdentNumber";
    IdentifierList.DataTextField = "IdentDescription";
    IdentifierList.DataSource = identifiers;
    IdentifierList.DataBind();
  }


  protected void RateGroupList_SelectedIndexChanged(object sender, EventArgs e)
  {
    LoadIdentifiers();
  }


  public int RateGroup
  {
    get
    {
      int rateGroup;

      // An empty or non-numeric selection gives 0 instead of throwing. Unlike the properties
      // below, this one carries no ReportAttribute.
      if (!int.TryParse(RateGroupList.SelectedValue, out rateGroup))
      {
        return 0;
      }

      return rateGroup;
    }
  }

  [ReportAttribute]
  public string Identifier
  {
    get { return IdentifierList.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string GroupTitle
  {
    // Returns the selected group's display text rather than its ID.
    get { return RateGroupList.SelectedItem.Text; }
  }

  /// <summary>
  /// Each RateCodeN needs N rows. Example: with 3 rows, RateCode1 to RateCode3 return codes and
  /// RateCode4 returns " ".
  /// </summary>
  [ReportAttribute]
  public string RateCode1
  {
    get
    {
      if (data.Rows.Count < 1)
      {
        return " ";
      }
      else
      {        
        return data.Rows[0]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode2
  {
    get
    {
      if (data.Rows.Count < 2)
      {
        return " ";
      }
      else
      {
        return data.Rows[1]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode3
  {
    get
    {
      if (data.Rows.Count < 3)
      {
        return " ";
      }
      else
      {
        return data.Rows[2]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode4
  {
    get
    {
      if (data.Rows.Count < 4)
      {
        return " ";
      }
      else
      {
        return data.Rows[3]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode5
  {
    get
    {
      if (data.Rows.Count < 5)
      {
        return " ";
      }
      else
      {
        return data.Rows[4]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode6
  {
    get
    {
      if (data.Rows.Count < 6)
      {
        return " ";
      }
      else
      {
        return data.Rows[5]["RateCode"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string RateCode7
  {
    get
    {
      if (data.Rows.Count < 7)
      {
        return " ";
      }
      else
      {
        return data.Rows[6]["RateCode"].ToString();
      }
    }
  }
  /// <summary>
  /// Slots follow the order in which the query returns rows, and rows past the eighth are not
  /// exposed.
  /// </summary>
  [ReportAttribute]
  public string RateCode8
  {
    get
    {
      if (data.Rows.Count < 8)
      {
        return " ";
      }
      else
      {
        return data.Rows[7]["RateCode"].ToString();
      }
    }
  }
  /// <summary>
  /// Uses the same slot rule as the rate codes: slot N reads DecimalPlacesFlag from row N - 1 and
  /// returns "0" when the table has fewer than N rows. With 3 rows, DecimalPlace4 to DecimalPlace8
  /// all return "0".
  /// </summary>
  [ReportAttribute]
  public string DecimalPlace1
  {
    get
    {
      if (data.Rows.Count < 1)
      {
        return "0";
      }
      else
      {
        return data.Rows[0]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace2
  {
    get
    {
      if (data.Rows.Count < 2)
      {
        return "0";
      }
      else
      {
        return data.Rows[1]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace3
  {
    get
    {
      if (data.Rows.Count < 3)
      {
        return "0";
      }
      else
      {
        return data.Rows[2]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace4
  {
    get
    {
      if (data.Rows.Count < 4)
      {
        return "0";
      }
      else
      {
        return data.Rows[3]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace5
  {
    get
    {
      if (data.Rows.Count < 5)
      {
        return "0";
      }
      else
      {
        return data.Rows[4]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace6
  {
    get
    {
      if (data.Rows.Count < 6)
      {
        return "0";
      }
      else
      {
        return data.Rows[5]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace7
  {
    get
    {
      if (data.Rows.Count < 7)
      {
        return "0";
      }
      else
      {
        return data.Rows[6]["DecimalPlacesFlag"].ToString();
      }
    }
  }
  [ReportAttribute]
  public string DecimalPlace8
  {
    get
    {
      if (data.Rows.Count < 8)
      {
        return "0";
      }
      else
      {
        return data.Rows[7]["DecimalPlacesFlag"].ToString();
      }
    }
  }
}
