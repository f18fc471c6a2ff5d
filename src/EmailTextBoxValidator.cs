/*
 * Turns the regular-expression text box callout into an e-mail field by setting its pattern to one
 * or more addresses.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralmeVio.Components
{
    /// <summary>
    /// E-mail text box: a RegExprTextBoxCallout whose pattern is fixed to e-mail addresses.
    /// </summary>
    public class EmailTextBoxValidator : RegExprTextBoxCallout
    {
        protected override void CreateChildControls()
        {
            ValidationExpression = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*([,;]\s*\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)*([ ,;])*";
            base.CreateChildControls();
        }



        protected override void Render(HtmlTextWriter output)
        {
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            base.Render(output);

        }
    }
}
