/*
 * Edits the game field: randomizes icons, removes one icon by reel and line, clears the listed
 * chips, and substitutes an icon list at an offset.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal interface IGameFieldModifier
    {
        void SetRandomIcons();
        void RemoveIcon(int reel, int line);
        void ClearChips(IList<int> chips);
        void SubstituteList(IList<int> originalIcons, int offset);
    }
}
