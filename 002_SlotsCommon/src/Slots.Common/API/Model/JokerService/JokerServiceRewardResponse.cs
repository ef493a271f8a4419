/*
 * Reward result with card ids, a card package id and a joker availability flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.JokerService
{
    public class JokerServiceRewardResponse
    {
        public List<int> CardIds { get; set; }
        public int CardPackageId { get; set; }
        public bool JokerAvailable { get; set; }
    }
}
