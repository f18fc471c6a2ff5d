namespace ralmeVio.Components
{
    /// <summary>
    /// Describes a value, indicating whether to show more suggestions on the SCAYT context menu.
    /// </summary>
    public enum ScaytMoreSuggestions
    {
        /// <summary>
        /// Suggestion On.
        /// </summary>
        On,
        /// <summary>
        /// Suggestion Off.
        /// </summary>
        Off
    }
}
