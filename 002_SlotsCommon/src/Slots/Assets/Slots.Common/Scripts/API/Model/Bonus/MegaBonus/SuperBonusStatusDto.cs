/*
 * Super bonus status: an extra-reward flag, a cooldown in milliseconds, the express bonus end
 * time, and spin-count progress toward a target at a minimum bet. SuperBonusExpressCooldownDto
 * carries only the cooldown and the end time.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class SuperBonusStatusDto
    {
        public bool ExtraReward { get; set; }
        public long CooldownTimerMs { get; set; }
        public long ExpressBonusEndTs { get; set; }
        public SuperBonusSpinCountInfo SuperBonusTarget { get; set; }
    }

    public class SuperBonusSpinCountInfo
    {
        public int SpinCount { get; set; }
        public int TargetSpinCount { get; set; }
        public long MinBet { get; set; }
    }
    
    public class SuperBonusExpressCooldownDto
    {
        public long CooldownTimerMs { get; set; }
        public long ExpressBonusEndTs { get; set; }
    }
}
