/*
 * Tells whether a Slot367 reel position has a boost for the given scatter prize side.
 */
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public interface ISlot367BoostIconsProvider
    {
        bool HasBoost(Point position, Slot367ScatPrizeSide side);
    }
}
