/*
 * One segment result: its shot number and whether it held a prize.
 */
namespace Slots.Common.API.Model.MonsterMiniGame
{
    public class SegmentInfo
    {
        public int ShotNumber { get; set; }
        public bool Prize { get; set; }
    }
}
