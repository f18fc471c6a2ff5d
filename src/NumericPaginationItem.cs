/*
 * Holds the data for one page link, which NumericItemTemplate reads by property name. All
 * constructors chain into the four-argument one. Missing values default to an empty style,
 * StyleType.Class, and the page number as text. For example, new NumericPaginationItem(5) gives
 * style "", Class, and text "5".
 */
using System;

namespace ralmeVio.Components {
	/// <summary>
	/// Class that holds information about a page number
	/// </summary>
	public class NumericPaginationItem {

		public int pageNumber = 0;
		public string pageText = String.Empty;
		public string style = String.Empty;
		public StyleType styleType = StyleType.Class;

		public NumericPaginationItem(int pageNumber)
			: this("", pageNumber) { }
		public NumericPaginationItem(string style, int pageNumber)
			: this(style, pageNumber, pageNumber.ToString()) { }

		public NumericPaginationItem(string style, StyleType styleType, int pageNumber)
			: this(style, styleType, pageNumber, pageNumber.ToString()) { }

		public NumericPaginationItem(string style, int pageNumber, string pageText)
			: this(style, StyleType.Class, pageNumber, pageText) { }

		public NumericPaginationItem(string style, StyleType styleType, int pageNumber, string pageText) {
			this.styleType = styleType;
			this.style = style;
			this.pageNumber = pageNumber;
			this.pageText = pageText;
		}

		public int PageNumber {
			get { return this.pageNumber; }
		}

		public string PageText {
			get { return this.pageText; }
		}

		public string Style {
			get { return this.style; }
		}
        public StyleType StyleType {
			get { return this.styleType; }
		}
	}
}
