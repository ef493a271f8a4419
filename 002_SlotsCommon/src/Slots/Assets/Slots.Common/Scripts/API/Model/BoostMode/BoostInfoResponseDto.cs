using System.Collections.Generic;

namespace Slots.Common.API.Model.BoostMode
{
    public class BoostInfoResponseDto
    {
        public bool boostActive;

        // Link to boost icon image
        public string imageUrl;

        // total boost duration
        public long durationInMin;

        // Boost Mode type id
        public long boostModeTypeId;

        // Boosters
        public Dictionary<BoostableFeature, BoostersResponseDto> boosters;
    }
}
