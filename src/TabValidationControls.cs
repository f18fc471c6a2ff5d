/*
 * Five standard validators, each subclassed only to add a ScreenId that defaults to General and is
 * kept in view state. When a validator renders with client script, AddAttributesToRender registers
 * ScreenId as a screenid expando attribute keyed by the validator's client ID. The five classes
 * repeat the same two members over different base validators.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;

namespace ralmeVio.Components
{
    /// <summary>
    /// Only to allow passing in a ScreenId.
    /// </summary>
    public class TabRangeValidator : RangeValidator
    {

        /// <summary>
        /// The base attributes go out first; the expando is added only when RenderUplevel is true,
        /// so downlevel rendering carries no screenid.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RenderUplevel)
            {
                this.Page.ClientScript.RegisterExpandoAttribute(this.ClientID, "screenid",
                                                                ScreenId);
            }

        }




        /// <summary>
        /// Unset, it is "General", the default that the attribute declares.
        /// </summary>
        [Localizable(true), DefaultValue("General")]
        public string ScreenId
        {
            // Null in view state, whether never set or set to null, reads back as General.
            get
            {
                if (this.ViewState["ScreenId"] != null)
                {
                    return (string)this.ViewState["ScreenId"];
                }
                else
                    return "General";
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }




    }

    /// <summary>
    /// Only to allow passing in a ScreenId.
    /// </summary>
    public class TabRegularExpressionValidator : RegularExpressionValidator
    {
        /// <summary>
        /// Same pattern for the regular-expression validator: screenid is registered only for
        /// uplevel rendering.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RenderUplevel)
            {
                this.Page.ClientScript.RegisterExpandoAttribute(this.ClientID, "screenid",
                                                                ScreenId);
            }

        }




        /// <summary>
        /// DefaultValue matches the getter's fallback, so the designer does not persist General as
        /// an explicit value.
        /// </summary>
        [Localizable(true), DefaultValue("General")]
        public string ScreenId
        {
            get
            {
                if (this.ViewState["ScreenId"] != null)
                {
                    return (string)this.ViewState["ScreenId"];
                }
                else
                    return "General";
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }

    }

    /// <summary>
    /// Only to allow passing in a ScreenId.
    /// </summary>
    public class TabCompareValidator : CompareValidator
    {

        /// <summary>
        /// Adds screenid to the compare validator's client expando attributes after the base
        /// attributes, uplevel only.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RenderUplevel)
            {
                this.Page.ClientScript.RegisterExpandoAttribute(this.ClientID, "screenid",
                                                                ScreenId);
            }

        }


        /// <summary>
        /// Localizable marks the value for resource localization; unset it is General.
        /// </summary>
        [Localizable(true), DefaultValue("General")]
        public string ScreenId
        {
            get
            {
                if (this.ViewState["ScreenId"] != null)
                {
                    return (string)this.ViewState["ScreenId"];
                }
                else
                    return "General";
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }
    }

    /// <summary>
    /// Only to allow passing in a ScreenId.
    /// </summary>

    public class TabCustomValidator : CustomValidator
    {
        /// <summary>
        /// For the custom validator, screenid is registered after the base has added its own
        /// expando attributes, and only for uplevel rendering.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RenderUplevel)
            {
                this.Page.ClientScript.RegisterExpandoAttribute(this.ClientID, "screenid",
                                                                ScreenId);
            }

        }


        /// <summary>
        /// Stored in view state, so a value set in markup or code survives postbacks.
        /// </summary>
        [Localizable(true), DefaultValue("General")]
        public string ScreenId
        {
            get
            {
                if (this.ViewState["ScreenId"] != null)
                {
                    return (string)this.ViewState["ScreenId"];
                }
                else
                    return "General";
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }
    }

    /// <summary>
    /// Only to allow passing in a ScreenId.
    /// </summary>
    public class TabRequiredFieldValidator : RequiredFieldValidator
    {
        /// <summary>
        /// Required-field variant: screenid is added only when the validator renders for client
        /// script.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RenderUplevel)
            {
                this.Page.ClientScript.RegisterExpandoAttribute(this.ClientID, "screenid",
                                                                ScreenId);
            }
        }

        /// <summary>
        /// Reads General whenever view state holds no value.
        /// </summary>
        [Localizable(true), DefaultValue("General")]
        public string ScreenId
        {
            get
            {
                if (this.ViewState["ScreenId"] != null)
                {
                    return (string)this.ViewState["ScreenId"];
                }
                else
                    return "General";
            }
            set
            {
                this.ViewState["ScreenId"] = value;
            }
        }
    }
}
