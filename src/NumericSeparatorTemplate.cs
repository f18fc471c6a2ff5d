using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralmeVio.Components {
	/// <summary>
	/// Template definition for separating display in between items in the
	/// numeric page list
	/// </summary>
	internal class NumericSeparatorTemplate : ITemplate {

		/// <summary>
		/// Inserts a "|" between page links; it is added as literal text.
		/// </summary>
		public void InstantiateIn(Control container) {
			Literal lit = new Literal();
			lit.Text = "|";
			container.Controls.Add(lit);
		}
	}
}
