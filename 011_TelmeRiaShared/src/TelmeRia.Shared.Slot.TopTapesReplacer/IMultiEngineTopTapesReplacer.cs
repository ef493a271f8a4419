/*
 * Replaces the top tapes using a list of available icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.TopTapesReplacer
{
    public interface IMultiEngineTopTapesReplacer
    {
        void ReplaceTopTapes(List<int> availableIcons);
    }
}
