/*
 * Club level state: current and max level, goal and progress counts, a treat base, two milestone
 * lists and relegation settings.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Pet
{
    public class ClubLevelState
    {
        public int Level { get; set; }

        public int MaxLevel { get; set; }

        public int Goal { get; set; }

        public int Progress { get; set; }

        public int BaseForTreat { get; set; }
        
        public IList<ClubLevelMilestone> Milestones { get; set; }
        
        /// <summary>
        /// A second list of the same ClubLevelMilestone type; nothing here ties its contents to
        /// Milestones.
        /// </summary>
        public IList<ClubLevelMilestone> PassMilestones { get; set; }
        
        public int RelegationLine { get; set; }
        
        public bool RelegationEnabled { get; set; }
    }
}
