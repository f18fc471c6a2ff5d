/*
 * A text box with a built-in required-field validator and an AJAX Control Toolkit callout that
 * shows the validator's message. CreateChildControls adds an optional placeholder attribute and
 * copies this control's settings into the two children, which Render then writes after the text
 * box. Because settings are copied only then, they must be set before child controls are built.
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
    /// <summary>
    /// 	<para>Represents a text box whose client scripts are validated and displays error message using ajax callout
    /// extender. Can be used to set a text box required.</para>
    /// </summary>
    public class RequiredTextBoxCallout : TextBox
    {
 
        /// <summary>
        /// Each is created on first use by its getter and named from this control's ID.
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
                // An unset value is saved as true on first read, making the box required unless
                // turned off.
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
                // Null becomes the empty string, which adds no placeholder.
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
        /// Passed to the validator as its InitialValue, so input equal to it, such as leftover hint
        /// text, counts as empty.
        /// </summary>
        public string InitialValue { get; set; }
 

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
                    // The ID is set at first access, e.g. "txtName_fieldValidator", so set this.ID
                    // before then.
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
                Attributes.Add("placeholder" ,Watermark);

            //Required field validator
            FieldValidator.ControlToValidate = this.ID;
            // Enabled is forced on; RequireValidation false instead hides the validator via
            // Visible so it is not rendered.
            FieldValidator.Enabled = true;
            FieldValidator.ValidationGroup = ValidationGroup;
            FieldValidator.ErrorMessage = ErrorMessage; 
            // Display None keeps the message out of the layout, leaving it to the callout.
            FieldValidator.Display = ValidatorDisplay.None;
            FieldValidator.SetFocusOnError = true;
            FieldValidator.InitialValue = InitialValue;
            FieldValidator.Visible = RequireValidation;
            Controls.Add(FieldValidator);

            //field validator call out
            CalloutExtender.TargetControlID = FieldValidator.UniqueID;
            // Throws if CalloutWidth is not valid Unit text; "200px" gives a 200-pixel callout.
            CalloutExtender.Width = Unit.Parse(CalloutWidth);
            CalloutExtender.WarningIconImageUrl = CalloutWarningIconImageUrl;
            CalloutExtender.CloseImageUrl = CalloutCloseImageUrl;
            Controls.Add(CalloutExtender);

  
        }



        #endregion CreateChildControls

        #region Render

        protected override void Render(HtmlTextWriter output)
        {
            // Children are built here when sited in a designer so design view includes them.
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            // Text box first, then validator, then callout.
            base.Render(output);

            //required field validator render
            FieldValidator.RenderControl(output);

            //callout extender render
            CalloutExtender.RenderControl(output);
        }

        #endregion Render
    }

}
