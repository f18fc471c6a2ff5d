/*
 * A radio button list that builds one required-field validator as a child and writes it right
 * after the list. Unlike the text box and drop-down controls, it adds no callout and shows the
 * validator's message inline. Settings are copied into the validator during CreateChildControls,
 * so they must be set before children are built.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace ralmeVio.Components
{
    public class RequiredRadioButtonListCallout  :RadioButtonList
    {
        /// <summary>
        /// Created lazily; the getter names it from this.ID, e.g. "rblType_fieldValidator".
        /// </summary>
        private RequiredFieldValidator fieldValidator;
        private ValidatorCalloutExtender calloutExtender;


        /// <summary>
        /// Should property demands validation
        /// </summary>
        public bool RequireValidation
        {
            get
            {
                // Unset reads as true and is written back, so the list is required by default.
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

        public string ValidationExpression { get; set; }

        public string RegExErrorMessage { get; set; }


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
                    // The ID is set on first access, so this.ID must already be set.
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

            //Required field validator
            FieldValidator.ControlToValidate = this.ID;
            // Enabled stays on; RequireValidation false instead hides the validator through
            // Visible, so it does not render.
            FieldValidator.Enabled = true;
            FieldValidator.ValidationGroup = this.ValidationGroup;
            FieldValidator.ErrorMessage = ErrorMessage;
            // Dynamic display reserves no space until the message shows, since no callout exists
            // here to show it.
            FieldValidator.Display = ValidatorDisplay.Dynamic;
            FieldValidator.SetFocusOnError = true;
            FieldValidator.Visible = RequireValidation;
            Controls.Add(FieldValidator);

        }




        #endregion CreateChildControls

        #region Render

        protected override void Render(HtmlTextWriter output)
        {
            // In design mode the validator is built here so the designer can draw it.
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            // The list renders first and the validator directly after it.
            base.Render(output);

            //required field validator render
            FieldValidator.RenderControl(output);

        }

        #endregion Render
    }
}
