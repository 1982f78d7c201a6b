/*
 * Builds five identifier pickers for a report and keeps their choices in the user's profile. On
 * the first request Page_Load fills every list from one identifiers table and preselects each
 * stored profile value it can find. On postback Page_Unload copies the posted selections back to
 * the profile through the AllIdent1 to AllIdent5 properties. Lists two to five carry an extra "not
 * used" entry with value 0, while list one offers only the identifiers the query returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IBM.TUAM.Data;
using IBM.TUAM.Messages;
using IBM.TUAM.Web;
using IBM.TUAM.Reporting;

public partial class parameters_AllIdent1 : ReportParameterControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      IdentifierLabel1.Text = string.Format(WebLabels.IdentifierNumber, 1);
      IdentifierLabel2.Text = string.Format(WebLabels.IdentifierNumber, 2);
      IdentifierLabel3.Text = string.Format(WebLabels.IdentifierNumber, 3);
      IdentifierLabel4.Text = string.Format(WebLabels.IdentifierNumber, 4);
      IdentifierLabel5.Text = string.Format(WebLabels.IdentifierNumber, 5);
      AllIdent1ListRequired.ErrorMessage = WebLabels.IdentifiersNotFound;

      DataTable allIdents = DataCollection.SelectIdentifiers();

      // List one is bound before the extra row is added, and DataBind copies the rows into list
      // items at this point, so the row inserted below never reaches it.
      AllIdent1List.DataValueField = "IdentNumber";
      AllIdent1List.DataTextField = "IdentDescription";
      AllIdent1List.DataSource = allIdents;
      AllIdent1List.DataBind();

      // The placeholder row is filled by column position, so this relies on the table's first
      // column being the number and its second the description, matching the fields bound by name.
      DataRow selectRow = allIdents.NewRow();
      selectRow[0] = 0;
      selectRow[1] = WebLabels.NotUsed;

      // Index 0 puts the placeholder at the top of lists two to five.
      allIdents.Rows.InsertAt(selectRow, 0);

      AllIdent2List.DataValueField = "IdentNumber";
      AllIdent2List.DataTextField = "IdentDescription";
      AllIdent2List.DataSource = allIdents;
      AllIdent2List.DataBind();

      AllIdent3List.DataValueField = "IdentNumber";
      AllIdent3List.DataTextField = "IdentDescription";
      AllIdent3List.DataSource = allIdents;
      AllIdent3List.DataBind();

      AllIdent4List.DataValueField = "IdentNumber";
      AllIdent4List.DataTextField = "IdentDescription";
      AllIdent4List.DataSource = allIdents;
      AllIdent4List.DataBind();

      AllIdent5List.DataValueField = "IdentNumber";
      AllIdent5List.DataTextField = "IdentDescription";
      AllIdent5List.DataSource = allIdents;
      AllIdent5List.DataBind();


      // An empty profile value leaves the default selection, and a stored value that no longer
      // matches an item is ignored as well.
      if (Page.User.Profile.Ident1 != string.Empty)
      {
        ListItem selectedItem = AllIdent1List.Items.FindByValue(Page.User.Profile.Ident1);

        if (selectedItem != null)
        {
          // Clearing the index first drops whatever item was selected, so only the profile's item
          // ends up marked as selected.
          AllIdent1List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.Ident2 != string.Empty)
      {
        ListItem selectedItem = AllIdent2List.Items.FindByValue(Page.User.Profile.Ident2);

        if (selectedItem != null)
        {
          AllIdent2List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.Ident3 != string.Empty)
      {
        ListItem selectedItem = AllIdent3List.Items.FindByValue(Page.User.Profile.Ident3);

        if (selectedItem != null)
        {
          AllIdent3List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.Ident4 != string.Empty)
      {
        ListItem selectedItem = AllIdent4List.Items.FindByValue(Page.User.Profile.Ident4);

        if (selectedItem != null)
        {
          AllIdent4List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
      if (Page.User.Profile.Ident5 != string.Empty)
      {
        ListItem selectedItem = AllIdent5List.Items.FindByValue(Page.User.Profile.Ident5);

        if (selectedItem != null)
        {
          AllIdent5List.SelectedIndex = -1;
          selectedItem.Selected = true;
        }
      }
    }
  }


  protected void Page_Unload(object sender, EventArgs e)
  {
    // Only postbacks carry a user selection worth saving. A list with nothing selected keeps its
    // old profile value, and this check also keeps the getters below from reading a null
    // SelectedItem.
    if (Page.IsPostBack)
    {
      if (AllIdent1List.SelectedItem != null)
      {
        Page.User.Profile.Ident1 = AllIdent1;
      }
      if (AllIdent2List.SelectedItem != null)
      {
        Page.User.Profile.Ident2 = AllIdent2;
      }
      if (AllIdent3List.SelectedItem != null)
      {
        Page.User.Profile.Ident3 = AllIdent3;
      }
      if (AllIdent4List.SelectedItem != null)
      {
        Page.User.Profile.Ident4 = AllIdent4;
      }
      if (AllIdent5List.SelectedItem != null)
      {
        Page.User.Profile.Ident5 = AllIdent5;
      }
    }
  }

  [ReportAttribute]
  public string AllIdent1
  {
    // Reads SelectedItem without a check, so the list must have a selection before this is read;
    // in lists two to five the placeholder gives "0".
    get { return AllIdent1List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string AllIdent2
  {
    get { return AllIdent2List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string AllIdent3
  {
    get { return AllIdent3List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string AllIdent4
  {
    get { return AllIdent4List.SelectedItem.Value; }
  }

  [ReportAttribute]
  public string AllIdent5
  {
    get { return AllIdent5List.SelectedItem.Value; }
  }
}
