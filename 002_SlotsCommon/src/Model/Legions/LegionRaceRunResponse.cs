/*
 * Carries one run's data: a string run id, a user info object, and board states keyed by string
 * board id.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Newtonsoft.Json;
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.Legions
{
    public class LegionRaceRunResponse
    {
        /// <summary>
        /// The dictionary is held through the interface type and stays null until assigned.
        /// </summary>
        public IDictionary<string, LegionsBoardResponse> BoardIdsToBoardStates { get; set; }
        public string RunId { get; set; }
        public LegionsUserResponse UserInfo { get; set; }
    }
}
#pragma warning restore 1591
