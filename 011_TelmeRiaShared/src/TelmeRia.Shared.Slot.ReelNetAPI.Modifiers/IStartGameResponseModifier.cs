/*
 * Applies a change to a start game response and returns nothing.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    public interface IStartGameResponseModifier
    {
        void Modify(StartGameResponse response);
    }
}
