/*
 * Popup buttons as bit flags starting at 1 << 1, so bit 0 is unused and Ok | Cancel combines to 4
 * + 8 = 12.
 */
using System;

namespace Popups.Entities
{
    [Flags]
    public enum PopupButton
    {
        Close = 1 << 1,
        Ok = 1 << 2,
        Cancel = 1 << 3,
    }
}
