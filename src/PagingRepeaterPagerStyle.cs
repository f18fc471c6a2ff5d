/*
 * Holds the pager settings for a PagingRepeater as a TableItemStyle whose extra values all live in
 * the inherited ViewState StateBag: mode, position, visibility, link texts, style strings paired
 * with a StyleType, wrapper tag names, and the labels for the results summary and the page-size
 * selector. Each getter reads the key equal to its property name and substitutes a fixed default
 * when the entry is null, so an unset value and a null-assigned value read the same. Only the
 * first and last page texts depend on the owning repeater, and they read its FirstPage and
 * LastPage when no text is stored. Nothing here renders; values are only kept and returned.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;


namespace ralmeVio.Components
{
    /// <summary>
    /// Values follow the StateBag tracking rules: entries written while tracking is on are marked
    /// dirty and saved with view state, while entries written before tracking starts are not.
    /// </summary>
    [Serializable]
    public class PagingRepeaterPagerStyle : TableItemStyle
    {
        /// <summary>
        /// Only the PageNavigationFirstText and PageNavigationLastText getters read this reference,
        /// and nothing reassigns it after construction.
        /// </summary>
        private PagingRepeater owner;

        /// <summary>
        /// The constructor accepts a null owner. In that case, reading PageNavigationFirstText or
        /// PageNavigationLastText with no stored text throws NullReferenceException.
        /// </summary>
        public PagingRepeaterPagerStyle(PagingRepeater owner)
        {
            this.owner = owner;
        }

        #region Styles

        /// <summary>
        /// Unboxes the stored object directly to PagerMode, so a value of another type under the
        /// key "Mode" makes the getter throw InvalidCastException. The default NextPrev is returned
        /// but not written back.
        /// </summary>
        [DefaultValue(PagerMode.NextPrev)]
        public PagerMode Mode
        {
            get { return ViewState["Mode"] == null ? PagerMode.NextPrev : (PagerMode)ViewState["Mode"]; }
            set { ViewState["Mode"] = value; }
        }

        /// <summary>
        /// Assigning null restores the default, because the getter tests only for null; the next
        /// read returns "Next". An empty string is kept and returned as empty.
        /// </summary>
        [DefaultValue("Next")]
        public string PageNavigationNextPageText
        {
            get { return ViewState["PageNavigationNextPageText"] == null ? "Next" : (string)ViewState["PageNavigationNextPageText"]; }
            set { ViewState["PageNavigationNextPageText"] = value; }
        }

        /// <summary>
        /// Follows the same null-means-default rule as the next-page text, with "Prev" as the
        /// fallback.
        /// </summary>
        [DefaultValue("Prev")]
        public string PageNavigationPrevPageText
        {
            get { return ViewState["PageNavigationPrevPageText"] == null ? "Prev" : (string)ViewState["PageNavigationPrevPageText"]; }
            set { ViewState["PageNavigationPrevPageText"] = value; }
        }

        /// <summary>
        /// Like Mode, the default TopAndBottom is returned without being stored, so an unset
        /// position adds no entry to view state.
        /// </summary>
        [DefaultValue(PagerPosition.TopAndBottom)]
        public PagerPosition Position
        {
            get { return ViewState["Position"] == null ? PagerPosition.TopAndBottom : (PagerPosition)ViewState["Position"]; }
            set { ViewState["Position"] = value; }
        }

        /// <summary>
        /// Declared as a plain property, not an override of anything in the base style. It reads
        /// true until false is explicitly stored.
        /// </summary>
        [DefaultValue(true)]
        public bool Visible
        {
            get { return ViewState["Visible"] == null ? true : ((bool)ViewState["Visible"]); }
            set { ViewState["Visible"] = value; }
        }

        /// <summary>
        /// An unset value and an empty string both read as empty, so callers cannot tell them
        /// apart.
        /// </summary>
        [DefaultValue("")]
        public virtual string PageNavigationFirstStyle
        {
            get { return ViewState["PageNavigationFirstStyle"] == null ? "" : (string)ViewState["PageNavigationFirstStyle"]; }
            set { ViewState["PageNavigationFirstStyle"] = value; }
        }
        /// <summary>
        /// Unlike the string properties around it, this getter writes the default Class into view
        /// state on the first read. Once the StateBag is tracking, that write marks the entry dirty
        /// and it is saved as if it had been set.
        /// </summary>
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationFirstStyleType
        {
            get
            {
                if (ViewState["PageNavigationFirstStyleType"] == null) ViewState["PageNavigationFirstStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationFirstStyleType"];
            }
            set
            {
                ViewState["PageNavigationFirstStyleType"] = value;
            }
        }

        /// <summary>
        /// Returns its empty default without storing it, matching PageNavigationFirstStyle.
        /// </summary>
        [DefaultValue("")]
        public virtual string PageNavigationLastStyle
        {
            get { return ViewState["PageNavigationLastStyle"] == null ? "" : (string)ViewState["PageNavigationLastStyle"]; }
            set { ViewState["PageNavigationLastStyle"] = value; }
        }
        /// <summary>
        /// Stores Class on first read, as PageNavigationFirstStyleType does, so merely reading the
        /// value creates the entry.
        /// </summary>
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationLastStyleType
        {
            get
            {
                if (ViewState["PageNavigationLastStyleType"] == null) ViewState["PageNavigationLastStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationLastStyleType"];
            }
            set
            {
                ViewState["PageNavigationLastStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string PageNavigationPreviousStyle
        {
            // Uses string.Empty where the first and last styles use the "" literal; both are the
            // same empty string, so the behaviour is identical.
            get { return ViewState["PageNavigationPreviousStyle"] == null ? string.Empty : (string)ViewState["PageNavigationPreviousStyle"]; }
            set { ViewState["PageNavigationPreviousStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationPreviousStyleType
        {
            get
            {
                if (ViewState["PageNavigationPreviousStyleType"] == null) ViewState["PageNavigationPreviousStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationPreviousStyleType"];
            }
            set
            {
                ViewState["PageNavigationPreviousStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string PageNavigationNextStyle
        {
            get { return ViewState["PageNavigationNextStyle"] == null ? string.Empty : (string)ViewState["PageNavigationNextStyle"]; }
            set { ViewState["PageNavigationNextStyle"] = value; }
        }
        /// <summary>
        /// Every StyleType getter in this class stores its default when read. The number of view
        /// state entries therefore grows with which properties were read, not only with which were
        /// set.
        /// </summary>
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationNextStyleType
        {
            get
            {
                if (ViewState["PageNavigationNextStyleType"] == null) ViewState["PageNavigationNextStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationNextStyleType"];
            }
            set
            {
                ViewState["PageNavigationNextStyleType"] = value;
            }
        }

        /// <summary>
        /// Style for the numeric page links, returned exactly as stored with no validation or
        /// trimming.
        /// </summary>
        [DefaultValue("")]
        public virtual string PageNavigationNumericStyle
        {
            get { return ViewState["PageNavigationNumericStyle"] == null ? string.Empty : (string)ViewState["PageNavigationNumericStyle"]; }
            set { ViewState["PageNavigationNumericStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationNumericStyleType
        {
            get
            {
                if (ViewState["PageNavigationNumericStyleType"] == null) ViewState["PageNavigationNumericStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationNumericStyleType"];
            }
            set
            {
                ViewState["PageNavigationNumericStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string PageNavigationCurrentPageStyle
        {
            get { return ViewState["PageNavigationCurrentPageStyle"] == null ? string.Empty : (string)ViewState["PageNavigationCurrentPageStyle"]; }
            set { ViewState["PageNavigationCurrentPageStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationCurrentPageStyleType
        {
            get
            {
                if (ViewState["PageNavigationCurrentPageStyleType"] == null) ViewState["PageNavigationCurrentPageStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationCurrentPageStyleType"];
            }
            set
            {
                ViewState["PageNavigationCurrentPageStyleType"] = value;
            }
        }

        /// <summary>
        /// Unlike the style strings, this has a non-empty fallback, so assigning null brings back
        /// "..." rather than an empty text.
        /// </summary>
        [DefaultValue("...")]
        public virtual string PageNavigationIntermediarItemsText
        {
            get { return ViewState["PageNavigationIntermediarItemsText"] == null ? "..." : (string)ViewState["PageNavigationIntermediarItemsText"]; }
            set { ViewState["PageNavigationIntermediarItemsText"] = value; }
        }

        /// <summary>
        /// There is no range check: zero or negative counts are stored and returned unchanged. An
        /// unset value reads as 6, which matches the DefaultValue attribute.
        /// </summary>
        [DefaultValue(6)]
        public virtual int PageNavigationNumericButtons
        {
            get { return ViewState["PageNavigationNumericButtons"] == null ? 6 : (int)ViewState["PageNavigationNumericButtons"]; }
            set { ViewState["PageNavigationNumericButtons"] = value; }
        }

        /// <summary>
        /// Has no DefaultValue attribute because the fallback is computed. With nothing stored,
        /// owner.FirstPage is formatted through string.Format, so a value of 1 yields "1". The
        /// computed text is not written back, so it follows later changes on the owner.
        /// </summary>
        public virtual string PageNavigationFirstText
        {
            get { return ViewState["PageNavigationFirstText"] == null ? string.Format("{0}", owner.FirstPage) : (string)ViewState["PageNavigationFirstText"]; }
            set { ViewState["PageNavigationFirstText"] = value; }
        }

        /// <summary>
        /// Mirrors PageNavigationFirstText using owner.LastPage. With nothing stored and LastPage
        /// at 12, the text is "12", recomputed on every read.
        /// </summary>
        public virtual string PageNavigationLastText
        {
            get { return ViewState["PageNavigationLastText"] == null ? string.Format("{0}", owner.LastPage) : (string)ViewState["PageNavigationLastText"]; }
            set { ViewState["PageNavigationLastText"] = value; }
        }

        /// <summary>
        /// Defaults to Records, which is returned but not stored. A stored value of a different
        /// enum type fails the unboxing cast.
        /// </summary>
        [DefaultValue(DisplayResultsType.Records)]
        public virtual DisplayResultsType DisplayResultsType
        {
            get { return ViewState["DisplayResultsType"] == null ? DisplayResultsType.Records : (DisplayResultsType)ViewState["DisplayResultsType"]; }
            set { ViewState["DisplayResultsType"] = value; }
        }

        /// <summary>
        /// Begins the page-size selector settings. Like the other StyleType getters, it stores
        /// Class on the first read.
        /// </summary>
        [DefaultValue(StyleType.Class)]
        public StyleType PageSizeShowingTextStyleType
        {
            get
            {
                if (ViewState["PageSizeShowingTextStyleType"] == null) ViewState["PageSizeShowingTextStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageSizeShowingTextStyleType"];
            }
            set
            {
                ViewState["PageSizeShowingTextStyleType"] = value;
            }
        }

        [DefaultValue(StyleType.Class)]
        public StyleType DdlPageSizeStyleType
        {
            get
            {
                if (ViewState["DdlPageSizeStyleType"] == null) ViewState["DdlPageSizeStyleType"] = StyleType.Class;
                return (StyleType)ViewState["DdlPageSizeStyleType"];
            }
            set
            {
                ViewState["DdlPageSizeStyleType"] = value;
            }
        }

        [DefaultValue(StyleType.Class)]
        public StyleType PageSizeResultsPerPageTextStyleType
        {
            get
            {
                if (ViewState["PageSizeResultsPerPageTextStyleType"] == null) ViewState["PageSizeResultsPerPageTextStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageSizeResultsPerPageTextStyleType"];
            }
            set
            {
                ViewState["PageSizeResultsPerPageTextStyleType"] = value;
            }
        }


        /// <summary>
        /// Also stores its default on read, whereas the container and navigation style strings only
        /// return theirs. The entry therefore appears in view state after the first read even if
        /// nothing was set.
        /// </summary>
        [DefaultValue("")]
        public string PageSizeShowingTextStyle
        {
            get
            {
                if (ViewState["PageSizeShowingTextStyle"] == null) ViewState["PageSizeShowingTextStyle"] = string.Empty;
                return (string)ViewState["PageSizeShowingTextStyle"];
            }
            set
            {
                ViewState["PageSizeShowingTextStyle"] = value;
            }
        }

        /// <summary>
        /// If null is assigned, the next read replaces it in view state with an empty string, so
        /// this getter never returns null.
        /// </summary>
        [DefaultValue("")]
        public string DdlPageSizeStyle
        {
            get
            {
                if (ViewState["DdlPageSizeStyle"] == null) ViewState["DdlPageSizeStyle"] = string.Empty;
                return (string)ViewState["DdlPageSizeStyle"];
            }
            set
            {
                ViewState["DdlPageSizeStyle"] = value;
            }
        }

        [DefaultValue("")]
        public string PageSizeResultsPerPageTextStyle
        {
            get
            {
                if (ViewState["PageSizeResultsPerPageTextStyle"] == null) ViewState["PageSizeResultsPerPageTextStyle"] = string.Empty;
                return (string)ViewState["PageSizeResultsPerPageTextStyle"];
            }
            set
            {
                ViewState["PageSizeResultsPerPageTextStyle"] = value;
            }
        }

        /// <summary>
        /// Stores "Showing:" on the first read. Assigning null makes the next read write "Showing:"
        /// back, so this text cannot stay null.
        /// </summary>
        [DefaultValue("Showing:")]
        public string PageSizeShowingText
        {
            get
            {
                if (ViewState["PageSizeShowingText"] == null) ViewState["PageSizeShowingText"] = "Showing:";
                return (string)ViewState["PageSizeShowingText"];
            }
            set
            {
                ViewState["PageSizeShowingText"] = value;
            }
        }

        /// <summary>
        /// Follows the same store-on-read rule, with the fallback "results per page".
        /// </summary>
        [DefaultValue("results per page")]
        public string PageSizeResultsPerPageText
        {
            get
            {
                if (ViewState["PageSizeResultsPerPageText"] == null) ViewState["PageSizeResultsPerPageText"] = "results per page";
                return (string)ViewState["PageSizeResultsPerPageText"];
            }
            set
            {
                ViewState["PageSizeResultsPerPageText"] = value;
            }
        }

        /// <summary>
        /// The container style strings return their empty default without storing it, in contrast
        /// to the page-size style strings above.
        /// </summary>
        [DefaultValue("")]
        public virtual string ShowingResultsContainerStyle
        {
            get { return ViewState["ShowingResultsContainerStyle"] == null ? "" : (string)ViewState["ShowingResultsContainerStyle"]; }
            set { ViewState["ShowingResultsContainerStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsContainerStyleType
        {
            get
            {
                if (ViewState["ShowingResultsContainerStyleType"] == null) ViewState["ShowingResultsContainerStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsContainerStyleType"];
            }
            set
            {
                ViewState["ShowingResultsContainerStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string PageSizeContainerStyle
        {
            get { return ViewState["PageSizeContainerStyle"] == null ? "" : (string)ViewState["PageSizeContainerStyle"]; }
            set { ViewState["PageSizeContainerStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType PageSizeContainerStyleType
        {
            get
            {
                if (ViewState["PageSizeContainerStyleType"] == null) ViewState["PageSizeContainerStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageSizeContainerStyleType"];
            }
            set
            {
                ViewState["PageSizeContainerStyleType"] = value;
            }
        }

        /// <summary>
        /// Pairs with PageNavigationContainerStyleType below, which stores Class on read while this
        /// string does not store its default.
        /// </summary>
        [DefaultValue("")]
        public virtual string PageNavigationContainerStyle
        {
            get { return ViewState["PageNavigationContainerStyle"] == null ? "" : (string)ViewState["PageNavigationContainerStyle"]; }
            set { ViewState["PageNavigationContainerStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType PageNavigationContainerStyleType
        {
            get
            {
                if (ViewState["PageNavigationContainerStyleType"] == null) ViewState["PageNavigationContainerStyleType"] = StyleType.Class;
                return (StyleType)ViewState["PageNavigationContainerStyleType"];
            }
            set
            {
                ViewState["PageNavigationContainerStyleType"] = value;
            }
        }

        /// <summary>
        /// Defaults to empty and is returned exactly as stored; any placeholder handling is left to
        /// whatever reads it.
        /// </summary>
        [DefaultValue("")]
        public virtual string PageSizeItemText
        {
            get { return ViewState["PageSizeItemText"] == null ? "" : (string)ViewState["PageSizeItemText"]; }
            set { ViewState["PageSizeItemText"] = value; }
        }

        /// <summary>
        /// The results-summary labels fall back to "Results", "Pages" and "of", and the end text
        /// falls back to empty. Each is returned as stored.
        /// </summary>
        [DefaultValue("Results")]
        public virtual string ShowingResultsShowingResultsText
        {
            get { return ViewState["ShowingResultsShowingResultsText"] == null ? "Results" : (string)ViewState["ShowingResultsShowingResultsText"]; }
            set { ViewState["ShowingResultsShowingResultsText"] = value; }
        }

        [DefaultValue("Pages")]
        public virtual string ShowingResultsShowingPagesText
        {
            get { return ViewState["ShowingResultsShowingPagesText"] == null ? "Pages" : (string)ViewState["ShowingResultsShowingPagesText"]; }
            set { ViewState["ShowingResultsShowingPagesText"] = value; }
        }

        [DefaultValue("of")]
        public virtual string ShowingResultsOfText
        {
            get { return ViewState["ShowingResultsOfText"] == null ? "of" : (string)ViewState["ShowingResultsOfText"]; }
            set { ViewState["ShowingResultsOfText"] = value; }
        }

        /// <summary>
        /// The only summary label with an empty fallback, so nothing appears for it unless a value
        /// is set.
        /// </summary>
        [DefaultValue("")]
        public virtual string ShowingResultsEndText
        {
            get { return ViewState["ShowingResultsEndText"] == null ? "" : (string)ViewState["ShowingResultsEndText"]; }
            set { ViewState["ShowingResultsEndText"] = value; }
        }

        /// <summary>
        /// The tag-name properties hold plain strings with no check that they name a valid element.
        /// Their fallbacks are "span" for text pieces, "strong" for the range and total, and "div"
        /// for containers.
        /// </summary>
        [DefaultValue("span")]
        public virtual string ShowingResultsShowingResultsTagType
        {
            get { return ViewState["ShowingResultsShowingResultsTagType"] == null ? "span" : (string)ViewState["ShowingResultsShowingResultsTagType"]; }
            set { ViewState["ShowingResultsShowingResultsTagType"] = value; }
        }

        [DefaultValue("strong")]
        public virtual string ShowingResultsRangeTagType
        {
            get { return ViewState["ShowingResultsRangeTagType"] == null ? "strong" : (string)ViewState["ShowingResultsRangeTagType"]; }
            set { ViewState["ShowingResultsRangeTagType"] = value; }
        }

        [DefaultValue("span")]
        public virtual string ShowingResultsOfTagType
        {
            get { return ViewState["ShowingResultsOfTagType"] == null ? "span" : (string)ViewState["ShowingResultsOfTagType"]; }
            set { ViewState["ShowingResultsOfTagType"] = value; }
        }

        [DefaultValue("strong")]
        public virtual string ShowingResultsTotalTagType
        {
            get { return ViewState["ShowingResultsTotalTagType"] == null ? "strong" : (string)ViewState["ShowingResultsTotalTagType"]; }
            set { ViewState["ShowingResultsTotalTagType"] = value; }
        }

        [DefaultValue("span")]
        public virtual string ShowingResultsEndTagType
        {
            get { return ViewState["ShowingResultsEndTagType"] == null ? "span" : (string)ViewState["ShowingResultsEndTagType"]; }
            set { ViewState["ShowingResultsEndTagType"] = value; }
        }

        [DefaultValue("span")]
        public virtual string PageSizeShowingTextTagType
        {
            get { return ViewState["PageSizeShowingTextTagType"] == null ? "span" : (string)ViewState["PageSizeShowingTextTagType"]; }
            set { ViewState["PageSizeShowingTextTagType"] = value; }
        }

        [DefaultValue("span")]
        public virtual string PageSizeRecordsPerPageTagType
        {
            get { return ViewState["PageSizeRecordsPerPageTagType"] == null ? "span" : (string)ViewState["PageSizeRecordsPerPageTagType"]; }
            set { ViewState["PageSizeRecordsPerPageTagType"] = value; }
        }

        /// <summary>
        /// Any string, including an empty one, is stored and returned verbatim; only null falls
        /// back to "div".
        /// </summary>
        [DefaultValue("div")]
        public virtual string NavigationContainerTagType
        {
            get { return ViewState["NavigationContainerTagType"] == null ? "div" : (string)ViewState["NavigationContainerTagType"]; }
            set { ViewState["NavigationContainerTagType"] = value; }
        }

        /// <summary>
        /// Another style string that returns "" without storing it, while its StyleType companion
        /// below stores Class on read.
        /// </summary>
        [DefaultValue("")]
        public virtual string NavigationContainerStyle
        {
            get { return ViewState["NavigationContainerStyle"] == null ? "" : (string)ViewState["NavigationContainerStyle"]; }
            set { ViewState["NavigationContainerStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType NavigationContainerStyleType
        {
            get
            {
                if (ViewState["NavigationContainerStyleType"] == null) ViewState["NavigationContainerStyleType"] = StyleType.Class;
                return (StyleType)ViewState["NavigationContainerStyleType"];
            }
            set
            {
                ViewState["NavigationContainerStyleType"] = value;
            }
        }

        [DefaultValue("div")]
        public virtual string ShowingResultsContainerTagType
        {
            get { return ViewState["ShowingResultsContainerTagType"] == null ? "div" : (string)ViewState["ShowingResultsContainerTagType"]; }
            set { ViewState["ShowingResultsContainerTagType"] = value; }
        }

        [DefaultValue("div")]
        public virtual string PageSizeContainerTagType
        {
            get { return ViewState["PageSizeContainerTagType"] == null ? "div" : (string)ViewState["PageSizeContainerTagType"]; }
            set { ViewState["PageSizeContainerTagType"] = value; }
        }

        [DefaultValue("div")]
        public virtual string PageNavigationContainerTagType
        {
            get { return ViewState["PageNavigationContainerTagType"] == null ? "div" : (string)ViewState["PageNavigationContainerTagType"]; }
            set { ViewState["PageNavigationContainerTagType"] = value; }
        }

        /// <summary>
        /// Each piece of the results summary has its own style string plus a StyleType companion
        /// that stores Class when read.
        /// </summary>
        [DefaultValue("")]
        public virtual string ShowingResultsShowingResultsStyle
        {
            get { return ViewState["ShowingResultsShowingResultsStyle"] == null ? "" : (string)ViewState["ShowingResultsShowingResultsStyle"]; }
            set { ViewState["ShowingResultsShowingResultsStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsShowingResultsStyleType
        {
            get
            {
                if (ViewState["ShowingResultsShowingResultsStyleType"] == null) ViewState["ShowingResultsShowingResultsStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsShowingResultsStyleType"];
            }
            set
            {
                ViewState["ShowingResultsShowingResultsStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string ShowingResultsRangeStyle
        {
            get { return ViewState["ShowingResultsRangeStyle"] == null ? "" : (string)ViewState["ShowingResultsRangeStyle"]; }
            set { ViewState["ShowingResultsRangeStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsRangeStyleType
        {
            get
            {
                if (ViewState["ShowingResultsRangeStyleType"] == null) ViewState["ShowingResultsRangeStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsRangeStyleType"];
            }
            set
            {
                ViewState["ShowingResultsRangeStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string ShowingResultsOfStyle
        {
            get { return ViewState["ShowingResultsOfStyle"] == null ? "" : (string)ViewState["ShowingResultsOfStyle"]; }
            set { ViewState["ShowingResultsOfStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsOfStyleType
        {
            get
            {
                if (ViewState["ShowingResultsOfStyleType"] == null) ViewState["ShowingResultsOfStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsOfStyleType"];
            }
            set
            {
                ViewState["ShowingResultsOfStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string ShowingResultsTotalStyle
        {
            get { return ViewState["ShowingResultsTotalStyle"] == null ? "" : (string)ViewState["ShowingResultsTotalStyle"]; }
            set { ViewState["ShowingResultsTotalStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsTotalStyleType
        {
            get
            {
                if (ViewState["ShowingResultsTotalStyleType"] == null) ViewState["ShowingResultsTotalStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsTotalStyleType"];
            }
            set
            {
                ViewState["ShowingResultsTotalStyleType"] = value;
            }
        }

        [DefaultValue("")]
        public virtual string ShowingResultsEndStyle
        {
            get { return ViewState["ShowingResultsEndStyle"] == null ? "" : (string)ViewState["ShowingResultsEndStyle"]; }
            set { ViewState["ShowingResultsEndStyle"] = value; }
        }
        [DefaultValue(StyleType.Class)]
        public StyleType ShowingResultsEndStyleType
        {
            get
            {
                if (ViewState["ShowingResultsEndStyleType"] == null) ViewState["ShowingResultsEndStyleType"] = StyleType.Class;
                return (StyleType)ViewState["ShowingResultsEndStyleType"];
            }
            set
            {
                ViewState["ShowingResultsEndStyleType"] = value;
            }
        }

        #endregion

        /// <summary>
        /// Adds no steps of its own, so it clears only what TableItemStyle.Reset clears.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }
    }
}
