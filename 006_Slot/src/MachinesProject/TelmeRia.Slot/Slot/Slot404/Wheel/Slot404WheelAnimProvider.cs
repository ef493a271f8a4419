/*
 * Slot370 wheel animation provider that also schedules an automatic click when switching to the
 * jackpot wheel.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot404.Wheel
{
    public class Slot404WheelAnimProvider : Slot370WheelAnimProvider
    {
        /// <summary>
        /// Delay in milliseconds, 30000 = 30 seconds.
        /// </summary>
        private const int JackpotWheelAutostartDelay = 30000;
        
        public Slot404WheelAnimProvider(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        public override void SwitchToJackpotWheel(bool isRestore)
        {
            base.SwitchToJackpotWheel(isRestore);
            // The timer is not stored. ClickAction is subscribed to its Elapsed event, so every
            // call to SwitchToJackpotWheel schedules its own click, including restore calls.
            new GameTimer(JackpotWheelAutostartDelay).Elapsed += ClickAction;
        }
    }
}
