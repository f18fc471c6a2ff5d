// Stand-in for AjaxControlToolkit's ValidatorCalloutExtender (the package is not served here):
// only the members the library calls. It renders a hidden callout box beside the target validator
// and a short script that shows the box when that validator fails in the browser.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ValidatorCalloutExtender : WebControl
    {
        // The UniqueID of the validator whose failures the callout shows
        public string TargetControlID { get; set; }

        public string WarningIconImageUrl { get; set; }

        public string CloseImageUrl { get; set; }

        // Mono calls window.ValidatorUpdateDisplay(validator, isValid); Microsoft's script passes
        // the validator alone and leaves the result in validator.isvalid.
        const string Script = @"<script type=""text/javascript"">
(function (w) {{
  var map = w.ValidatorCallouts;
  if (!map) {{
    map = w.ValidatorCallouts = {{}};
    w.addEventListener('load', function () {{
      var update = w.ValidatorUpdateDisplay;
      w.ValidatorUpdateDisplay = function (v, valid) {{
        if (update) update.apply(this, arguments);
        var box = document.getElementById(map[v.id]);
        if (!box) return;
        if (valid === undefined) valid = v.isvalid;
        box.getElementsByTagName('span')[0].innerHTML = v.errormessage || v.getAttribute('errormessage') || '';
        box.style.display = valid ? 'none' : 'block';
      }};
    }});
  }}
  map['{0}'] = '{1}';
}})(window);
</script>";

        protected override void Render(HtmlTextWriter writer)
        {
            BaseValidator target = (BaseValidator)Page.FindControl(TargetControlID);
            writer.Write("<div id=\"{0}\" class=\"validator-callout\" style=\"display:none;width:{1};border:1px solid #c00;background:#ffe;padding:4px\">",
                ClientID, Width.ToString());
            writer.Write("<img src=\"{0}\" alt=\"!\" /> <span>{1}</span> <img src=\"{2}\" alt=\"x\" onclick=\"this.parentNode.style.display='none'\" />",
                HttpUtility.HtmlAttributeEncode(WarningIconImageUrl), target.ErrorMessage, HttpUtility.HtmlAttributeEncode(CloseImageUrl));
            writer.Write("</div>");
            writer.Write(Script, target.ClientID, ClientID);
        }
    }
}
