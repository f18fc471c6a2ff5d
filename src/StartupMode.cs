namespace ralmeVio.Components
{
    /// <summary>
    /// Describes the editing mode the editor starts in.
    /// </summary>
    public enum StartupMode
    {
        /// <summary>
        /// Rich text editing area.
        /// </summary>
        Wysiwyg,
        /// <summary>
        /// HTML editing area.
        /// </summary>
        Source
    }
}
