using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// The main goal of this interface is to animate landing icons on each reel.
    /// </summary>
    public interface ILandingAnimator
    {
        /// <summary>
        /// Calculates the conditions for additional reel delay.
        /// </summary>
        /// <param name="current">Current spin response data.</param>
        /// <param name="previous">Previous spin response data.</param>
        void ProcessResponse(SpinResponse current, SpinResponse previous);
        
        /// <summary>
        /// Summary each calculations
        /// </summary>
        /// <param name="engineIndex">Current engine index</param>
        /// <param name="reelIndex">Current reel index</param>
        int GetDelayForReel(int engineIndex, int reelIndex);

        /// <summary>
        /// Getter for slot-stop duration
        /// </summary>
        int GetSlotStopDelay();
    }
}
