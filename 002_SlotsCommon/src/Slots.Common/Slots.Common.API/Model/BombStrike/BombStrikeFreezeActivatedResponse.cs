/*
 * Freeze booster activation result with a duration and a freezes count.
 */
namespace Slots.Common.API.Model.BombStrike
{
    public class BombStrikeFreezeActivatedResponse
    {
        public long Duration { get; set; }
        public int Freezes { get; set; }
    }
}
