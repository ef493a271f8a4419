/*
 * A legions cycle with an id, a name and a type, holding a sequence of run entries.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Legions
{
    public class LegionsCycleResponse
    {
        public string Id { get; set; }
        public string CycleName { get; set; }
        public string CycleType { get; set; }
        public IEnumerable<LegionsRunResponse> Runs { get; set; }
    }
}
