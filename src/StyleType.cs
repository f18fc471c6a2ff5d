namespace ralmeVio.Components
{
    /// <summary>
    /// Describes the type of a style.
    /// </summary>
    public enum StyleType
    {
        /// <summary>
        /// style.
        /// </summary>
        Style,
        /// <summary>
        /// class.
        /// </summary>
        Class
    }

}
