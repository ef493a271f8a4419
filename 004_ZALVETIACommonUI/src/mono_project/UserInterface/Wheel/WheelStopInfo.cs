/*
 * Carries the requested sector, raw and normalized finish angles, and whether a button caused the
 * stop.
 */
namespace ZALVETIA.Common.UI.UserInterface.Wheel
{
    public class WheelStopInfo
    {
        public int SectorId { get; set; }
        public float NormalizeFinishAngle { get; set; }
        public float FinishAngle { get; set; }
        public bool StopByButton { get; set; }
    }
}
