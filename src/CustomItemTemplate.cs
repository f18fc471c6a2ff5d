/*
 * Picks a per-row template by comparing one field of the data item, converted to text, with a
 * fixed string. DataField and Value are kept in a StateBag, so they are saved and restored with
 * the page's view state through the IStateManager members. Those members only pass each call
 * through to the bag. The two templates are plain properties and are not part of that state.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralmeVio.Components {
	/// <summary>
	/// One entry of MultiTemplateRepeater.CustomItemTemplates: a row whose DataField, as text,
	/// equals Value is rendered with this entry's templates.
	/// </summary>
	public class CustomItemTemplate : IStateManager {

		/// <summary>
		/// Holds only DataField and Value; the templates are never written here.
		/// </summary>
		private StateBag _viewState = new StateBag();

		public string DataField {
			get { return (string) _viewState["DataField"]; }
			set { _viewState["DataField"] = value; }
		}

		public string Value {
			get { return (string) _viewState["Value"]; }
			set { _viewState["Value"] = value; }
		}

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RepeaterItem))]
		public ITemplate ItemTemplate { get; set; }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RepeaterItem))]
		public ITemplate AlternatingItemTemplate { get; set; }

		// The row's condition; a null data item matches nothing
		public bool Evaluate(Object dataItem) {
			if (dataItem == null)
				return false;
			// Convert.ToString turns a null field value into an empty string, so an empty Value
			// matches it. The compare is ordinal and case-sensitive.
			return String.Equals(Convert.ToString(DataBinder.Eval(dataItem, DataField)), Value);
		}

		internal void SetDirty() {
			// Marks every entry dirty, so the next save writes values that were set before
			// tracking began.
			_viewState.SetDirty(true);
		}

		#region Implementation of IStateManager

		bool IStateManager.IsTrackingViewState {
			get { return ((IStateManager) _viewState).IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object state) {
			((IStateManager) _viewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState() {
			return ((IStateManager) _viewState).SaveViewState();
		}

		void IStateManager.TrackViewState() {
			((IStateManager) _viewState).TrackViewState();
		}

		#endregion
	}
}
