/*
 * A Repeater that builds one data row from an alternative template. When items are initialized,
 * the row whose index equals SelectedIndex is instantiated from SelectedItemTemplate instead of
 * the usual template. SelectedIndex and SelectedValue are kept in view state.
 */
using System.Drawing.Design;


namespace ralmeVio.Components
{
    public class RepeaterSelectedItem : System.Web.UI.WebControls.Repeater, System.Web.UI.INamingContainer
    {

    #region SelectedItemTemplate

        /// <summary>
        /// Kept in a plain field rather than view state, so it must be assigned again on every
        /// request.
        /// </summary>
        private System.Web.UI.ITemplate selectedItemTemplate;

        [System.Web.UI.TemplateContainer(typeof(System.Web.UI.WebControls.RepeaterItem))]
        public System.Web.UI.ITemplate SelectedItemTemplate
        {
            get
            {
                return selectedItemTemplate;
            }

            set
            {
                selectedItemTemplate = value;
            }
        }
    #endregion

        /// <summary>
        /// Reads 0 when unset, so the first data row is treated as selected by default. The value
        /// is checked while items are initialized, so changes take effect only when items are
        /// rebuilt.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (this.ViewState["selectedIndex"] == null ? 0 : (int)this.ViewState["selectedIndex"]);
            }

            set
            {
                this.ViewState["selectedIndex"] = value;
            }
        }

        public object SelectedValue
        {
            get
            {
                return this.ViewState["selectedValue"];
            }

            set
            {
                this.ViewState["selectedValue"] = value;
            }
        }

        // Initializes a new item
        // To do that we replace the normal Item Template
        // with the SelectedItem Template if needed
        protected override void InitializeItem(System.Web.UI.WebControls.RepeaterItem item)
        {
            // Only a data row can be the selected one; header, footer and separator items have
            // ItemIndex -1.
            if (item.ItemIndex == SelectedIndex && (item.ItemType == System.Web.UI.WebControls.ListItemType.Item || item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))
            {
                // With no selected template, the selected row falls back to the base
                // initialization and uses the normal item or alternating template.
                if (selectedItemTemplate != null)
                    selectedItemTemplate.InstantiateIn(item);
                else
                    base.InitializeItem(item);
            }
            else
                base.InitializeItem(item);
        }

    }
}
