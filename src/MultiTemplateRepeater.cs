/*
 * A repeater that picks a template for each data row. For every item or alternating item, it takes
 * the first entry in CustomItemTemplates whose Evaluate accepts the row's data item and that
 * yields a template. It writes that entry's collection index to view state under the row's item
 * index. On a postback with no DataSource bound, it reads the stored index back so the same
 * template is used again. Rows with no usable template use the base repeater's templates.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using ralmeVio.DataCore;

namespace ralmeVio.Components {

	public class MultiTemplateRepeater : PagingRepeater {

		private CustomItemTemplateFieldCollection _fieldCollection;

		#region Properties

		// Gets the custom item template collection associated with this control
		[
		DefaultValue((string) null),
		Editor("System.Web.UI.Design.WebControls.DataControlFieldTypeEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)),
		MergableProperty(false),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public virtual CustomItemTemplateFieldCollection CustomItemTemplates {
			// The collection is created lazily. If the control already tracks view state, the new
			// collection starts tracking too, so changes made to it afterwards are saved.
			get {
				if (_fieldCollection == null) {
					_fieldCollection = new CustomItemTemplateFieldCollection();

					if (IsTrackingViewState) {
						((IStateManager) _fieldCollection).TrackViewState();
					}
				}
				return _fieldCollection;
			}
		}
		#endregion

		// Helper function to select the corret item template, inorder to keep the actual code simpler
		private ITemplate ProcessCustomItemTemplate(CustomItemTemplate cit, RepeaterItem item, Object dataItem, bool evaluate) {
			ITemplate iTemplate = null;
			if (
				(evaluate && cit.Evaluate(dataItem)) || 
				!evaluate
				) {
				// This records the chosen entry so a postback can rebuild the row without data.
				// For example, if row 3 matches entry 1, the key "_!ItemIndex3" holds 1. The key
				// is written even if this entry then yields no template.
				ViewState.Add(string.Format("_!ItemIndex{0}", item.ItemIndex), CustomItemTemplates.IndexOf(cit));
				if (item.ItemType == ListItemType.Item) {
					if (cit.ItemTemplate != null)
						iTemplate = cit.ItemTemplate;
				} else {
					// Alternating rows prefer AlternatingItemTemplate and fall back to
					// ItemTemplate.
					if (cit.AlternatingItemTemplate != null)
						iTemplate = cit.AlternatingItemTemplate;
					else if (cit.ItemTemplate != null)
						iTemplate = cit.ItemTemplate;
				}
			}
			return iTemplate;
		}

		#region Method Overrides

		protected override RepeaterItem CreateItem(int itemIndex, ListItemType itemType) {
			return base.CreateItem(itemIndex, itemType);
		}

		// Creates item
		protected override void InitializeItem(RepeaterItem item) {
			if (item.ItemType == ListItemType.AlternatingItem || item.ItemType == ListItemType.Item) {
				ITemplate itemTemplate = null;
				bool hasTemplate = false;
				Object dataItem = null;

				try {
					// The data item is read only from a CustomDataSource. Any failure is logged
					// and leaves dataItem null.
					if (DataSource != null && DataSource is CustomDataSource) {
						dataItem = ((CustomDataSource) DataSource)[item.ItemIndex];
					}
				} catch (System.Exception ex) {
					ObjectDumper.Error(ex);
				}

				// The stored index is trusted only when no DataSource is bound. The Count check
				// skips indexes beyond the current collection.
				if (ViewState[string.Format("_!ItemIndex{0}", item.ItemIndex)] != null && DataSource == null) {

					int itemIndex = (int) (ViewState[string.Format("_!ItemIndex{0}", item.ItemIndex)]);

					try {
						if (CustomItemTemplates.Count > itemIndex) {
							CustomItemTemplate cit = CustomItemTemplates[itemIndex];
							itemTemplate = ProcessCustomItemTemplate(cit, item, dataItem, false);
						}
					} catch (System.Exception ex) {
						ObjectDumper.Error(ex);
					}

					hasTemplate = (itemTemplate != null);

				} else {
					// Entries are tried in collection order. The first that passes Evaluate and
					// yields a template wins.
					foreach (CustomItemTemplate cit in CustomItemTemplates) {
						itemTemplate = ProcessCustomItemTemplate(cit, item, dataItem, true);
						hasTemplate = (itemTemplate != null);
						if (hasTemplate)
							break;
					}
				}

				if (hasTemplate) {
					itemTemplate.InstantiateIn(item);
				} else {
					
					// The stored key is cleared so a later postback also falls back to the base
					// templates.
					ViewState.Remove(string.Format("_!ItemIndex{0}", item.ItemIndex));

					base.InitializeItem(item);
				}
			} else {
				base.InitializeItem(item);
			}
		}
		#endregion

	}
}
