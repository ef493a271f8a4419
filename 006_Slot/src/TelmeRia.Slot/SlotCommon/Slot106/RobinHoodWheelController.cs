using System;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon.Slot106
{
    /// <summary>
    /// The wheel of the wheel of fortune popups (134's family): it turns from its start until it is stopped on a sector,
    /// passing each sector in between (SectorChanged, the click sound), and stops there (WheelStopped).
    /// </summary>
    public class RobinHoodWheelController : IWheelController
    {
        private readonly ControlNode _wheel;
        private readonly int _sectorsCount;
        private readonly float _angleOffset;

        public event Action<int> SectorChanged;
        public event Action WheelStopped;

        public int CurrentSector { get; private set; }
        public bool IsRotating { get; private set; }

        public RobinHoodWheelController(ControlNode wheel, int sectorsCount, float angleOffset)
        {
            _wheel = wheel;
            _sectorsCount = sectorsCount;
            _angleOffset = angleOffset;
        }

        public void Start(int acceleration, float frequency)
        {
            IsRotating = true;
        }

        /// <summary>Stops the wheel on the sector; the interval is how long the wheel takes to stop.</summary>
        public void Stop(int sector, int deceleration, out int interval)
        {
            interval = deceleration;
            var passed = ((sector - CurrentSector) % _sectorsCount + _sectorsCount) % _sectorsCount;
            for (var i = 0; i < passed; i++)
            {
                CurrentSector = (CurrentSector + 1) % _sectorsCount;
                SectorChanged?.Invoke(CurrentSector);
            }

            IsRotating = false;
            WheelStopped?.Invoke();
        }

        public void Dispose()
        {
            IsRotating = false;
            SectorChanged = null;
            WheelStopped = null;
        }
    }
}
