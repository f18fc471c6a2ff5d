/*
 * Builds the page-number links for a PagingRepeater. Item and alternating rows each get one
 * hyperlink, which is filled in at data-binding time from the bound item's PageText, StyleType,
 * Style and PageNumber.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralmeVio.Components {
	/// <summary>
	/// Template to display the items in the page numbers grid
	/// </summary>
	internal class NumericItemTemplate : ITemplate {

		private ListItemType templateType;
		private Control parent;

		public NumericItemTemplate(ListItemType templateType, Control parent) {
			this.templateType = templateType;
			this.parent = parent;
		}

		public void InstantiateIn(Control container) {
			// Header, footer and separator rows get no controls.
			if (templateType.Equals(ListItemType.Item) || templateType.Equals(ListItemType.AlternatingItem)) {
				HyperLink lnkJump = new HyperLink();
				lnkJump.ID = "lnkJumpToPage";
				lnkJump.DataBinding += new EventHandler(lnk_DataBinding);
				container.Controls.Add(lnkJump);
			}
		}

		/// <summary>
		/// The parent passed to the constructor must be a PagingRepeater, because it is cast here
		/// at bind time.
		/// </summary>
		protected void lnk_DataBinding(Object sender, EventArgs e) {
			HyperLink link = (HyperLink) sender;
			RepeaterItem container = (RepeaterItem) link.NamingContainer;
			link.Text = DataBinder.Eval(container.DataItem, "PageText") as string;

			// Adds paging css into the hyperlink
			PagingRepeater.AddStyleAttribute(link, (StyleType)DataBinder.Eval(container.DataItem, "StyleType"), DataBinder.Eval(container.DataItem, "Style") as string);

			// Only visible if not current page
			if (!(DataBinder.Eval(container.DataItem, "PageNumber").ToString().Equals(((PagingRepeater)parent).SelectedPage.ToString()))) {
				// The page number and SelectedPage are compared as strings. The current page keeps
				// its text but gets no NavigateUrl.
				link.NavigateUrl = ((PagingRepeater)parent).CreateHREF(Int32.Parse(DataBinder.Eval(container.DataItem, "PageNumber").ToString()), parent);
			}
		}
	}
}
