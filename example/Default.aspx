<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="ralmeVio.DataCore" %>
<%@ Import Namespace="ralmeVio.Components.Geocoding" %>
<script runat="server">
    public class Listing
    {
        public string Address { get; set; }
        public string Type { get; set; }
        public int Price { get; set; }
    }

    static readonly List<Listing> Listings = MakeListings();

    static List<Listing> MakeListings()
    {
        string[] streets = { "Oak St", "Maple Ave", "Pine Rd", "Cedar Ln", "Elm St", "Birch Way" };
        List<Listing> listings = new List<Listing>();
        for (int i = 0; i < 23; i++)
            listings.Add(new Listing { Address = (10 + i * 7) + " " + streets[i % streets.Length], Type = i % 4 == 1 ? "Featured" : "Standard", Price = 150000 + (i * 37 % 23) * 5000 });
        return listings;
    }

    // The current page of the list, with TotalItems the whole count
    static CustomDataSource Slice(IEnumerable<Listing> rows, int pageIndex, int pageSize)
    {
        CustomDataSource page = new CustomDataSource();
        page.AddRange(rows.Skip(pageIndex * pageSize).Take(pageSize).ToList());
        page.TotalItems = rows.Count();
        return page;
    }

    void BindListings()
    {
        rptListings.DataSource = Slice(Listings, rptListings.CurrentPageIndex, rptListings.PageSize);
        rptListings.DataBind();
    }

    void BindQuery()
    {
        rptQuery.DataSource = Slice(Listings, rptQuery.CurrentPageIndex, rptQuery.PageSize);
        rptQuery.DataBind();
    }

    void BindSelect()
    {
        IEnumerable<Listing> sorted = sortPrice.SortedAscending.Value ? Listings.OrderBy(l => l.Price) : Listings.OrderByDescending(l => l.Price);
        rptSelect.DataSource = sorted.Take(6).ToList();
        rptSelect.DataBind();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            sortPrice.SortedAscending = true;
            BindListings();
            BindSelect();
        }
    }

    protected void rptListings_PageIndexChanged(object sender, ralmeVio.Components.PagingRepeaterPageChangedEventArgs e)
    {
        BindListings();
    }

    protected void rptQuery_PageIndexChanged(object sender, ralmeVio.Components.PagingRepeaterPageChangedEventArgs e)
    {
        BindQuery();
    }

    protected void rptSelect_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        rptSelect.SelectedIndex = int.Parse((string)e.CommandArgument);
        BindSelect();
    }

    protected void sortPrice_Click(object sender, EventArgs e)
    {
        sortPrice.SortedAscending = !sortPrice.SortedAscending.Value;
        BindSelect();
    }

    protected void NameNotTaken(object source, ServerValidateEventArgs args)
    {
        args.IsValid = !args.Value.Equals("admin", StringComparison.OrdinalIgnoreCase);
    }

    protected void Submit_Click(object sender, EventArgs e)
    {
        search.LoadValues(search.GetValue());
        litPosted.Text = Server.HtmlEncode(string.Format("Valid: {0}; name: {1}; e-mail: {2}; zip: {3}; type: {4}; contact: {5}; search: {6}",
            Page.IsValid, txtName.Text, txtEmail.Text, txtZip.Text, ddlType.SelectedValue, rblContact.SelectedValue, search.GetValue()));
    }

    protected void Geocode_Click(object sender, EventArgs e)
    {
        IGeocoding geocoder = new GoogleMapGeocode();
        ISpatialCoordinate point = geocoder.GetCoordinates(txtAddress.Text, null, ConfigurationManager.AppSettings["GeocoderUri"], "xml");
        litCoordinates.Text = point.Latitude == 0 && point.Longitude == 0 ? "None found"
            : string.Format(System.Globalization.CultureInfo.InvariantCulture, "Latitude {0}, longitude {1}", point.Latitude, point.Longitude);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ralmeVio.Components example</title>
    <style>
        .featured { font-weight: bold; color: #a50; }
        .selected { background: #def; }
        section { margin-bottom: 1.5em; }
    </style>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="scriptManager" runat="server" />

    <section>
        <h2>Listings (postback paging, per-row templates)</h2>
        <rv:MultiTemplateRepeater ID="rptListings" runat="server" PageSize="5" OnPageIndexChanged="rptListings_PageIndexChanged">
            <PagerStyle Mode="NumericPages" />
            <CustomItemTemplates>
                <rv:CustomItemTemplate DataField="Type" Value="Featured">
                    <ItemTemplate><div class="featured">Featured: <%# Eval("Address") %>, $<%# Eval("Price") %></div></ItemTemplate>
                </rv:CustomItemTemplate>
            </CustomItemTemplates>
            <ItemTemplate><div class="row"><%# Eval("Address") %>, $<%# Eval("Price") %></div></ItemTemplate>
        </rv:MultiTemplateRepeater>
    </section>

    <section>
        <h2>Listings (query-string paging)</h2>
        <rv:PagingRepeater ID="rptQuery" runat="server" PagingType="QueryString" PageSize="5" OnPageIndexChanged="rptQuery_PageIndexChanged">
            <ItemTemplate><div class="qrow"><%# Eval("Address") %></div></ItemTemplate>
        </rv:PagingRepeater>
    </section>

    <section>
        <h2>Pick a listing</h2>
        <rv:SortButton ID="sortPrice" runat="server" Text="Price" SortAscendingImage="asc.svg" SortDescendingImage="desc.svg" OnClick="sortPrice_Click" CausesValidation="false" />
        <rv:RepeaterSelectedItem ID="rptSelect" runat="server" OnItemCommand="rptSelect_ItemCommand">
            <HeaderTemplate><ul class="picks"></HeaderTemplate>
            <ItemTemplate><li class="pick"><asp:LinkButton ID="lnkSelect" runat="server" CausesValidation="false" CommandName="Select" CommandArgument='<%# Container.ItemIndex %>'><%# Eval("Address") %></asp:LinkButton> $<%# Eval("Price") %></li></ItemTemplate>
            <SelectedItemTemplate><li class="selected">Selected: <%# Eval("Address") %> $<%# Eval("Price") %></li></SelectedItemTemplate>
            <FooterTemplate></ul></FooterTemplate>
        </rv:RepeaterSelectedItem>
    </section>

    <section>
        <h2>Contact form</h2>
        <p>Name: <rv:RequiredTextBoxCallout ID="txtName" runat="server" Watermark="Your name" ErrorMessage="Name is required" CalloutWidth="200px" CalloutWarningIconImageUrl="warning.svg" CalloutCloseImageUrl="close.svg" />
            <rv:TabCustomValidator ID="valNameTaken" runat="server" ControlToValidate="txtName" ScreenId="Contact" ErrorMessage="This name is taken" OnServerValidate="NameNotTaken" /></p>
        <p>E-mail(s): <rv:EmailTextBoxValidator ID="txtEmail" runat="server" ErrorMessage="E-mail is required" RegExErrorMessage="Not a valid e-mail list" CalloutWidth="200px" CalloutWarningIconImageUrl="warning.svg" CalloutCloseImageUrl="close.svg" /></p>
        <p>Confirm e-mail: <asp:TextBox ID="txtEmailConfirm" runat="server" />
            <rv:TabCompareValidator ID="valEmailConfirm" runat="server" ControlToValidate="txtEmailConfirm" ControlToCompare="txtEmail" ScreenId="Contact" ErrorMessage="The e-mails differ" /></p>
        <p>Zip code: <rv:RegExprTextBoxCallout ID="txtZip" runat="server" ValidationExpression="\d{5}" Watermark="5 digits" ErrorMessage="Zip code is required" RegExErrorMessage="Five digits" CalloutWidth="150px" CalloutWarningIconImageUrl="warning.svg" CalloutCloseImageUrl="close.svg" /></p>
        <p>Type: <rv:RequiredDropdownCallout ID="ddlType" runat="server" InitialValue="0" ErrorMessage="Choose a type" CalloutWidth="150px" CalloutWarningIconImageUrl="warning.svg" CalloutCloseImageUrl="close.svg">
                <asp:ListItem Value="0">-- choose --</asp:ListItem>
                <asp:ListItem>House</asp:ListItem>
                <asp:ListItem>Apartment</asp:ListItem>
            </rv:RequiredDropdownCallout></p>
        <p>Contact by: <rv:RequiredRadioButtonListCallout ID="rblContact" runat="server" RepeatDirection="Horizontal" ErrorMessage="Choose how to reach you" CalloutWidth="150px">
                <asp:ListItem>Phone</asp:ListItem>
                <asp:ListItem>E-mail</asp:ListItem>
            </rv:RequiredRadioButtonListCallout></p>
        <p>Age: <asp:TextBox ID="txtAge" runat="server" />
            <rv:TabRequiredFieldValidator ID="valAgeRequired" runat="server" ControlToValidate="txtAge" ScreenId="Profile" ErrorMessage="Age is required" />
            <rv:TabRangeValidator ID="valAgeRange" runat="server" ControlToValidate="txtAge" Type="Integer" MinimumValue="18" MaximumValue="120" ScreenId="Profile" ErrorMessage="18 to 120" /></p>
        <p>Phone: <asp:TextBox ID="txtPhone" runat="server" />
            <rv:TabRegularExpressionValidator ID="valPhone" runat="server" ControlToValidate="txtPhone" ValidationExpression="[0-9 +-]{6,}" ScreenId="Profile" ErrorMessage="Digits only" /></p>
        <p>Search addresses: <rv:SearchControl ID="search" runat="server" ControlWidth="200" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="Submit_Click" />
        <p id="posted"><asp:Literal ID="litPosted" runat="server" /></p>
    </section>

    <section>
        <h2>Geocoding</h2>
        <asp:TextBox ID="txtAddress" runat="server" Width="300px" />
        <asp:Button ID="btnGeocode" runat="server" Text="Find" OnClick="Geocode_Click" CausesValidation="false" />
        <p id="coordinates"><asp:Literal ID="litCoordinates" runat="server" /></p>
    </section>
</form>
</body>
</html>
