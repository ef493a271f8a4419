/*
 * Turns a list of server segment infos into WheelSegment objects in server order; SegmentCount
 * reports how many have been added.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;

namespace Slots.Common.GuardianGame
{
    public class WheelInfo
    {
        public IList<WheelSegment> SegmentsInfo { get; } = new List<WheelSegment>();

        public int SegmentCount => SegmentsInfo.Count;

        public void Initialize(IEnumerable<GuardianSegmentInfo> segmentInfos, int damage)
        {
            // Appends without clearing, so repeated calls extend the list.
            foreach (var segment in segmentInfos)
            {
                var newSegment = new WheelSegment();
                newSegment.Initialize(segment, damage);
                SegmentsInfo.Add(newSegment);
            }
        }
        
        /// <summary>
        /// Weapon counts from this overload equal the raw shot numbers; the damage value has no
        /// effect on them.
        /// </summary>
        public void Initialize(IEnumerable<MonsterSegmentInfo> segmentInfos, int damage = 0)
        {
            foreach (var segment in segmentInfos)
            {
                var newSegment = new WheelSegment();
                newSegment.Initialize(segment, 0);
                SegmentsInfo.Add(newSegment);
            }
        }
    }
}
