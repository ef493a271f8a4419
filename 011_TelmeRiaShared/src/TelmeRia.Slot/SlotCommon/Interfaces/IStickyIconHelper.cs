/*
 * Tracks sticky icon indices: add one, read them all, or reset them.
 */
namespace TelmeRia.Slot.Interfaces;

using System.Collections.Generic;

internal interface IStickyIconHelper
{
    ICollection<int> GetStickedIcons();

    void SetStickyIcon(int index);

    void ResetStickedIcons();
}
