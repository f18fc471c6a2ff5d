/*
 * Declares display and paging choices plus the delegate type for a paging repeater's page-changed
 * event, taking a sender and event arguments.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ralmeVio.Components
{

    public enum DisplayResultsType
    {
        Pages,
        Records
    }

    public delegate void PagingRepeaterPageChangedEventHandler(Object sender, PagingRepeaterPageChangedEventArgs e);

    public enum PagingType
    {
        PostBack,
        QueryString
    }
}
