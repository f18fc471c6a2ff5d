/*
 * Requests example pages through Site and checks the HTML they return with regular expressions.
 * The tests cover repeater row selection, a sort link that toggles direction, and inputs extended
 * with validators and callouts. The validator tests send Site.Chrome as the user agent, because
 * Validator reads the client-side script lines the page writes for that browser. Callout and
 * Validator each cut out one control's part of the page, so an assertion only sees that control's
 * text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ralmeVio.Components.Tests
{
    public class ControlTests
    {
        [Fact]
        public void TheSelectedRowUsesTheSelectedItemTemplate()
        {
            string html = Site.Get("Default.aspx");
            // On the first request the first row, 10 Oak St, is the selected one.
            Assert.Equal(new[] { "Selected: 10 Oak St $150000" }, Site.Texts(html, "selected"));

            // The event target is the UniqueID of the select link in one repeater row, so the
            // postback selects that row.
            string picked = Site.Post("Default.aspx", html, "rptSelect$ctl04$lnkSelect", "");
            Assert.Equal(new[] { "Selected: 115 Cedar Ln $165000" }, Site.Texts(picked, "selected"));
            // After the selection the other five of the six rows keep the pick class.
            Assert.Equal(5, Regex.Matches(picked, "class=\"pick\"").Count);
        }

        [Fact]
        public void SelectedIndexMinusOneSelectsNoRowAndKeepsHeaderAndFooter()
        {
            string html = Site.Get("SelectNone.aspx");
            Assert.Equal(new[] { "header" }, Site.Texts(html, "header"));
            Assert.Equal(new[] { "first", "second" }, Site.Texts(html, "item"));
            Assert.Equal(new[] { "footer" }, Site.Texts(html, "footer"));
            // With SelectedIndex -1 no row gets the selected class, while the header, the items
            // and the footer still render.
            Assert.Empty(Site.Texts(html, "selected"));
        }

        [Fact]
        public void TheSortLinkShowsCaptionAndDirectionAndAClickReversesTheOrder()
        {
            string html = Site.Get("Default.aspx");
            // The quotes in the href come out HTML-encoded as &#39;. The direction image sits
            // inside the link, after the caption.
            Assert.Contains("href=\"javascript:__doPostBack(&#39;sortPrice&#39;,&#39;&#39;)\">Price<img src=\"asc.svg\" /></a>", html);

            // Posting with sortPrice as the target flips the direction from asc to desc.
            string sorted = Site.Post("Default.aspx", html, "sortPrice", "");
            Assert.Contains(">Price<img src=\"desc.svg\" /></a>", sorted);
            // Takes the trailing dollar amount of every pick or selected row, so the selected row
            // is counted too.
            int[] prices = Regex.Matches(sorted, @"class=""(?:pick|selected)"">.*?\$(\d+)</li>").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.Equal(6, prices.Length);
            Assert.Equal(prices.OrderByDescending(p => p), prices);
            Assert.Equal(260000, prices[0]);
        }

        static string Callout(string html, string id)
        {
            // The lazy match ends at the first closing div after the callout's opening tag.
            return Regex.Match(html, "<div id=\"" + id + "\".*?</div>").Value;
        }

        // The validator's client object, as uplevel rendering writes it
        static string Validator(string html, string id)
        {
            // Multiline makes ^ and $ work per line, so every line that starts with the id and a
            // dot is one property of the client object.
            return string.Join("\n", Regex.Matches(html, "^" + id + @"\..*$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Value));
        }

        [Fact]
        public void RequiredTextBoxRendersPlaceholderValidatorAndCallout()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            Assert.Contains("<input type=\"text\" name=\"txtName\" id=\"txtName\" placeholder=\"Your name\" />", html);
            Assert.Contains("txtName_fieldValidator.controltovalidate = \"txtName\";", Validator(html, "txtName_fieldValidator"));
            Assert.Contains("txtName_fieldValidator.errormessage = \"Name is required\";", Validator(html, "txtName_fieldValidator"));
            string callout = Callout(html, "txtName_calloutExtender");
            Assert.Contains("width:200px", callout);
            Assert.Contains("<img src=\"warning.svg\"", callout);
            Assert.Contains("<span>Name is required</span>", callout);
            Assert.Contains("<img src=\"close.svg\"", callout);
            // The map entry ties the validator id to the callout extender that shows its message.
            Assert.Contains("map['txtName_fieldValidator'] = 'txtName_calloutExtender';", html);
        }

        [Fact]
        public void PatternTextBoxRendersARequiredAndAPatternValidatorEachWithItsCallout()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            Assert.Contains("placeholder=\"5 digits\"", html);
            Assert.Contains("txtZip_fieldValidator.controltovalidate = \"txtZip\";", Validator(html, "txtZip_fieldValidator"));
            string pattern = Validator(html, "txtZip_regExpValidator");
            // The pattern is written as a script string, so its backslash is doubled: \d{5}
            // appears as \\d{5}.
            Assert.Contains("txtZip_regExpValidator.validationexpression = \"\\\\d{5}\";", pattern);
            Assert.Contains("txtZip_regExpValidator.controltovalidate = \"txtZip\";", pattern);
            Assert.Contains("<span>Zip code is required</span>", Callout(html, "txtZip_calloutExtender"));
            Assert.Contains("<span>Five digits</span>", Callout(html, "txtZip_reqValCalloutExtender"));
            // The pattern validator gets the callout named reqValCalloutExtender, while the
            // required validator keeps calloutExtender.
            Assert.Contains("map['txtZip_regExpValidator'] = 'txtZip_reqValCalloutExtender';", html);
        }

        [Fact]
        public void EmailPatternAcceptsAListOfAddressesAndRejectsAnIncompleteOne()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            // Regex.Unescape reverses the string escaping, which gives back a pattern that can be
            // run.
            string expression = Regex.Unescape(Regex.Match(html, "txtEmail_regExpValidator.validationexpression = \"(.*)\";").Groups[1].Value);
            Assert.Contains("<span>Not a valid e-mail list</span>", Callout(html, "txtEmail_reqValCalloutExtender"));
            // A value passes when the pattern matches all of it, as the validator checks it.
            Match list = Regex.Match("a@b.com; c@d.org", expression);
            // Regex.Match also accepts a partial match, so the match must start at 0 and cover all
            // 16 characters.
            Assert.True(list.Success && list.Index == 0 && list.Length == "a@b.com; c@d.org".Length);
            Match incomplete = Regex.Match("a@", expression);
            // The input has only two characters, so only a match of length 2 would accept it in
            // full.
            Assert.False(incomplete.Success && incomplete.Length == 2);
        }

        [Fact]
        public void RequiredDropDownTreatsThePlaceholderItemAsEmpty()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            string validator = Validator(html, "ddlType_fieldValidator");
            // The initial value 0 equals the value of the -- choose -- option, so leaving that
            // option selected counts as empty.
            Assert.Contains("ddlType_fieldValidator.initialvalue = \"0\";", validator);
            Assert.Contains("ddlType_fieldValidator.controltovalidate = \"ddlType\";", validator);
            Assert.Contains("<option value=\"0\">-- choose --</option>", html);
            Assert.Contains("<span>Choose a type</span>", Callout(html, "ddlType_calloutExtender"));
        }

        [Fact]
        public void RequiredRadioListShowsItsMessageInline()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            // Dynamic display renders the span hidden with display:none until the validator fails.
            Assert.Contains("<span id=\"rblContact_rblContact_fieldValidator\" style=\"display:none;color:Red;\">Choose how to reach you</span>", html);
            Assert.Contains("rblContact_rblContact_fieldValidator.controltovalidate = \"rblContact\";", Validator(html, "rblContact_rblContact_fieldValidator"));
            Assert.Contains("rblContact_rblContact_fieldValidator.display = \"Dynamic\";", Validator(html, "rblContact_rblContact_fieldValidator"));
        }

        [Fact]
        public void TabValidatorsEmitTheirScreenId()
        {
            string html = Site.Get("Default.aspx", "", Site.Chrome);
            // The screenid groups the validators by tab: the name and e-mail checks under Contact,
            // the age and phone checks under Profile.
            Assert.Contains("valNameTaken.screenid = \"Contact\";", html);
            Assert.Contains("valEmailConfirm.screenid = \"Contact\";", html);
            Assert.Contains("valAgeRequired.screenid = \"Profile\";", html);
            Assert.Contains("valAgeRange.screenid = \"Profile\";", html);
            Assert.Contains("valPhone.screenid = \"Profile\";", html);
        }
    }
}
