/*
 * One wheel sector: a weapon count and a prize flag. For guardian segments the count is shot
 * number times damage, so 3 shots at damage 2 give 6; for monster segments it is the shot number
 * alone.
 */
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;

namespace Slots.Common.GuardianGame
{
    public class WheelSegment
    {
        public int WeaponCount { get; private set; }
        public bool WithBenefit { get; private set; }

        public void Initialize(GuardianSegmentInfo segmentInfo, int damage)
        {
            WeaponCount = segmentInfo.ShotNumber * damage;
            WithBenefit = segmentInfo.Prize;
        }
        
        public void Initialize(MonsterSegmentInfo segmentInfo, int damage = 0)
        {
            WeaponCount = segmentInfo.ShotNumber;
            WithBenefit = segmentInfo.Prize;
        }
    }
}
