/*
 * Extends the Repeater with paging: page size, current page index and total record count live in
 * view state, and a pager is rendered before and/or after the items. DataBind accepts only a
 * DataCore.CustomDataSource, takes its TotalItems as the record count and pulls the page index
 * back to the last page before binding. Page changes arrive as postback arguments through
 * RaisePostBackEvent or, in QueryString mode, from the request's page and page-size parameters,
 * which OnLoad turns into the same arguments. Both paths end in OnPageIndexChanged, which stores
 * the new index and raises PageIndexChanged. The pager's links are postback script or URLs
 * rewritten by UpdateQueryStringItem, and PagerStyle state is saved beside the base view state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;

namespace ralmeVio.Components
{
    [DefaultProperty("DataSource"), Designer(typeof(System.Web.UI.Design.WebControls.RepeaterDesigner))]
    public class PagingRepeater : Repeater, System.Web.UI.IPostBackEventHandler
    {
        #region Atributes
        /// <summary>
        /// Default names: the page and page-size query-string parameters, and the marker that
        /// starts a page-size event argument such as "newPageSize,20,2".
        /// </summary>
        const string PAGE_QUERY_STRING_PARAM = "Page";
        const string PAGESIZE_QUERY_STRING_PARAM = "PageSize";
        const string NEW_PAGE_SIZE_POSTBACK = "newPageSize";
        #endregion
        #region Properties

        /// <summary>
        /// Falls back to the constant and writes it into ViewState on first read, so the value read
        /// later comes from view state.
        /// </summary>
        public string PageQueryStringParam
        {
            get
            {
                if (ViewState["PageQueryStringParam"] == null) ViewState["PageQueryStringParam"] = PAGE_QUERY_STRING_PARAM;
                return (string)ViewState["PageQueryStringParam"];
            }
            set { ViewState["PageQueryStringParam"] = value; }
        }
        public string PageSizeQueryStringParam
        {
            get
            {
                if (ViewState["PageSizeQueryStringParam"] == null) ViewState["PageSizeQueryStringParam"] = PAGESIZE_QUERY_STRING_PARAM;
                return (string)ViewState["PageSizeQueryStringParam"];
            }
            set { ViewState["PageSizeQueryStringParam"] = value; }
        }

        public string NewPageSizePostback
        {
            get
            {
                if (ViewState["NewPageSizePostback"] == null) ViewState["NewPageSizePostback"] = NEW_PAGE_SIZE_POSTBACK;
                return (string)ViewState["NewPageSizePostback"];
            }
            set { ViewState["NewPageSizePostback"] = value; }
        }

        /// <summary>
        /// Set by CalculateSize during DataBind and kept in view state, so a postback that does not
        /// rebind still renders the pager with the count from the last binding; 0 when never set.
        /// </summary>
        internal int TotalRecords
        {
            get { return (ViewState["TotalRecords"] != null ? ((int)ViewState["TotalRecords"]) : 0); }
            set { ViewState["TotalRecords"] = value; }
        }

        internal int PagesCount
        {
            // Ceiling division of records by page size: 23 records at size 10 give 2 full pages
            // plus a remainder, so 3; 20 give exactly 2; no records give 0.
            get { return TotalRecords > 0 ? TotalRecords % PageSize > 0 ? TotalRecords / PageSize + 1 : TotalRecords / PageSize : 0; }
        }

        internal int FirstElementOnPage
        {
            // One-based number of the first record shown: index 2 at size 10 gives 21.
            get { return CurrentPageIndex * PageSize + 1; }
        }

        internal int LastElementOnPage
        {
            // One-based number of the last record shown, capped at the total: index 2, size 10 and
            // 23 records give min(30, 23) = 23.
            get { return (CurrentPageIndex + 1) * PageSize < TotalRecords ? (CurrentPageIndex + 1) * PageSize : TotalRecords; }
        }

        internal int FirstPage
        {
            get { return 1; }
        }

        internal int LastPage
        {
            // Equals the page count, so it is the one-based number of the last page;
            // BuildNumericPages also uses it as the exclusive end of zero-based indices.
            get { return PagesCount; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue(10)]
        [Description("")]
        public virtual int PageSize
        {
            // Stored under the fixed ViewState key "PageSize" whatever PageSizeQueryStringParam is
            // set to; 10 when unset, and Int32.MaxValue stands for the "All" choice.
            get { return (ViewState[PAGESIZE_QUERY_STRING_PARAM] == null ? 10 : ((int)ViewState[PAGESIZE_QUERY_STRING_PARAM])); }
            set { ViewState[PAGESIZE_QUERY_STRING_PARAM] = value; }
        }

        /// <summary>
        /// Extra query-string pairs merged into the next-page link in QueryString mode; the getter
        /// returns null when nothing was set, which CreateHREF handles.
        /// </summary>
        public virtual Dictionary<string, string> NextItemDictionary
        {
            get { return (Dictionary<string, string>)ViewState["NextItemDictionary"]; }
            set { ViewState["NextItemDictionary"] = value; }
        }

        public virtual Dictionary<string, string> PreviousItemDictionary
        {
            get { return (Dictionary<string, string>)ViewState["PreviousItemDictionary"]; }
            set { ViewState["PreviousItemDictionary"] = value; }
        }

        public virtual PagingType PagingType
        {
            // Defaults to PostBack, in which links run postback script with zero-based indices
            // instead of carrying one-based page numbers in the URL.
            get { return ViewState["PagingType"] == null ? PagingType.PostBack : (PagingType)ViewState["PagingType"]; }
            set { ViewState["PagingType"] = value; }
        }

        public virtual bool EnablePageSizeSelection
        {
            get { return ViewState["EnablePageSizeSelection"] == null ? true : (bool)ViewState["EnablePageSizeSelection"]; }
            set { ViewState["EnablePageSizeSelection"] = value; }
        }
        public virtual bool HidePagerIfEmpty
        {
            get { return ViewState["HidePagerIfEmpty"] == null ? true : (bool)ViewState["HidePagerIfEmpty"]; }
            set { ViewState["HidePagerIfEmpty"] = value; }
        }

        public string PageSizes
        {
            get
            {
                // Comma-separated accepted page sizes; an entry may be "value@label", where the
                // value is what is compared and posted and the label is shown in the drop-down.
                if (ViewState["PageSizes"] == null) ViewState["PageSizes"] = "5,10,15,20,25";
                return ((string)ViewState["PageSizes"]);
            }
            set { ViewState["PageSizes"] = value; }
        }

        private string[] PageSizesData
        {
            get
            {
                // Empty entries are dropped, so "5,,10" yields two sizes.
                return PageSizes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private string PageQueryStringPaging
        {
            get
            {
                // Yields "1" when the parameter is absent or empty, so OnLoad always has a page
                // value in QueryString mode.
                if (!String.IsNullOrEmpty(this.Page.Request.QueryString[PageQueryStringParam]))
                    return this.Page.Request.QueryString[PageQueryStringParam];
                return "1";
            }
        }

        private string PageSizeQueryStringPaging
        {
            get
            {
                if (!String.IsNullOrEmpty(this.Page.Request.QueryString[PageSizeQueryStringParam]))
                    return this.Page.Request.QueryString[PageSizeQueryStringParam];
                return string.Empty;
            }
        }

        /// <summary>
        /// Created on first use by PagerStyle or LoadViewState and saved in the second slot of this
        /// control's view-state array.
        /// </summary>
        private PagingRepeaterPagerStyle pagerStyle;

        [
             Category("Style"),
             Description("The style to be applied to the paging controls."),
             DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
             NotifyParentProperty(true),
             PersistenceMode(PersistenceMode.InnerProperty)
         ]
        public virtual PagingRepeaterPagerStyle PagerStyle
        {
            get
            {
                // When the control is already tracking view state, the new style starts tracking
                // too; without it, changes made to the style now would not be saved.
                if (pagerStyle == null)
                {
                    pagerStyle = new PagingRepeaterPagerStyle(this);
                    if (IsTrackingViewState)
                        ((IStateManager)pagerStyle).TrackViewState();
                }
                return pagerStyle;
            }
        }

        [
             Bindable(true),
             Category("Data"),
             DefaultValue((string)null),
             Description("The data source used to build up the control."),
             DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
         ]
        public override object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Any non-null value that is not a DataCore.CustomDataSource is refused with an
                // exception, because CalculateSize reads the record count only from that type;
                // null is allowed.
                DataCore.CustomDataSource customDataSource = value as DataCore.CustomDataSource;
                if (customDataSource == null && value != null)
                    throw new Exception("Invalid Data Source! Use CustomDataSource!");
                base.DataSource = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("")]
        public virtual bool AllowPaging
        {
            get { return ViewState["AllowPaging"] == null ? true : (bool)ViewState["AllowPaging"]; }
            set { ViewState["AllowPaging"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue(0)]
        [Description("")]
        public virtual int CurrentPageIndex
        {
            get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
            set { ViewState["CurrentPageIndex"] = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by OnPageIndexChanged after CurrentPageIndex has been updated, so handlers read
        /// the new index.
        /// </summary>
        public event PagingRepeaterPageChangedEventHandler PageIndexChanged;
        #endregion

        #region Constructors
        public PagingRepeater()
        {
            System.Diagnostics.Debug.WriteLine(".ctor()");
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In QueryString mode the request parameters are turned into the same arguments a
            // postback would carry; in PostBack mode the page framework calls RaisePostBackEvent
            // instead.
            if (this.PagingType.Equals(Components.PagingType.QueryString))
            {
                // The page size must be digits and listed in PageSizes. Because
                // PageQueryStringPaging defaults to "1", the inner else is reached only for a
                // non-numeric page. Example: ?PageSize=20&Page=3 raises "newPageSize,20,2";
                // ?PageSize=7 with 7 not listed falls to the page-only branch.
                if (!String.IsNullOrEmpty(PageSizeQueryStringPaging) && IsNumeric(PageSizeQueryStringPaging) && AcceptedPageSize(PageSizeQueryStringPaging))
                {
                    if (!String.IsNullOrEmpty(PageQueryStringPaging) && IsNumeric(PageQueryStringPaging))
                    {
                        // Query string page numbers are 1-based and the index is 0-based. For
                        // example, Page=3 becomes index 2, and Page=0 index 0.
                        RaisePostBackEvent(String.Format("{0},{1},{2}", NewPageSizePostback, PageSizeQueryStringPaging, Math.Max(int.Parse(PageQueryStringPaging) - 1, 0)));
                    }
                    else
                        RaisePostBackEvent(String.Format("{0},{1}", NewPageSizePostback, PageSizeQueryStringPaging));
                }
                else if (!String.IsNullOrEmpty(PageQueryStringPaging) && IsNumeric(PageQueryStringPaging))
                {
                    // Example: ?Page=3 raises "2"; with no page parameter the default "1" raises
                    // "0".
                    RaisePostBackEvent(String.Format("{0}", Math.Max(int.Parse(PageQueryStringPaging) - 1, 0)));
                }
            }
        }

        /// <summary>
        /// Per-request flag set when a page-size event is handled, so OnPageIndexChanged raises its
        /// event even when the index itself does not change.
        /// </summary>
        private bool pageSizeChanged = false;
        /// <summary>
        /// Takes either "newPageSize,&lt;size&gt;[,&lt;index&gt;]" or a bare zero-based index; a
        /// bare argument that is not an integer makes Int32.Parse throw.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            System.Diagnostics.Debug.WriteLine("RaisePostBackEvent()");
            // if this issued by newPageSize
            if (eventArgument.IndexOf(NewPageSizePostback) != -1)
            {
                try
                {
                    // "All" becomes Int32.MaxValue so one page holds every record. A missing or
                    // unparsable size falls back to the value part of the first PageSizes entry,
                    // e.g. 5 for the default list.
                    if (eventArgument.Split(',')[1] == "All")
                        PageSize = Int32.MaxValue;
                    else
                        PageSize = Int32.Parse(eventArgument.Split(',')[1]);

                }
                catch
                {
                    PageSize = Int32.Parse(PageSizesData[0].Split('@')[0]);
                }

                // The index is optional; when it is missing or not an integer the catch leaves it
                // at 0, so a new page size starts on the first page.
                int index = 0;
                try
                {
                    index = Int32.Parse(eventArgument.Split(',')[2]);
                }
                catch { }

                pageSizeChanged = true;
                OnPageIndexChanged(new PagingRepeaterPageChangedEventArgs(this, index));
            }
            else
                OnPageIndexChanged(new PagingRepeaterPageChangedEventArgs(this, Int32.Parse(eventArgument)));
        }

        protected virtual void OnPageIndexChanged(PagingRepeaterPageChangedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("OnPageIndexChanged()");
            // The event is skipped only when an index is already stored, the page size did not
            // change and the new index equals the stored one; the first change of a request's life
            // always goes through.
            if (ViewState["CurrentPageIndex"] != null && !pageSizeChanged && this.CurrentPageIndex.Equals(e.NewPageIndex))
                return;

            this.CurrentPageIndex = e.NewPageIndex;
            if (PageIndexChanged != null)
                PageIndexChanged(this, e);
        }

        protected override void LoadViewState(object savedState)
        {
            System.Diagnostics.Debug.WriteLine("LoadViewState()");
            // The saved state is the array built by SaveViewState: slot 0 is base state and slot 1
            // the pager style's state; the third slot is not read.
            if (savedState != null)
            {
                object[] state = (object[])savedState;

                if (state[0] != null)
                    base.LoadViewState(state[0]);

                if (state[1] != null)
                {
                    // The style may not exist yet at this point, so it is created here to receive
                    // its saved state.
                    if (pagerStyle == null)
                        pagerStyle = new PagingRepeaterPagerStyle(this);
                    ((IStateManager)pagerStyle).LoadViewState(state[1]);
                }
            }
        }

        protected override object SaveViewState()
        {
            System.Diagnostics.Debug.WriteLine("SaveViewState()");
            object baseState = base.SaveViewState();
            // No pager style state is saved when PagerStyle was never touched.
            object pagerStyleState = pagerStyle != null ? ((IStateManager)pagerStyle).SaveViewState() : null;

            return new object[] { baseState, pagerStyleState, null };
        }

        protected override void TrackViewState()
        {
            System.Diagnostics.Debug.WriteLine("TrackViewState()");
            // The pager style starts tracking along with the control, so its later changes reach
            // SaveViewState.
            base.TrackViewState();
            if (pagerStyle != null)
                ((IStateManager)pagerStyle).TrackViewState();
        }

        public override void DataBind()
        {
            System.Diagnostics.Debug.WriteLine("DataBind()");
            // The record count and any index adjustment must be ready before base.DataBind, so the
            // pager rendered with these items shows matching numbers.
            CalculateSize(this.DataSource);
            base.DataBind();
            TrackViewState();
        }

        private void CalculateSize(object dataSource)
        {
            System.Diagnostics.Debug.WriteLine("CalculateSize()");
            // A null source and any source that is not a CustomDataSource both count as zero
            // records.
            if (dataSource == null)
            {
                TotalRecords = 0;
            }
            else if ((dataSource as DataCore.CustomDataSource) == null)
            {
                TotalRecords = 0;

            }
            else
            {
                DataCore.CustomDataSource Results = dataSource as DataCore.CustomDataSource;
                TotalRecords = Results.TotalItems;
                // An index past the data is moved to the last page: index 4 at size 10 starts at
                // record 41; with 23 records there are 3 pages, so the index becomes 2. With no
                // records the index is kept.
                if (FirstElementOnPage > TotalRecords && PagesCount > 0)
                    CurrentPageIndex = PagesCount - 1;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            System.Diagnostics.Debug.WriteLine("Render()");
            // The pager surrounds the repeater's own output; RenderHeader and RenderFooter decide
            // which of the two positions draw it.
            RenderHeader(writer);
            base.Render(writer);
            RenderFooter(writer);
        }

        private void RenderHeader(HtmlTextWriter writer)
        {
            System.Diagnostics.Debug.WriteLine("RenderHeader()");
            if (!AllowPaging) return;

            // Position Bottom suppresses the top pager and Top the bottom one in RenderFooter; any
            // other position draws both.
            if (PagerStyle.Position == PagerPosition.Bottom) return;

            // With HidePagerIfEmpty on (the default), no pager is drawn for zero records.
            if (HidePagerIfEmpty && TotalRecords.Equals(0)) return;

            RenderNavigation(writer);
        }

        private void RenderFooter(HtmlTextWriter writer)
        {
            System.Diagnostics.Debug.WriteLine("RenderFooter()");
            if (!AllowPaging) return;

            if (PagerStyle.Position == PagerPosition.Top) return;

            if (HidePagerIfEmpty && TotalRecords.Equals(0)) return;

            RenderNavigation(writer);
        }

        /// <summary>
        /// Adds five labels separated by non-breaking spaces: the lead text, the range, the "of"
        /// text, the total and the ending text. In Records mode range and total are record numbers,
        /// e.g. "21 - 23" of 23; otherwise they are the current page and the page count.
        /// </summary>
        private void RenderShowing(HtmlGenericControl container)
        {

            HtmlGenericControl lblShowingType = new HtmlGenericControl(PagerStyle.ShowingResultsShowingResultsTagType);
            lblShowingType.InnerText = PagerStyle.DisplayResultsType.Equals(DisplayResultsType.Records) ? PagerStyle.ShowingResultsShowingResultsText : PagerStyle.ShowingResultsShowingPagesText;
            AddStyleAttribute(lblShowingType, PagerStyle.ShowingResultsShowingResultsStyleType, PagerStyle.ShowingResultsShowingResultsStyle);


            HtmlGenericControl lblRange = new HtmlGenericControl(PagerStyle.ShowingResultsRangeTagType);
            lblRange.InnerText = PagerStyle.DisplayResultsType.Equals(DisplayResultsType.Records) ? string.Format("{0} - {1}", FirstElementOnPage, LastElementOnPage) : string.Format("{0}", CurrentPage);
            AddStyleAttribute(lblRange, PagerStyle.ShowingResultsRangeStyleType, PagerStyle.ShowingResultsRangeStyle);
            HtmlGenericControl lblFrom = new HtmlGenericControl(PagerStyle.ShowingResultsOfTagType);
            lblFrom.InnerText = PagerStyle.ShowingResultsOfText;
            AddStyleAttribute(lblFrom, PagerStyle.ShowingResultsOfStyleType, PagerStyle.ShowingResultsOfStyle);

            HtmlGenericControl lblTotal = new HtmlGenericControl(PagerStyle.ShowingResultsTotalTagType);
            lblTotal.InnerText = PagerStyle.DisplayResultsType.Equals(DisplayResultsType.Records) ? string.Format("{0}", TotalRecords) : string.Format("{0}", LastPage);
            AddStyleAttribute(lblTotal, PagerStyle.ShowingResultsTotalStyleType, PagerStyle.ShowingResultsTotalStyle);
            HtmlGenericControl lblRecords = new HtmlGenericControl(PagerStyle.ShowingResultsEndTagType);
            lblRecords.InnerText = PagerStyle.ShowingResultsEndText;
            AddStyleAttribute(lblRecords, PagerStyle.ShowingResultsEndStyleType, PagerStyle.ShowingResultsEndStyle);
            container.Controls.Add(lblShowingType);
            container.Controls.Add(Empty);
            container.Controls.Add(lblRange);
            container.Controls.Add(Empty);
            container.Controls.Add(lblFrom);
            container.Controls.Add(Empty);
            container.Controls.Add(lblTotal);
            container.Controls.Add(Empty);
            container.Controls.Add(lblRecords);
        }

        /// <summary>
        /// Skips empty styles; otherwise the attribute name is the lowercased enum name, so
        /// StyleType.Style yields a "style" attribute.
        /// </summary>
        internal static void AddStyleAttribute(HtmlControl target, StyleType styleType, string style)
        {
            if (!string.IsNullOrEmpty(style))
                target.Attributes.Add(styleType.ToString().ToLower(), style);
        }

        /// <summary>
        /// For web controls only StyleType.Style becomes a "style" attribute; every other style
        /// type is set as CssClass.
        /// </summary>
        internal static void AddStyleAttribute(WebControl target, StyleType styleType, string style)
        {
            if (!string.IsNullOrEmpty(style))
            {
                if (styleType.Equals(StyleType.Style))
                    target.Attributes.Add(styleType.ToString().ToLower(), style);
                else
                    target.CssClass = style;
            }
        }

        /// <summary>
        /// Builds the page-size text, a drop-down and the trailing text; the drop-down's onChange
        /// comes from DropDownListPostBack in both paging modes.
        /// </summary>
        private void RenderPageSizeSelection(HtmlGenericControl container)
        {
            HtmlGenericControl lblPageSizeShowingText = new HtmlGenericControl(PagerStyle.PageSizeShowingTextTagType);
            lblPageSizeShowingText.InnerText = PagerStyle.PageSizeShowingText;
            AddStyleAttribute(lblPageSizeShowingText, PagerStyle.PageSizeShowingTextStyleType, PagerStyle.PageSizeShowingTextStyle);

            DropDownList ddlPageSize = new DropDownList();
            ddlPageSize.ID = "ddlPageSize";
            AddStyleAttribute(ddlPageSize, PagerStyle.DdlPageSizeStyleType, PagerStyle.DdlPageSizeStyle);

            // Each entry "value@label" gives an item showing label plus PageSizeItemText with
            // value as its value; an entry without "@" uses the value for both.
            foreach (string commonPageSize in PageSizesData)
            {
                string text = "";
                string comm = commonPageSize.Split('@')[0];
                string[] textValue = commonPageSize.Split('@');
                if (textValue.Length == 2)
                    text = commonPageSize.Split('@')[1];
                else
                    text = comm;
                ddlPageSize.Items.Add(new ListItem(
                    String.Format("{0}{1}", text, PagerStyle.PageSizeItemText), comm));
            }

            // AutoPostBack is set only in PostBack mode; in QueryString mode the onChange script
            // navigates to a rewritten URL instead.
            if (this.PagingType.Equals(PagingType.PostBack))
            {
                ddlPageSize.AutoPostBack = true;
            }

            ddlPageSize.Attributes.Add("onChange", DropDownListPostBack());
            try
            {
                // "All" is selected only when PageSize is Int32.MaxValue; other sizes are selected
                // only if an item has that value, and the catch ignores any failure so rendering
                // continues.
                if (PageSize.Equals(Int32.MaxValue))
                    ddlPageSize.SelectedValue = "All";
                else if (ddlPageSize.Items.FindByValue(PageSize.ToString()) != null)
                    ddlPageSize.SelectedValue = PageSize.ToString();
            }
            catch { }
            HtmlGenericControl lblPageSizeResultsPerPageText = new HtmlGenericControl(PagerStyle.PageSizeRecordsPerPageTagType);
            lblPageSizeResultsPerPageText.InnerText = PagerStyle.PageSizeResultsPerPageText;
            AddStyleAttribute(lblPageSizeResultsPerPageText, PagerStyle.PageSizeResultsPerPageTextStyleType, PagerStyle.PageSizeResultsPerPageTextStyle);

            container.Controls.Add(lblPageSizeShowingText);
            container.Controls.Add(Empty);
            container.Controls.Add(ddlPageSize);
            container.Controls.Add(Empty);
            container.Controls.Add(lblPageSizeResultsPerPageText);
        }

        private void RenderNavigation(HtmlGenericControl container)
        {
            // The previous link gets a URL only past the first page and the next link only before
            // the last page; otherwise they are left without a URL.
            HyperLink lnkPrevious = new HyperLink();
            AddStyleAttribute(lnkPrevious, PagerStyle.PageNavigationPreviousStyleType, PagerStyle.PageNavigationPreviousStyle);
            lnkPrevious.Text = PagerStyle.PageNavigationPrevPageText;
            if (CurrentPageIndex > 0)
                lnkPrevious.NavigateUrl = CreateHREF(PreviousPage, this, PreviousItemDictionary);


            Control rptJumpToPage;
            // NumericPages mode puts a nested repeater of page items between the two links; other
            // modes put a single non-breaking space there.
            if (PagerStyle.Mode == PagerMode.NumericPages)
            {
                rptJumpToPage = new Repeater();
                ((Repeater)rptJumpToPage).SeparatorTemplate = new NumericSeparatorTemplate();
                ((Repeater)rptJumpToPage).ItemTemplate = new NumericItemTemplate(ListItemType.Item, this);
                BuildNumericPages((Repeater)rptJumpToPage);
            }
            else
            {
                rptJumpToPage = new Literal();
                ((Literal)rptJumpToPage).Text = "&nbsp;";
            }
            HyperLink lnkNext = new HyperLink();
            AddStyleAttribute(lnkNext, PagerStyle.PageNavigationNextStyleType, PagerStyle.PageNavigationNextStyle);

            lnkNext.Text = PagerStyle.PageNavigationNextPageText;
            if (CurrentPageIndex < (this.PagesCount - 1))
                lnkNext.NavigateUrl = CreateHREF(NextPage, this, NextItemDictionary);


            container.Controls.Add(lnkPrevious);
            container.Controls.Add(Empty);
            container.Controls.Add(rptJumpToPage);
            container.Controls.Add(Empty);
            container.Controls.Add(lnkNext);
        }

        /// <summary>
        /// Assembles the summary, the page-size selector and the navigation into one container and
        /// renders it to the writer; the selector is built every time but added only when
        /// EnablePageSizeSelection is true.
        /// </summary>
        private void RenderNavigation(HtmlTextWriter writer)
        {
            System.Diagnostics.Debug.WriteLine("RenderNavigation()");
            HtmlGenericControl divNav = new HtmlGenericControl(PagerStyle.NavigationContainerTagType);
            AddStyleAttribute(divNav, PagerStyle.NavigationContainerStyleType, PagerStyle.NavigationContainerStyle);
            HtmlGenericControl divShowing = new HtmlGenericControl(PagerStyle.ShowingResultsContainerTagType);
            AddStyleAttribute(divShowing, PagerStyle.ShowingResultsContainerStyleType, PagerStyle.ShowingResultsContainerStyle);
            RenderShowing(divShowing);

            HtmlGenericControl divPageSize = new HtmlGenericControl(PagerStyle.PageSizeContainerTagType);
            AddStyleAttribute(divPageSize, PagerStyle.PageSizeContainerStyleType, PagerStyle.PageSizeContainerStyle);
            RenderPageSizeSelection(divPageSize);

            HtmlGenericControl divActionNav = new HtmlGenericControl(PagerStyle.PageNavigationContainerTagType);
            AddStyleAttribute(divActionNav, PagerStyle.PageNavigationContainerStyleType, PagerStyle.PageNavigationContainerStyle);
            RenderNavigation(divActionNav);

            divNav.Controls.Add(divShowing);
            if (EnablePageSizeSelection)
                divNav.Controls.Add(divPageSize);
            divNav.Controls.Add(divActionNav);
            // The pager style's attributes are written to the writer before the container renders.
            PagerStyle.AddAttributesToRender(writer);
            divNav.RenderControl(writer);
        }
        /// <summary>
        /// represents a standard literal that contains at least white spaces
        /// </summary>
        private Literal Empty
        {
            get
            {
                // A new literal is made on every read because one control instance can have only
                // one parent; adding the same instance again would move it.
                Literal empty = new Literal();
                empty.Text = "&nbsp;";
                return empty;
            }
        }

        /// <summary>
        /// Picks a window [leftNum, rightNum) of zero-based page indices around the current page,
        /// adds first, jump and last items outside it, and binds the list to the nested repeater.
        /// </summary>
        private void BuildNumericPages(Repeater rptJumpToPage)
        {
            System.Collections.IList items = new System.Collections.ArrayList();

            int leftNum, rightNum;
            /* Daca pageCount este mai mic ca numerele paginatiei */
            if (LastPage < this.PagerStyle.PageNavigationNumericButtons + 1)
            {
                leftNum = 0;
                rightNum = this.LastPage;
            }
            else
            {
                /*Ne aflam la mijloc din numerele paginare ale paginatii sau mai in fata */
                if (CurrentPageIndex < PagerStyle.PageNavigationNumericButtons / 2 + 1)
                {
                    leftNum = 0;
                    rightNum = PagerStyle.PageNavigationNumericButtons;
                }
                else
                {
                    if (CurrentPageIndex > this.LastPage - this.PagerStyle.PageNavigationNumericButtons)
                    {
                        leftNum = this.PagesCount - this.PagerStyle.PageNavigationNumericButtons;
                        rightNum = this.LastPage;
                    }
                    else
                    {
                        // Example: N=5, 20 pages, index 6: 6 is not below 3 nor above 15, so
                        // leftNum=4 and rightNum=8, and indices 4 to 7 appear as pages 5 to 8.
                        // With index 17 the window is 15 to 20.
                        leftNum = this.CurrentPageIndex - this.PagerStyle.PageNavigationNumericButtons / 2;
                        rightNum = this.CurrentPageIndex + this.PagerStyle.PageNavigationNumericButtons / 2;
                    }
                }
            }

            // A window not starting at 0 gets a First item to index 0 and an intermediate item
            // halfway back: with leftNum=4 it jumps to (4-1)/2 = 1.
            if (!leftNum.Equals(0))	// if we are not at the start over the pagination
            {
                items.Add(new NumericPaginationItem(
                    PagerStyle.PageNavigationFirstStyle,
                    PagerStyle.PageNavigationFirstStyleType,
                    JumpToPage(0),
                    PagerStyle.PageNavigationFirstText));

                items.Add(
                    new NumericPaginationItem(
                    PagerStyle.PageNavigationNumericStyle,
                    PagerStyle.PageNavigationNumericStyleType, JumpToPage((leftNum - 1) / 2),
                    PagerStyle.PageNavigationIntermediarItemsText));
            }

            for (int index = leftNum; index < rightNum; index++)//fill the items
            {
                // The current index gets the current-page style; JumpToPage turns the index into
                // the link target and JumpToPageText shows it one-based.
                items.Add(new NumericPaginationItem(
                    index.Equals(CurrentPageIndex) ? PagerStyle.PageNavigationCurrentPageStyle : PagerStyle.PageNavigationNumericStyle,
                    index.Equals(CurrentPageIndex) ? PagerStyle.PageNavigationCurrentPageStyleType : PagerStyle.PageNavigationNumericStyleType,
                    JumpToPage(index),
                    JumpToPageText(index)));
            }
            // With rightNum=8 and 20 pages, the intermediate item jumps to (8+20)/2 = 14 and the
            // Last item to index 19.
            if (!rightNum.Equals(this.LastPage))		// daca avem numere de la mijloc pana la capat trebuie sa adaugam si ultimul..se stie
            {
                items.Add(new NumericPaginationItem(
                    PagerStyle.PageNavigationNumericStyle,
                    PagerStyle.PageNavigationNumericStyleType,
                    JumpToPage((rightNum + this.PagesCount) / 2),
                    PagerStyle.PageNavigationIntermediarItemsText));

                items.Add(new NumericPaginationItem(
                    PagerStyle.PageNavigationLastStyle,
                    PagerStyle.PageNavigationLastStyleType,
                    JumpToPage(this.LastPage - 1),
                    PagerStyle.PageNavigationLastText));
            }
            rptJumpToPage.DataSource = items;
            rptJumpToPage.DataBind();


        }

        internal string CreateHREF(int pageIndex, Control container)
        {
            return CreateHREF(pageIndex, container, null);
        }

        /// <summary>
        /// The container is cast to PagingRepeater. PostBack mode returns postback script carrying
        /// the number as a bare argument for RaisePostBackEvent; QueryString mode writes the page
        /// parameter into the passed dictionary itself, so a NextItemDictionary or
        /// PreviousItemDictionary keeps it, and rewrites the current URL with it.
        /// </summary>
        internal string CreateHREF(int pageIndex, Control container, Dictionary<string, string> qsDictionary)
        {
            if (((PagingRepeater)container).PagingType.Equals(PagingType.PostBack))
                return container.Page.ClientScript.GetPostBackClientHyperlink(container, string.Format("{0}", pageIndex));
            else
            {
                if (qsDictionary == null || qsDictionary.Count == 0)
                {
                    if (qsDictionary == null)
                        qsDictionary = new Dictionary<string, string>();

                    qsDictionary[PageQueryStringParam] = string.Format("{0}", pageIndex);
                }
                else
                {
                    qsDictionary[PageQueryStringParam] = string.Format("{0}", pageIndex);
                }

                return UpdateQueryStringItem(HttpContext.Current.Request, qsDictionary);
            }
        }
        /// <summary>
        /// Returns the drop-down's onChange script; both forms insert the selected option's value
        /// only in the browser, through the "@@@" marker.
        /// </summary>
        internal string DropDownListPostBack()
        {
            if (this.PagingType.Equals(PagingType.PostBack))
            {
                // The script is generated with argument "newPageSize@@@". Replacing the marker and
                // its closing quote with "newPageSize,' + this.options[this.selectedIndex].value"
                // makes the browser build "newPageSize,<value>", which RaisePostBackEvent parses
                // as a page-size change.
                string str = this.Page.ClientScript.GetPostBackClientHyperlink(this, String.Format("{0}@@@", NewPageSizePostback));
                return str.Replace(String.Format("{0}@@@'", NewPageSizePostback), String.Format("{0},' + this.options[this.selectedIndex].value", NewPageSizePostback));
            }
            else
            {
                const string selectedValueMarker = "@@@";
                // This removes the "Page=<current page>" pair, so a new page size does not keep the
                // old page number. The pair must match a whole parameter of the query string.
                string url = Regex.Replace(UpdateQueryStringItem(HttpContext.Current.Request, PageSizeQueryStringParam, selectedValueMarker), string.Format("(?<=[?&]){0}={1}(?=&|$)", Regex.Escape(PageQueryStringParam), CurrentPage), "");
                // The marker is swapped after JavaScript encoding, so the inserted concatenation
                // is not escaped while the rest of the URL is.
                return string.Format("document.location.href = '{0}';", HttpUtility.JavaScriptStringEncode(url).Replace(selectedValueMarker, "' + this.options[this.selectedIndex].value + '"));
            }
        }
        /// <summary>
        /// PostBack arguments are zero-based indices, while query-string pages are one-based
        /// because OnLoad subtracts one; index 2 gives 2 or 3.
        /// </summary>
        internal int JumpToPage(int page)
        {
            if (this.PagingType.Equals(PagingType.PostBack))
                return (page);
            else
                return (page + 1);
        }
        internal string JumpToPageText(int page)
        {
            return string.Format("{0}", (page + 1));
        }

        internal int CurrentPage
        {
            get { return CurrentPageIndex + 1; }
        }

        internal int SelectedPage
        {
            get
            {
                if (this.PagingType.Equals(PagingType.PostBack))
                    return CurrentPageIndex;

                return CurrentPageIndex + 1;
            }
        }

        /// <summary>
        /// From index 2 the next target is 3 in PostBack mode and 4 in QueryString mode, i.e.
        /// Page=4, which OnLoad maps back to index 3; PreviousPage gives 1 or 2.
        /// </summary>
        private int NextPage
        {
            get
            {
                if (this.PagingType.Equals(PagingType.PostBack))
                    return CurrentPageIndex + 1;

                return CurrentPageIndex + 2;
            }
        }

        private int PreviousPage
        {
            get
            {
                if (this.PagingType.Equals(PagingType.PostBack))
                    return CurrentPageIndex - 1;

                return CurrentPageIndex;
            }
        }

        /// <summary>
        /// Starts from the request path plus the raw query string, so with no query the URL ends in
        /// "?". A present key with a blank value is removed; a present key with a new value has its
        /// "key=old" text replaced, matched without case; an absent key with a value is appended,
        /// after "&amp;" only when the query had other pairs.
        /// </summary>
        public static string UpdateQueryStringItem(HttpRequest httpRequest, string queryStringKey, string newQueryStringValue)
        {
            string url = httpRequest.Path + "?" + httpRequest.QueryString;

            if (httpRequest.QueryString[queryStringKey] != null)
            {
                string previousQueryParam = string.Format("{0}={1}", queryStringKey, httpRequest.QueryString[queryStringKey]);
                string newQueryParam = string.Format("{0}={1}", queryStringKey, newQueryStringValue);


                // Three patterns cover the pair in the middle or at the end ("&k=v"), first with
                // others after it ("?k=v&" becomes "?"), and alone ("?k=v").
                if (newQueryStringValue.Trim() == "")
                {
                    url = Regex.Replace(url, Regex.Escape("&" + previousQueryParam), "", RegexOptions.IgnoreCase);
                    url = Regex.Replace(url, Regex.Escape("?" + previousQueryParam + "&"), "?", RegexOptions.IgnoreCase);
                    url = Regex.Replace(url, Regex.Escape("?" + previousQueryParam), "", RegexOptions.IgnoreCase);
                }
                else
                {
                    // "$" is doubled because Regex.Replace treats "$" in the replacement as a
                    // group reference; the matched text is escaped, so values are compared
                    // literally.
                    url = Regex.Replace(url, Regex.Escape(previousQueryParam), newQueryParam.Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            else
            {
                if (newQueryStringValue.Trim() != "")
                {
                    if (httpRequest.QueryString.Count == 0)
                    {
                        // Example: path /list.aspx with no query, key PageSize and value 20 gives
                        // "/list.aspx?PageSize=20".
                        url += string.Format("{0}={1}", queryStringKey, newQueryStringValue);
                    }
                    else
                    {
                        url += string.Format("&{0}={1}", queryStringKey, newQueryStringValue);
                    }
                }
            }

            return url;
        }

        /// <summary>
        /// Applies the same update as the single-key overload for each pair in turn to one growing
        /// URL; whether a key exists and whether the query was empty are checked against the
        /// original request, not the URL built so far.
        /// </summary>
        public static string UpdateQueryStringItem(HttpRequest httpRequest, Dictionary<string, string> keysToUpdate)
        {
            string url = httpRequest.Path + "?" + httpRequest.QueryString;
            foreach (KeyValuePair<string, string> itemToUpdate in keysToUpdate)
            {
                if (httpRequest.QueryString[itemToUpdate.Key] != null)
                {
                    string previousQueryParam = string.Format("{0}={1}", itemToUpdate.Key, httpRequest.QueryString[itemToUpdate.Key]);
                    string newQueryParam = string.Format("{0}={1}", itemToUpdate.Key, itemToUpdate.Value);

                    if (itemToUpdate.Value.Trim() == "")
                    {
                        url = Regex.Replace(url, Regex.Escape("&" + previousQueryParam), "", RegexOptions.IgnoreCase);
                        url = Regex.Replace(url, Regex.Escape("?" + previousQueryParam + "&"), "?", RegexOptions.IgnoreCase);
                        url = Regex.Replace(url, Regex.Escape("?" + previousQueryParam), "", RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        url = Regex.Replace(url, Regex.Escape(previousQueryParam), newQueryParam.Replace("$", "$$"), RegexOptions.IgnoreCase);
                    }
                }
                else
                {
                    if (itemToUpdate.Value.Trim() != "")
                    {
                        if (httpRequest.QueryString.Count == 0)
                        {
                            url += string.Format("{0}={1}", itemToUpdate.Key, itemToUpdate.Value);
                        }
                        else
                        {
                            url += string.Format("&{0}={1}", itemToUpdate.Key, itemToUpdate.Value);
                        }
                    }
                }
            }

            // Every occurrence of the exact text "Administration" in the result, path or query, is
            // lowercased before return.
            return url.Replace("Administration", "administration");
        }

        /// <summary>
        /// True only for non-empty text that is all digits after trimming: "12" and " 7 " pass,
        /// "-1", "1.5" and "" do not.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            text = text.Trim();
            return Regex.IsMatch(text, @"^\d+$");
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "All" is accepted only when PageSizes
        /// lists an entry whose value is "All".
        /// </summary>
        private bool AcceptedPageSize(string pageSize)
        {
            foreach (string acceptedPageSize in PageSizesData)
            {
                // An entry may be "value@label"; only its value is compared.
                if (acceptedPageSize.Split('@')[0].Equals(pageSize))
                    return true;
            }

            return false;
        }
    }
}
