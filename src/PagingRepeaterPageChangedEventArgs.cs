/*
 * Carries a page-change notification: the object that raised it and the requested page index, both
 * set once by the constructor and exposed only through read-only properties.
 */
using System;

namespace ralmeVio.Components
{
    [Serializable]
    public class PagingRepeaterPageChangedEventArgs : EventArgs
    {
        private object commandSource;
        private int newPageIndex;

        public PagingRepeaterPageChangedEventArgs(object commandSource, int newPageIndex)
        {
            this.commandSource = commandSource;
            this.newPageIndex = newPageIndex;
        }

        public object CommandSource
        {
            get { return commandSource; }
        }

        public int NewPageIndex
        {
            get { return newPageIndex; }
        }
    }
}
