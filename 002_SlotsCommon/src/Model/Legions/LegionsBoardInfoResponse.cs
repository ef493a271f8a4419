/*
 * Describes one board by its total score, name and badge, with its member list and a record of the
 * previous run.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.Legions
{
    public class LegionsBoardInfoResponse
    {
        public long TotalScore { get; set; }
        public string Name { get; set; }
        public string Badge { get; set; }
        /// <summary>
        /// Members is an IEnumerable, so code that counts or indexes it must enumerate it first.
        /// </summary>
        public IEnumerable<LegionsBoardUserInfoResponse> Members{ get; set; }
        public LegionsPreviousRunInfoResponse PreviousRunInfo { get; set; }
    }
}
#pragma warning restore 1591
