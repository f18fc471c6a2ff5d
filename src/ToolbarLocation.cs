namespace ralmeVio.Components
{
    /// <summary>
    /// Describes the Toolbar location on either of two locations.
    /// </summary>
    public enum ToolbarLocation
    {
        /// <summary>
        /// Top of the editor.
        /// </summary>
        Top,
        /// <summary>
        /// Bottom of the editor.
        /// </summary>
        Bottom
    }
}
