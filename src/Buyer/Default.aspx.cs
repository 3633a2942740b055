/*
 * Lists agents and narrows them by name and a cascading choice of country, state and city. The
 * first request binds every agent into DataList1 and the countries into DropDownList1. After that,
 * a country change rebinds the states and a state change rebinds the cities, each with a "Select
 * ..." item valued "0" put first. The search button goes ahead only when none of the three lists
 * shows its placeholder or empty text. It then copies the name and the three selected names onto
 * AP and rebinds DataList1 with the search result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;


    public partial class Buyer_Default : System.Web.UI.Page
    {

        /// <summary>
        /// A new instance is created with each request, so it keeps nothing between postbacks. It
        /// does the lookups and, in Button1_Click, also carries the search criteria.
        /// </summary>
        AccomodationProperty AP = new AccomodationProperty();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because rebinding on a postback would replace the
            // lists and lose the user's choices.
            if (!IsPostBack)
            {
                FillAgents();
                FillCountry();
            }
        }

        private void FillCountry()
        {
            this.DropDownList1.DataSource = AP.GetCountries();
            this.DropDownList1.DataTextField = "countryname";
            this.DropDownList1.DataValueField = "country_id";
            this.DropDownList1.DataBind();

            // Inserted after DataBind, which would otherwise replace it along with the bound rows.
            ListItem item = new ListItem();
            item.Text = "Select Country";
            item.Value = "0";
            this.DropDownList1.Items.Insert(0, item);
        }
        private void FillAgents()
        {
            this.DataList1.DataSource = AP.GetAgents();
            this.DataList1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Tests the displayed text, so these strings must equal the placeholder texts inserted
            // by the fill methods; for example, a state list still showing "Select State" fails
            // the check.
            if ((DropDownList1.SelectedItem.Text != "Select Country" && DropDownList1.SelectedItem.Text != "") && (DropDownList2.SelectedItem.Text != "Select State" && DropDownList2.SelectedItem.Text != "") && ((DropDownList3.SelectedItem.Text != "Select City") && (DropDownList3.SelectedItem.Text != "")))
            {
            AP.a_name = TextBox1.Text;
            AP.a_country = DropDownList1.SelectedItem.Text;
            AP.a_state = DropDownList2.SelectedItem.Text;
            AP.a_city = DropDownList3.SelectedItem.Text;

            FillSearchAgents(AP);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper Country,State,City');", true);
            }
        }

        private void FillSearchAgents(AccomodationProperty AP)
        {
            this.DataList1.DataSource = AP.SearchAgents(AP);
            this.DataList1.DataBind();
        }


        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks the states up by the country's display name, not by its country_id value.
            this.DropDownList2.DataSource = AP.GetStateByCountry(DropDownList1.SelectedItem.Text);
            this.DropDownList2.DataTextField = "statename";
            this.DropDownList2.DataValueField = "state_id";
            this.DropDownList2.DataBind();

            ListItem item = new ListItem();
            item.Text = "Select State";
            item.Value = "0";
            this.DropDownList2.Items.Insert(0, item);
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DropDownList3.DataSource = AP.GetCitiesbyState(DropDownList2.SelectedItem.Text);
            this.DropDownList3.DataTextField = "cityname";
            this.DropDownList3.DataValueField = "city_id";
            this.DropDownList3.DataBind();

            ListItem item = new ListItem();
            item.Text = "Select City";
            item.Value = "0";
            this.DropDownList3.Items.Insert(0, item);

        }

    }
