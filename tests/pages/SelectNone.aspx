<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        rptNone.DataSource = new[] { "first", "second" };
        rptNone.DataBind();
    }
</script>
<form id="form1" runat="server">
    <rv:RepeaterSelectedItem ID="rptNone" runat="server" SelectedIndex="-1">
        <HeaderTemplate><p class="header">header</p></HeaderTemplate>
        <ItemTemplate><p class="item"><%# Container.DataItem %></p></ItemTemplate>
        <SelectedItemTemplate><p class="selected"><%# Container.DataItem %></p></SelectedItemTemplate>
        <FooterTemplate><p class="footer">footer</p></FooterTemplate>
    </rv:RepeaterSelectedItem>
</form>
