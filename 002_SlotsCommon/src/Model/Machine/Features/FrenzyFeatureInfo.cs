/*
 * Uses public fields, not properties, for timer status and remaining time.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class FrenzyFeatureInfo
    {
        public string TimerStatus;
        public int RemainingTime;
    }
}
