/*
 * Joker info listing sets with their missing card ids, plus the joker's id, type and source.
 * JokerSet pairs a set id with a list of card ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.JokerService
{
    public class JokerServiceInfoResponse
    {
        public List<JokerSet> AvailableSets { get; set; }
        public string JokerId { get; set; }
        public string JokerType { get; set; }
        public string Source { get; set; }
    }
    public class JokerSet
    {
        public int SetId { get; set; }
        public List<int> MissingCards { get; set; }
    }
}
