/*
 * Exposes the wheel's ControlNode scene, an Initialize call, and sector creation from a list of
 * Slot263WheelSector entries.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public interface ISlot263WheelController
    {
        ControlNode Scene { get; }
        void Initialize();
        void CreateSectors(IList<Slot263WheelSector> config);
    }
}
