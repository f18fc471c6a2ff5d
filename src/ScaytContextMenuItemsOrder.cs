/*
 * Flag values for SCAYT context-menu items; each uses its own bit, so they can be combined with
 * bitwise OR.
 */
using System;

namespace ralmeVio.Components
{
    [Flags]
    public enum ScaytContextMenuItemsOrder
    {
        Suggest = 0x0001,
        Moresuggest = 0x0002,
        Control = 0x0004
    }
}
