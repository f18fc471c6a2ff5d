/*
 * Tests PagingRepeater on the example pages. Postback paging is checked with page-link and
 * page-size arguments, and query-string paging with Page and PageSize in the address. Other tests
 * check the address the page-size drop-down builds and custom item templates that must survive
 * rebuilding from view state. The last test checks the type check on DataSource.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace ralmeVio.Components.Tests
{
    public class PagingTests
    {
        static string[] Listings(string html)
        {
            // The alternation counts ordinary and featured rows alike, in page order.
            return Site.Texts(html, "(?:row|featured)");
        }

        [Fact]
        public void PostbackPagingShowsTheSummaryAndRebindsOnAPageLinkOrANewPageSize()
        {
            string html = Site.Get("Default.aspx");
            // The source holds 23 items and shows 5 per page, so the first page covers 1 to 5.
            Assert.Contains("<span>Results</span>&nbsp;<strong>1 - 5</strong>&nbsp;<span>of</span>&nbsp;<strong>23</strong>", html);
            // Page links post a zero-based index, so the link labelled 5 sends 4.
            Assert.Contains("href=\"javascript:__doPostBack(&#39;rptListings&#39;,&#39;4&#39;)\">5</a>", html);
            Assert.Equal(5, Listings(html).Length);

            // Argument 2 is the third page, which holds items 11 to 15.
            string third = Site.Post("Default.aspx", html, "rptListings", "2");
            Assert.Equal(new[] { "80 Elm St, $160000", "87 Birch Way, $230000", "94 Oak St, $185000", "Featured: 101 Maple Ave, $255000", "108 Pine Rd, $210000" }, Listings(third));
            Assert.Contains("<strong>11 - 15</strong>", third);

            // The newPageSize,10 argument changes the size and starts again at item 1.
            string bySize = Site.Post("Default.aspx", third, "rptListings", "newPageSize,10");
            Assert.Equal(10, Listings(bySize).Length);
            Assert.Equal("10 Oak St, $150000", Listings(bySize)[0]);
            Assert.Contains("<strong>1 - 10</strong>", bySize);
        }

        [Fact]
        public void QueryStringPagingReadsPageAndAnAcceptedPageSizeFromTheAddress()
        {
            Assert.Contains("href=\"/Default.aspx?Page=2\">Next</a>", Site.Get("Default.aspx"));

            string second = Site.Get("Default.aspx", "Page=2");
            Assert.Equal(new[] { "45 Birch Way", "52 Oak St", "59 Maple Ave", "66 Pine Rd", "73 Cedar Ln" }, Site.Texts(second, "qrow"));
            Assert.Contains("href=\"/Default.aspx?Page=3\">Next</a>", second);
            Assert.Contains("href=\"/Default.aspx?Page=1\">Prev</a>", second);

            string bySize = Site.Get("Default.aspx", "Page=2&PageSize=10");
            Assert.Equal(10, Site.Texts(bySize, "qrow").Length);
            Assert.Equal("80 Elm St", Site.Texts(bySize, "qrow")[0]);

            // 7 is not an accepted size, so the default of 5 stays and page 2 starts at item 6, 45
            // Birch Way.
            string unknownSize = Site.Get("Default.aspx", "Page=2&PageSize=7");
            Assert.Equal("45 Birch Way", Site.Texts(unknownSize, "qrow")[0]);
            Assert.Equal(5, Site.Texts(unknownSize, "qrow").Length);

            // An entry "10@Ten" accepts PageSize=10.
            string labelled = Site.Get("PageSizeLabels.aspx", "Page=2&PageSize=10");
            // Range(11, 10) yields 11 to 20, which is page 2 at ten items per page.
            Assert.Equal(Enumerable.Range(11, 10).Select(n => n.ToString()), Site.Texts(labelled, "item"));
        }

        [Fact]
        public void PageSizeDropDownBuildsTheAddressWithoutTheCurrentPage()
        {
            string html = Site.Get("Default.aspx", "Page=2&PageSize=5");
            // The address leaves out Page, so choosing a size starts again at the first page. The
            // ?& left behind is part of the expected text.
            Assert.Contains("document.location.href = &#39;/Default.aspx?&amp;PageSize=&#39; + this.options[this.selectedIndex].value + &#39;&#39;;", html);
        }

        [Fact]
        public void RowsMatchingACustomItemTemplateUseItsLayoutAlsoWhenRebuiltFromViewState()
        {
            string html = Site.Get("Default.aspx");
            string[] expected = { "10 Oak St, $150000", "Featured: 17 Maple Ave, $220000", "24 Pine Rd, $175000", "31 Cedar Ln, $245000", "38 Elm St, $200000" };
            Assert.Equal(expected, Listings(html));

            // The sort link posts back without rebinding the listings.
            Assert.Equal(expected, Listings(Site.Post("Default.aspx", html, "sortPrice", "")));
        }

        [Fact]
        public void OnlyACustomDataSourceIsAccepted()
        {
            PagingRepeater repeater = new PagingRepeater();
            // Assert.Throws needs the exact type, so anything but null or a CustomDataSource must
            // raise a plain Exception.
            Assert.Throws<Exception>(() => repeater.DataSource = new ArrayList());
            repeater.DataSource = null;
            repeater.DataSource = new DataCore.CustomDataSource();
        }
    }
}
