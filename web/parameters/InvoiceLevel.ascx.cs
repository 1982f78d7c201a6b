/*
 * Offers the levels of the user's account code structure as one list and derives account positions
 * and lengths for a report from the chosen level. LoadData builds each item's value as seven
 * comma-separated numbers, and the report properties split the selected value back into those
 * fields. The list is built on the first request and rebuilt whenever the profile reports a change
 * to the account code structure. The chosen level and its account length are written to the
 * profile on change and on postback.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IBM.TUAM.Web;
using IBM.TUAM.Reporting;
using IBM.TUAM.Data;
using IBM.TUAM.Messages;

public partial class parameters_InvoiceLevel : ReportParameterControl
{

  #region Page Events

  protected void Page_Init(object sender, EventArgs e)
  {
    // Attached in Init, before Load and control events run, so structure changes made during those
    // stages reach the handler.
    Page.User.Profile.ItemChanged += new UserProfile.ItemChangedHandler(Profile_ItemChanged);
  }

  private void Profile_ItemChanged(string key)
  {
    if (key.Equals("ACCOUNTCODESTRUCTURE", StringComparison.InvariantCultureIgnoreCase))
    {
      LoadData();
    }
  }


  protected void Page_Load(object sender, EventArgs e)
  {
    if (!Page.IsPostBack)
    {
      AccountLevelLabel.Text = WebLabels.AccountCodeLevelLabel;
      LoadData();
    }
    else
    {
      SaveData();
    }
  }

  #endregion

  #region Control Events

  protected void AccountLevelList_SelectedIndexChanged(object sender, EventArgs e)
  {
    Page.User.Profile.InvoiceLevel = InvoiceLevel;
  }

  #endregion

  private void SaveData()
  {
    Page.User.Profile.AccountLength = AccountLength;
  }

  private void LoadData()
  {
    AccountLevelList.Items.Clear();

    string[] selectedItems = new string[7];

    // Get the users account code structure and create a list of items
    DataTable data = DataCollection.SelectAccountCodeStructure(Page.User.Profile.AccountCodeStructure, Page.User.Name);

    // With no rows the list stays empty, the profile falls back to the user's own account
    // structure, and SaveData is not called.
    if (data.Rows.Count == 0)
    {
      Page.User.Profile.AccountCodeStructure = Page.User.AccountStructure;
      return;
    }

    for (int i = 0; i < data.Rows.Count; i++)
    {
      DataRow row = data.Rows[i];

      selectedItems[0] = row["StartPosition"].ToString();
      selectedItems[1] = row["AccountLength"].ToString();
      // Example: for three levels of lengths 2, 5 and 9, the second row's value holds 5 as its own
      // length, 2 from the row above as the subtotal length, 9 as the first drill length, and 0
      // for the two drill slots past the end; the first row uses its own length as its subtotal
      // length.
      selectedItems[2] = (i == 0 ? row["AccountLength"].ToString() : data.Rows[i - 1]["AccountLength"].ToString());
      selectedItems[3] = (i + 1 < data.Rows.Count ? data.Rows[i + 1]["AccountLength"].ToString() : "0");
      selectedItems[4] = (i + 2 < data.Rows.Count ? data.Rows[i + 2]["AccountLength"].ToString() : "0");
      selectedItems[5] = (i + 3 < data.Rows.Count ? data.Rows[i + 3]["AccountLength"].ToString() : "0");
      selectedItems[6] = row["AccountLevel"].ToString();

      ListItem item = new ListItem();
      item.Text = string.Format(WebLabels.AccountCodeLevelFormat, row["AccountDescription"], row["AccountLength"]);
      // The array is reused on every pass, which is harmless because Join copies the current
      // values into a new string.
      item.Value = string.Join(",", selectedItems);

      AccountLevelList.Items.Add(item);
    }

    // If the profile option indicates that a level other than the first has been selected
    // then it gets selected

    if (AccountLevelList.Items.Count >= Page.User.Profile.InvoiceLevel)
    {
      // Levels count from 1, so a profile level of 3 selects index 2; the check above skips levels
      // past the item count.
      AccountLevelList.SelectedIndex = Page.User.Profile.InvoiceLevel - 1;
    }

    SaveData();
  }


  private string[] SelectedData
  {
    get
    {
      // An empty selection splits into one element, which makes every property below return its
      // default instead of parsing.
      return AccountLevelList.SelectedValue.Split(',');
    }
  }

  [ReportAttribute]
  public int AccountStart
  {
    get
    {
      // Fields by position: 0 start, 1 length, 2 subtotal length, 3 to 5 drill lengths, 6 level.
      // The defaults are 1 here and for length, subtotal and level, and 0 for the drill lengths.
      if (SelectedData.Length != 7)
      {
        return 1;
      }
      return Int32.Parse(SelectedData[0]);
    }
  }

  [ReportAttribute]
  public int AccountLength
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 1;
      }
      return Int32.Parse(SelectedData[1]);
    }
  }

  [ReportAttribute]
  public int SubTotalLength
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 1;
      }
      return Int32.Parse(SelectedData[2]);
    }
  }

  [ReportAttribute]
  public int AccountDrill1Length
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 0;
      }
      return Int32.Parse(SelectedData[3]);
    }
  }

  [ReportAttribute]
  public int AccountDrill2Length
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 0;
      }
      return Int32.Parse(SelectedData[4]);
    }
  }

  [ReportAttribute]
  public int AccountDrill3Length
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 0;
      }
      return Int32.Parse(SelectedData[5]);
    }
  }

  [ReportAttribute]
  public int InvoiceLevel
  {
    get
    {
      if (SelectedData.Length != 7)
      {
        return 1;
      }
      return Int32.Parse(SelectedData[6]);
    }
  }
}
