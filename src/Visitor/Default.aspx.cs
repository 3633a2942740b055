/*
 * Handles visitor sign-up through a form with cascading country, state and city lists, checks on
 * the user name and email when their text changes, and a profile image upload. The first request
 * binds the countries, and each country or state change rebinds the next list with a "Select ..."
 * item valued "0" first. Registration needs a user type other than its placeholder and the terms
 * box ticked. It goes ahead only with an upload that IsImageFile accepts, copying the form fields
 * and saved image path onto AP before calling AP.RegisterUser.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
public partial class Visitor_Default : System.Web.UI.Page
{
    /// <summary>
    /// A new instance is created with each request. It does the lookups and, at registration,
    /// carries the user's data.
    /// </summary>
    AccomodationProperty AP = new AccomodationProperty();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            FillCountryList();
        }
    }

    public void FillCountryList()
    {
        this.drpcountry.DataSource = AP.GetCountries();
        this.drpcountry.DataTextField = "countryname";
        this.drpcountry.DataValueField = "country_id";
        this.drpcountry.DataBind();

        ListItem item = new ListItem();
        item.Text = "Select Country";
        item.Value = "0";
        this.drpcountry.Items.Insert(0, item);
    }

    public void FillStatebyCountry()
    {
        // Looks the states up by the country's display text rather than by its country_id value.
        this.drpstate.DataSource = AP.GetStateByCountry(drpcountry.SelectedItem.Text);
        this.drpstate.DataTextField = "statename";
        this.drpstate.DataValueField = "state_id";
        this.drpstate.DataBind();

        ListItem item = new ListItem();
        item.Text = "Select State";
        item.Value = "0";
        this.drpstate.Items.Insert(0, item);
    }

    public void FillCitybyState()
    {
        this.drpcity.DataSource = AP.GetCitiesbyState(drpstate.SelectedItem.Text);
        this.drpcity.DataTextField = "cityname";
        this.drpcity.DataValueField = "city_id";
        this.drpcity.DataBind();

        ListItem item = new ListItem();
        item.Text = "Select City";
        item.Value = "0";
        this.drpcity.Items.Insert(0, item);
    }


    protected void drpcountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        FillStatebyCountry();
    }
    protected void drpstate_SelectedIndexChanged(object sender, EventArgs e)
    {
        FillCitybyState();
    }


  /// <summary>
  /// An alert stops the flow at the first failed check. If the box is ticked but no file is
  /// uploaded, neither inner branch runs and nothing is written.
  /// </summary>
  protected void txtreg_Click(object sender, EventArgs e)
  {
      if (this.DropDownList1.SelectedItem.Text == "Select UserType")
      {
          ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper UserType');", true);
      }
      else
      {
          if (this.CheckBox1.Checked == true)
          {
              if (FileUpload1.HasFile && !IsImageFile(FileUpload1.PostedFile))
              {
                  ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper Profile Image');", true);
              }
              else if (FileUpload1.HasFile)
              {
                  AP.user_role = DropDownList1.SelectedItem.Text;

                  AP.username = txtuname.Text;
                  AP.password = txtpwd.Text;
                  AP.email = txtemail.Text;
                  AP.seq_que = drpsecq.SelectedItem.Text;
                  AP.seq_ans = txtans.Text;

                  AP.firstname = txtfname.Text;
                  AP.lastname = txtlname.Text;
                  // These are parsed with the server's current culture. Text that is not a date or
                  // number throws FormatException here, before the image is saved.
                  AP.dob = Convert.ToDateTime(txtdate.Text);
                  AP.gender = radiogender.SelectedItem.Text;
                  AP.address = txtaddr.Text;
                  AP.countryname = drpcountry.SelectedItem.Text;
                  AP.statename = drpstate.SelectedItem.Text;
                  AP.cityname = drpcity.SelectedItem.Text;
                  AP.pincode = Convert.ToDouble(txtpin.Text);
                  AP.mobile = Convert.ToDouble(txtmob.Text);

                  // GetFileName drops any client-side folder, and the Guid prefix keeps names
                  // unique, so an upload of me.jpg becomes a name such as <guid>me.jpg.
                  String imgname = Guid.NewGuid() + System.IO.Path.GetFileName(FileUpload1.PostedFile.FileName);
                  FileUpload1.SaveAs(Server.MapPath("../images/user/" + imgname));
                  AP.profile_image = "../images/user/" + imgname;

                  AP.RegisterUser(AP);

                  // alert returns undefined, so once the user dismisses it the script always moves
                  // to DreamHouse.aspx.
                  Response.Write("<script javascript>var r=alert('You have Successfully Registered');" +
                      "if (r==undefined){" +
                      "window.location=" + "'DreamHouse.aspx'" +
                      ";}" +
                      "</script>");   
              }
          }
          else
          {
              Response.Write("<script javascript>alert('Accept terms and condition of DreamHouse.com');</script>");

          }

      }
  }


  /// <summary>
  /// Accepts a file only when its bytes decode as an image and its extension is one that the
  /// matching decoder lists. For example, a PNG renamed photo.jpg decodes as PNG, whose patterns
  /// lack .jpg, so it is rejected.
  /// </summary>
  private static bool IsImageFile(HttpPostedFile file)
  {
      string ext = System.IO.Path.GetExtension(file.FileName);
      if (String.IsNullOrEmpty(ext))
      {
          return false;
      }
      try
      {
          // Image.FromStream throws ArgumentException for data it cannot decode, and the catch
          // below turns that into a false result.
          using (System.Drawing.Image img = System.Drawing.Image.FromStream(file.InputStream))
          {
              foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
              {
                  if (codec.FormatID == img.RawFormat.Guid && codec.FilenameExtension != null)
                  {
                      // Patterns look like *.JPG;*.JPEG, so trimming and dropping the * turns
                      // *.JPEG into .JPEG, which matches .jpeg when case is ignored.
                      foreach (string pattern in codec.FilenameExtension.Split(';'))
                      {
                          if (String.Equals(pattern.Trim().TrimStart('*'), ext, StringComparison.OrdinalIgnoreCase))
                          {
                              return true;
                          }
                      }
                  }
              }
          }
      }
      catch (ArgumentException)
      {
      }
      finally
      {
          // Rewinds the upload stream after decoding, so later readers of the file start from its
          // first byte.
          file.InputStream.Position = 0;
      }
      return false;
  }

  /// <summary>
  /// Empties the text boxes and unticks the terms box, while the dropdowns and the gender choice
  /// keep their selections.
  /// </summary>
  private void ClearForm()
  {
      txtaddr.Text = "";
      txtans.Text = "";
      txtcnf.Text = "";
      txtdate.Text = "";
      txtemail.Text = "";
      txtfname.Text = "";
      txtlname.Text= "";
      txtmob.Text = "";
      txtpin.Text = "";
      txtpwd.Text = "";
      txtuname.Text = "";
      CheckBox1.Checked = false;

  }

  protected void txtuname_TextChanged(object sender, EventArgs e)
  {

      // Colours the box red with white text when CheckUserName returns true and green otherwise.
      // Focus goes back to the box either way.
      if (AP.CheckUserName(txtuname.Text) == true)
      {

          txtuname.BackColor = System.Drawing.Color.Red;
          txtuname.ForeColor = System.Drawing.Color.White;
          txtuname.Focus();
      }

      else
      {

          txtuname.BackColor = System.Drawing.Color.Green;
          txtuname.ForeColor = System.Drawing.Color.White;
          txtuname.Focus();

      }
  }
  protected void txtemail_TextChanged(object sender, EventArgs e)
  {


      // Uses the same colouring as the user name check, driven by CheckUserEmail.
      if (AP.CheckUserEmail(txtemail.Text) == true)
      {
          txtemail.BackColor = System.Drawing.Color.Red;
          txtemail.ForeColor = System.Drawing.Color.White;
          txtemail.Focus();

      }
      else
      {

          txtemail.BackColor = System.Drawing.Color.Green;
          txtemail.ForeColor = System.Drawing.Color.White;
          txtemail.Focus();
      }
  }
  protected void txtcan_Click(object sender, EventArgs e)
  {
      ClearForm();

  }
}
