<%@ Page Language="C#" %>
<%@ Import Namespace="System.Linq" %>
<script runat="server">
    protected void rptLabels_PageIndexChanged(object sender, ralmeVio.Components.PagingRepeaterPageChangedEventArgs e)
    {
        ralmeVio.DataCore.CustomDataSource page = new ralmeVio.DataCore.CustomDataSource();
        page.AddRange(Enumerable.Range(1, 23).Skip(rptLabels.CurrentPageIndex * rptLabels.PageSize).Take(rptLabels.PageSize).ToList());
        page.TotalItems = 23;
        rptLabels.DataSource = page;
        rptLabels.DataBind();
    }
</script>
<form id="form1" runat="server">
    <rv:PagingRepeater ID="rptLabels" runat="server" PagingType="QueryString" PageSize="5" PageSizes="5@Five,10@Ten" OnPageIndexChanged="rptLabels_PageIndexChanged">
        <ItemTemplate><p class="item"><%# Container.DataItem %></p></ItemTemplate>
    </rv:PagingRepeater>
</form>
