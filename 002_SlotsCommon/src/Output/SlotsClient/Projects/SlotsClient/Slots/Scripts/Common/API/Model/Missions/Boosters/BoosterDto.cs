/*
 * Booster state with id, status, type, configuration, and nullable start and end stamps where null
 * stays distinct from 0.
 */
namespace Slots.Common.API.Model.Missions.Boosters
{
    public class BoosterDto
    {
        public string id;
        public string boosterStatus;
        public long? startTs;
        public long? endTs;
        public string type;
        public BoosterConfigurationDto boosterConfigurationInfo;
    }
}
