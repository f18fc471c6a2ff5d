/*
 * A text box that builds two server validators as child controls, a required-field check and a
 * regular-expression check, each paired with an AJAX Control Toolkit callout that shows its
 * message beside the box. Settings are copied into the children during CreateChildControls, so
 * properties must be set before child controls are built. Render writes the text box and then each
 * child in turn, and in a designer it first creates the children itself.
 */
using System;
using System.Web;
using System.Web.UI ;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using AjaxControlToolkit;


namespace ralmeVio.Components
{
    public class RegExprTextBoxCallout : TextBox
    {

        /// <summary>
        /// Backing fields for the lazily created children; each getter creates its control on first
        /// use and names it from this control's ID.
        /// </summary>
        private RequiredFieldValidator fieldValidator;
        private ValidatorCalloutExtender calloutExtender;
        private RegularExpressionValidator regExpValidator;
        private ValidatorCalloutExtender reqValCalloutExtender;

        /// <summary>
        /// Should property demands validation
        /// </summary>
        public bool RequireValidation
        {
            // An unset value is stored as true on first read, so validation is on by default and
            // that default then travels in view state.
            get
            {
                if (ViewState["RequireValidation"] == null)
                    ViewState["RequireValidation"] = true;
                return (bool)ViewState["RequireValidation"];
            }
            set
            {
                ViewState["RequireValidation"] = value;
            }
        }

        /// <summary>
        /// Water mark
        /// </summary>
        public string Watermark
        {
            get
            {
                // An empty watermark, or the literal "&nbsp;", adds no placeholder attribute.
                if (ViewState["Watermark"] == null)
                    ViewState["Watermark"] = string.Empty;
                return (string)ViewState["Watermark"];
            }
            set
            {
                ViewState["Watermark"] = value;
            }
        }

        /// <summary>
        /// Error message to display
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Callout width
        /// </summary>
        public string CalloutWidth { get; set; }

        /// <summary>
        /// warning icon image url
        /// </summary>
        public string CalloutWarningIconImageUrl { get; set; }

        /// <summary>
        /// close icon image url
        /// </summary>
        public string CalloutCloseImageUrl { get; set; }

        #region Expression Validation

        /// <summary>
        /// Passed unchanged to the regular-expression validator, and read only when child controls
        /// are created.
        /// </summary>
        public string ValidationExpression { get; set; }

        /// <summary>
        /// Becomes the required-field validator's InitialValue, so text equal to it counts as not
        /// filled in.
        /// </summary>
        public string InitialValue { get; set; }

        /// <summary>
        /// Null means fall back to ErrorMessage; an empty string is kept and not replaced.
        /// </summary>
        public string RegExErrorMessage { get; set; }


        /// <summary>
        /// Created on first access, when its ID is set from this.ID, e.g. ID "txtMail" gives
        /// "txtMail_regExpValidator", so ID must be set before then.
        /// </summary>
        RegularExpressionValidator RegExpValidator
        {
            get
            {
                if (regExpValidator == null)
                {
                    regExpValidator = new RegularExpressionValidator();
                    regExpValidator.ID = this.ID + "_regExpValidator";
                }
                return regExpValidator;
            }
            set
            {
                regExpValidator = value;
            }

        }

        /// <summary>
        /// Validator callout extender.
        /// </summary>
        protected ValidatorCalloutExtender ReqValCalloutExtender
        {
            get
            {
                if (reqValCalloutExtender == null)
                {
                    reqValCalloutExtender = new ValidatorCalloutExtender();
                    reqValCalloutExtender.ID = this.ID + "_reqValCalloutExtender";
                }
                return reqValCalloutExtender;
            }
            set
            {
                reqValCalloutExtender = value;
            }
        }
        #endregion Expression Validation

        #region "Get controls"

