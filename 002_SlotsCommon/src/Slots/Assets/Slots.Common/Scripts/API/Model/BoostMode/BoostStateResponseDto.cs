using System.Collections.Generic;

namespace Slots.Common.API.Model.BoostMode
{
    public class BoostStateResponseDto
    {
        // Is Boost mode active - state
        public bool boostActive;

        // Boost remaining time in Ms
        public long boostRemainingTimeMs;

        // Boost Mode type id
        public int boostModeTypeId;

        // Boosters
        public Dictionary<BoostableFeature, BoostersResponseDto> boosters;
    }

    public class BoostHistoryModel : BoostStateResponseDto
    {
    }
}
