/*
 * A drop-down list that carries its own required-field validator and an AJAX Control Toolkit
 * callout as child controls. CreateChildControls copies this control's settings into both children
 * and adds them, and Render writes the list followed by the validator and the callout. A replaced
 * control collection lets the list hold those children, and settings must be in place before
 * children are built.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;


namespace ralmeVio.Components
{
    /// <summary>
    /// 	<para>Represents a drop down list whose client scripts are validated using ASP.NET validators and displays error message using ajax callout
    /// extender. Can be used to set a drop down list required. </para>
    /// </summary>
    public class RequiredDropdownCallout : DropDownList
    {
        /// <summary>
        /// Created lazily by the getters below, which name each child after this control's ID.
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
                // The first read stores true, so an unset list is required and the value survives
                // postbacks in view state.
                if (ViewState["RequireValidation"] == null)
                    ViewState["RequireValidation"] = true;
                return (bool)ViewState["RequireValidation"];
            }
            set
            {
                ViewState["RequireValidation"] = value;
            }
        }

        public string InitialValue
        {
            get
            {
                // Defaults to the empty string; the validator fails while the selected value
                // equals it, e.g. InitialValue "0" with a placeholder item of value "0" still
                // selected.
                if (ViewState["InitialValue"] == null)
                    ViewState["InitialValue"] = "";
                return (string)ViewState["InitialValue"];
            }
            set
            {
                ViewState["InitialValue"] = value;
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
                    // The ID is set once on first access, e.g. "ddlState_fieldValidator", so
                    // this.ID must be set before then.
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
            // Enabled is always set; turning validation off goes through Visible, which keeps the
            // validator from rendering.
            FieldValidator.Enabled = true;
            FieldValidator.ValidationGroup = this.ValidationGroup;
            FieldValidator.ErrorMessage = ErrorMessage;
            // Nothing appears inline; the callout shows the message.
            FieldValidator.Display = ValidatorDisplay.None;
            FieldValidator.SetFocusOnError = true;
            FieldValidator.Visible = RequireValidation;
            FieldValidator.InitialValue = InitialValue;
            Controls.Add(FieldValidator);

            //field validator call out
            CalloutExtender.TargetControlID = FieldValidator.UniqueID;
            // Unit.Parse needs CSS-style width text such as "150px"; unparseable text throws.
            CalloutExtender.Width = Unit.Parse(CalloutWidth);
            CalloutExtender.WarningIconImageUrl = CalloutWarningIconImageUrl;
            CalloutExtender.CloseImageUrl = CalloutCloseImageUrl;
            Controls.Add(CalloutExtender);

        }



        #endregion CreateChildControls

        #region Render

        protected override void Render(HtmlTextWriter output)
        {
            // At design time the children are built here so the designer shows them.
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            // The list's own markup comes first, then the validator and the callout in that order.
            base.Render(output);

            //required field validator render
            FieldValidator.RenderControl(output);

            //callout extender render
            CalloutExtender.RenderControl(output);
        }

        #endregion Render

        /// <summary>
        /// DropDownList's default collection refuses child controls; an ordinary ControlCollection
        /// lets CreateChildControls add the validator and callout.
        /// </summary>
        protected override ControlCollection CreateControlCollection()
        {
            return new ControlCollection(this);

        }

    }
}
