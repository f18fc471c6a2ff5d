/*
 * A composite search input made of a condition drop-down, a text box, an OR button, a hidden field
 * and a list box, wired to client functions from an included script file. Event attributes pass
 * the element IDs to those functions, and a startup script calls LoadLB with the hidden field and
 * list box. On the server GetValue returns the hidden field's value, and LoadValues refills the
 * list box from a '|'-separated string of condition:text pairs, creating child controls first if
 * needed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ralmeVio.Components
{
    public class SearchControl : WebControl, INamingContainer, Interfaces.IDualControls
	{
        private DropDownList ddl;
        private TextBox txt;
        private HiddenField hid;
        private ListBox lb;

        /// <summary>
        /// Must hold a whole number of pixels before children are built: Convert.ToInt32 throws on
        /// the empty default.
        /// </summary>
        public string ControlWidth
        {
            get
            {
                if (ViewState["ControlWidth"] == null)
                    ViewState["ControlWidth"] = string.Empty;
                return ViewState["ControlWidth"].ToString();
            }
            set
            {
                ViewState["ControlWidth"] = value;
            }
        }
        
        protected override void Render(HtmlTextWriter output)
        {
            if ((Site != null) && Site.DesignMode)
                CreateChildControls();

            base.Render(output);
        }

        protected override void CreateChildControls()
        {

            ddl = new DropDownList();
            // Child IDs are built from this.ID, e.g. ID "Addr" gives "ddlAddr", "txtAddr",
            // "AddrCondition", "addAddrCriteria" and "lbAddr".
            ddl.ID = "ddl" + this.ID;
            ddl.Width = 70;
            ddl.Items.Clear();
            ListItem li = new ListItem();
            li.Text = "Starts w/";
            // BeginsWith and Equal get reworded labels in addLBitem; Contains takes its default
            // branch.
            li.Value = "BeginsWith";
            ddl.Items.Add(li);
            ListItem li2 = new ListItem();
            li2.Text = "Equals";
            li2.Value = "Equal";
            ddl.Items.Add(li2);
            ListItem li3 = new ListItem();
            li3.Text = "Contains";
            li3.Value = "Contains";
            ddl.Items.Add(li3);
            ddl.EnableViewState = true;
            Controls.Add(ddl);

            txt = new TextBox();
            txt.ID = "txt" + this.ID;
            // The text box is 30 pixels narrower than the list box, e.g. ControlWidth "200" gives
            // 170 and 200.
            txt.Width = Convert.ToInt32(ControlWidth) - 30;
            txt.EnableViewState = true;
            Controls.Add(txt);

            hid = new HiddenField();
            hid.ID = this.ID + "Condition";
            hid.EnableViewState = true;
            this.Controls.Add(hid);

            Literal literalBreak = new Literal();
            literalBreak.Text = "<br>";
            this.Controls.Add(literalBreak);


            HtmlInputButton btn = new HtmlInputButton();
            btn.ID = "add" + this.ID + "Criteria";
            btn.Value = "OR";
            btn.EnableViewState = true;
            this.Controls.Add(btn);

            lb = new ListBox();
            lb.ID = "lb" + this.ID;
            lb.Rows = 4;
            lb.Width = Convert.ToInt32(ControlWidth);
            lb.EnableViewState = true;
            this.Controls.Add(lb);

            // Each handler calls a named function with four bare client IDs, colons turned to
            // underscores, in the order list box, drop-down, text box, hidden field.
            string script = "javascript:{0}({1},{2},{3},{4});";
            // Registered under one key and type, so the script file is included once per page
            // however many instances exist.
            this.Page.ClientScript.RegisterClientScriptInclude("QuickSearchAddressCriteriaHandling", "js/QuickSearchAddressCriteriaHandling.js");
            this.txt.Attributes.Add("onKeyUp", string.Format(script, "AddCriteria", lb.ClientID.Replace(":", "_"), this.ddl.ClientID.Replace(":", "_"), this.txt.ClientID.Replace(":", "_"), this.hid.ClientID.Replace(":", "_")));
            this.txt.Attributes.Add("onblur", string.Format(script, "ClearCriteria", lb.ClientID.Replace(":", "_"), this.ddl.ClientID.Replace(":", "_"), this.txt.ClientID.Replace(":", "_"), this.hid.ClientID.Replace(":", "_")));
            this.ddl.Attributes.Add("onchange", string.Format(script, "AddCriteria", lb.ClientID.Replace(":", "_"), this.ddl.ClientID.Replace(":", "_"), this.txt.ClientID.Replace(":", "_"), this.hid.ClientID.Replace(":", "_")));
            btn.Attributes.Add("onClick", string.Format(script, "AddOption", lb.ClientID.Replace(":", "_"), this.ddl.ClientID.Replace(":", "_"), this.txt.ClientID.Replace(":", "_"), this.hid.ClientID.Replace(":", "_")));
            this.lb.Attributes.Add("onClick", string.Format(script, "SelectCriteriaOption", lb.ClientID.Replace(":", "_"), this.ddl.ClientID.Replace(":", "_"), this.txt.ClientID.Replace(":", "_"), this.hid.ClientID.Replace(":", "_")));

            // The key includes the list box's client ID, so each instance registers its own LoadLB
            // call, which gets the hidden field and list box elements through $get.
            ScriptManager.RegisterStartupScript(this, typeof(Page), "LoadLB" + this.lb.ClientID, string.Format("LoadLB($get('{0}'), $get('{1}'));", this.hid.ClientID.Replace(":", "_"), this.lb.ClientID.Replace(":", "_")), true);
        }

        public string GetValue()
        {
            // Empty until child controls exist; afterwards the hidden field's value.
            return hid != null ? hid.Value : string.Empty;
        }

        public void LoadValues(string value)
        {
            // Null or empty input leaves the list box untouched; otherwise it is cleared and
            // refilled.
            if (!string.IsNullOrEmpty(value))
            {
                this.EnsureChildControls();
                lb.Items.Clear();
                // A value without '|' is added as one item, e.g. "Equal:Main" yields one entry.
                if (value.IndexOf('|') != -1)
                {
                    foreach (string s in value.Split('|'))
                    {
                        addLBitem(s);
                    }
                }
                else
                    addLBitem(value);
            }
        }


        private void addLBitem(string s)
        {
            // Pieces without ':' are dropped; text after a second colon is left out of the label
            // but kept in the value, e.g. "Equal:a:b" shows "Equals w/ :a".
            if (!string.IsNullOrEmpty(s) && s.IndexOf(':') != -1)
            {
                string[] ss = s.Split(':');
                // Any prefix other than BeginsWith or Equal shows the raw piece, e.g.
                // "Contains:x".
                switch (ss[0].Trim())
                {
                    case "BeginsWith":
                        lb.Items.Add(new ListItem("Start w/ :" + ss[1], s));
                        break;
                    case "Equal":
                        lb.Items.Add(new ListItem("Equals w/ :" + ss[1], s));
                        break;
                    default:
                        lb.Items.Add(new ListItem(s, s));
                        break;
                }
            }
        }
    }
}
