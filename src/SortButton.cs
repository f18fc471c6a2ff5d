/*
 * A link button that, once a sort direction is set, shows its text followed by an ascending or
 * descending image.
 */
using System;
using System.Web.UI.WebControls;

namespace ralmeVio.Components
{
    public class SortButton :LinkButton
    {

        #region Properties
        public Boolean? SortedAscending 
        {
            get 
            { 
                return (Boolean?)ViewState["SortedAscending"]; 
            }
            set 
            {
                ViewState["SortedAscending"] = value;
            }
        
        }

        /// <summary>
        /// The first read caches Text into view state, so later reads return that first value even
        /// if Text changes.
        /// </summary>
        private String ItemText
        {
            get
            {
                if (ViewState["ItemText"] == null)
                    ViewState["ItemText"] = this.Text;
                return (string)ViewState["ItemText"];
            }
        }

        public string SortAscendingImage
        {
            get { return ViewState["SortAscendingImage"] as string; }
            set { ViewState["SortAscendingImage"] = value; }
        }

        public string SortDescendingImage
        {
            get { return ViewState["SortDescendingImage"] as string; }
            set { ViewState["SortDescendingImage"] = value; }
        }
        #endregion 

        protected override void OnPreRender(EventArgs e)
        {
            // Child controls take the place of Text in the link, so the text is re-added as a
            // literal before the image; with no direction the plain Text shows.
            if (SortedAscending.HasValue)
            {
                Literal litText = new Literal();
                litText.Text = this.ItemText;

                Image image = new Image();
                // True picks the ascending image, false the descending one; an unset image
                // property gives a null URL.
                image.ImageUrl = SortedAscending.Value ? SortAscendingImage : SortDescendingImage;
                
                this.Controls.Add(litText);
                this.Controls.Add(image);
                
            }
            base.OnPreRender(e);
        }
    }
}
