/*
 * Editor enumerations: resize directions, enter modes counted from 1, and bit-flag context
 * commands where, e.g., Ignore | Add is 10.
 */
using System;

namespace ralmeVio.Components
{
    
    
    public enum ResizeDir
    {
        Both,
        Vertical,
        Horizontal
    }

    public enum EnterMode
    {
        P = 1,
        BR,
        DIV
    }

    [Flags]
    public enum ScaytContextCommands
    {
        Off = 0,
        All = 1,
        Ignore = 2,
        Ignoreall = 4,
        Add = 8
    }
}
