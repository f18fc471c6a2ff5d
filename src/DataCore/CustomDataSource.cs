using System.Collections;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// The items of the current page only; TotalItems counts all items over all pages and drives
    /// the pager.
    /// </summary>
    public class CustomDataSource : ArrayList
    {
        public int TotalItems { get; set; }
    }
}