        /// <summary>
        /// Field validator.
        /// </summary>
        private RequiredFieldValidator FieldValidator
        {
            get
            {
                if (fieldValidator == null)
                {
                    fieldValidator = new RequiredFieldValidator();
                    fieldValidator.ID = this.ID + "_fieldValidator";
                }
                return fieldValidator;
            }
            set
            {
                fieldValidator = value;
            }
        }

        /// <summary>
        /// Validator callout extender.
        /// </summary>
        protected ValidatorCalloutExtender CalloutExtender
        {
            get
            {
                if (calloutExtender == null)
                {
                    calloutExtender = new ValidatorCalloutExtender();
                    calloutExtender.ID = this.ID + "_calloutExtender";
                }
                return calloutExtender;
            }
            set
            {
                calloutExtender = value;
            }
        }
        #endregion

        #region CreateChildControls

        /// <summary>
        /// Create child controls.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            //Water mark
            if (!string.IsNullOrEmpty(Watermark) && !"&nbsp;".Equals(Watermark))
                Attributes.Add("placeholder", Watermark);

            //Required field validator
            FieldValidator.ControlToValidate = this.ID;
            // Enabled is forced on each time; RequireValidation switches validation through
            // Visible instead, so false keeps the validator out of the rendered page.
            FieldValidator.Enabled = true;
            FieldValidator.ValidationGroup = ValidationGroup;
            FieldValidator.ErrorMessage = ErrorMessage;
            FieldValidator.InitialValue = InitialValue;
            // Display None keeps the message out of the page layout; the callout extender shows it
            // instead.
            FieldValidator.Display = ValidatorDisplay.None;
            FieldValidator.SetFocusOnError = true;
            FieldValidator.Visible = RequireValidation;
            Controls.Add(FieldValidator);

            //field validator call out
            CalloutExtender.TargetControlID = FieldValidator.UniqueID;
            // CalloutWidth is parsed as a Unit, e.g. "200px" or "50%"; text that Unit cannot parse
            // throws here.
            CalloutExtender.Width = Unit.Parse(CalloutWidth);
            CalloutExtender.WarningIconImageUrl = CalloutWarningIconImageUrl;
            CalloutExtender.CloseImageUrl = CalloutCloseImageUrl;
            Controls.Add(CalloutExtender);



            //regular expression
            RegExpValidator.ControlToValidate = this.ID;
            RegExpValidator.Enabled = true;
            RegExpValidator.ValidationGroup = ValidationGroup;

            // E.g. RegExErrorMessage null and ErrorMessage "Required" gives the pattern check the
            // message "Required" too.
            if (RegExErrorMessage != null)
                RegExpValidator.ErrorMessage = RegExErrorMessage;
            else
                RegExpValidator.ErrorMessage = this.ErrorMessage;

            RegExpValidator.Display = ValidatorDisplay.None;
            RegExpValidator.SetFocusOnError = true;
            RegExpValidator.ValidationExpression = this.ValidationExpression;
            RegExpValidator.Visible = RequireValidation;
            Controls.Add(RegExpValidator);

            //field validator call out
            ReqValCalloutExtender.TargetControlID = RegExpValidator.UniqueID;
            ReqValCalloutExtender.Width = Unit.Parse(CalloutWidth);
            ReqValCalloutExtender.WarningIconImageUrl = CalloutWarningIconImageUrl;
            ReqValCalloutExtender.CloseImageUrl = CalloutCloseImageUrl;
            Controls.Add(ReqValCalloutExtender);

        }

        #endregion CreateChildControls

        #region Render

        protected override void Render(HtmlTextWriter output)
        {
            // When sited in design mode, the children are created here so the designer output
            // includes them.
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            base.Render(output);
            // Children are written explicitly after the text box markup, validators first and
            // callouts last.
            FieldValidator.RenderControl(output);
            RegExpValidator.RenderControl(output);
            //callout extender render
            CalloutExtender.RenderControl(output);
            ReqValCalloutExtender.RenderControl(output);
        }

        #endregion Render
    }

}
