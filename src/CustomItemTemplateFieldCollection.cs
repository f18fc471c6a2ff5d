using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;

namespace ralmeVio.Components {
	/// <summary>
	/// Collection of CustomItemTemplate entries whose contents are saved and restored through view
	/// state, so the repeater's template list survives postbacks.
	/// </summary>
	public class CustomItemTemplateFieldCollection : StateManagedCollection {
		
		#region Implementation of StateManagedCollection

		// Marks the item as dirty so it is saved in view state
		protected override void SetDirtyObject(object o) {
			if (o is CustomItemTemplate) {
				((CustomItemTemplate) o).SetDirty();
			}
		}

		// Creates object of type based on the index
		protected override object CreateKnownType(int index) {
			// Index 0 is the only known type, and it matches the single entry in knownTypes;
			// adding a type means extending both in the same order.
			switch (index) {
				case 0:
					return new CustomItemTemplate();
			}

			// Any other index means the view state holds a type this collection does not know, so
			// restoring fails instead of returning null.
			throw new ArgumentOutOfRangeException("CustomItemTemplateFieldCollection_InvalidTypeIndex");
		}

		// Gets array of types for this collecton
		protected override Type[] GetKnownTypes() {
			return knownTypes;
		}

		static readonly Type[] knownTypes = new Type[] { typeof(CustomItemTemplate) };

	#endregion

		// item indexer
		[Browsable(false)]
		public CustomItemTemplate this[int index]
		{
			// The "as" cast returns null rather than throwing if a foreign object was stored
			// through the non-generic IList.
			get { return ((IList) this)[index] as CustomItemTemplate; }
		}

		// Adds items
		public void Add(CustomItemTemplate field) {
			((IList) this).Add(field);
		}

		// Determines if item is found
		public bool Contains(CustomItemTemplate field) {
			return ((IList) this).Contains(field);
		}

		// Gets index
		public int IndexOf(CustomItemTemplate field) {
			// Returns -1 when the template is absent; the repeater stores this value as the chosen
			// template position.
			return ((IList) this).IndexOf(field);
		}

		// Inserts item into the collection
		public void Insert(int index, CustomItemTemplate field) {
			((IList) this).Insert(index, field);
		}

		// Removes item from the collection
		public void Remove(CustomItemTemplate field) {
			((IList) this).Remove(field);
		}

		// Removes item at index
		public void RemoveAt(int index) {
			((IList) this).RemoveAt(index);
		}

		// Copies the collection to an array
		public void CopyTo(CustomItemTemplate[] array, int index) {
			((ICollection) this).CopyTo(array, index);
		}
	}
}
