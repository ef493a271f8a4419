/*
 * Short mission form of ids, status and lifespan, without rewards or milestones.
 */
using Slots.Common.API.Model.Missions.Common;

namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionShortInfoDto
    {
        public MissionShortInfoIdDto ids;
        public string status;
        public LifespanDto lifespan;
    }
}
