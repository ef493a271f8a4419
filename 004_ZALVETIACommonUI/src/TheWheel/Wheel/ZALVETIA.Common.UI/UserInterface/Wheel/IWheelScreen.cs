/*
 * Wheel screen contract exposing spin and collect events, the sector count, the wheel transform
 * and per-sector angles by index.
 */
using Monosyne;
using Monosyne.Models;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Wheel
{
    public interface IWheelScreen
    {
        event Action Spin;

        event Action Collect;

        int SectorsCount { get; }

        TransformModel WheelTransform { get; }

        float GetSectorAngle(int sectorIndex);
    }

    /// <summary>
    /// Left is 1 and Right is -1, so the two values are sign opposites.
    /// </summary>
    public enum WheelDirection
    {
        Left = 1,
        Right = -1
    }
}
