/*
 * Vegas Heist progress: a timer, the safes with state, type and rewards, grand prizes, code
 * progress, a finished flag and booster info. Code progress splits into a lane id, a goal of digit
 * targets and code size, and a state of code digits, digit progress and new digit count.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistProgressResponse
    {
        public TimerData Timer { get; set; }

        public IEnumerable<SafeData> Safes { get; set; }

        public IList<BenefitInfo> GrandPrizes { get; set; }
        
        public CodeInfo CodeInfo { get; set; }
        
        public  bool GameFinished { get; set; }
        
        public  BoosterInfo BoosterInfo { get; set; }
    }
    
    public  class BoosterInfo
    {
        public  long TimeLeft { get; set; }
        
        public  int Multiplier { get; set; }
    }

    public class TimerData
    {
        public long TimeLeft { get; set; }

        public bool Stopped { get; set; }
    }

    public class SafeData
    {
        public int Id { get; set; }

        public string State { get; set; }

        public string Type { get; set; }

        public IList<BenefitInfo> Rewards { get; set; }
    }

    public class CodeInfo
    {
        public string LaneId { get; set; }

        public CodeGoal RuleGoal { get; set; }

        public CodeSate RuleState { get; set; }
    }

    public class CodeGoal
    {
        public IList<long> DigitTargets { get; set; }

        public int CodeSize { get; set; }
    }

    /// <summary>
    /// Also used by VegasHeistSafeOpenedMessage.ruleState, so a change here affects both messages.
    /// </summary>
    public class CodeSate
    {
        public IEnumerable<int> Code { get; set; }

        public long DigitProgress { get; set; }

        public int NewDigits { get; set; }
    }
}
