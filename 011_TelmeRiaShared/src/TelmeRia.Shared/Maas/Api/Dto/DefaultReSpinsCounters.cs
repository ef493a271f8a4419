using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    // The re-spins counters the server reports, one per re-spin grid.
    public class DefaultReSpinsCounters
    {
        public List<ReSpinsCounterDto> Counters { get; set; } = new List<ReSpinsCounterDto>();
    }

    public class ReSpinsCounterDto
    {
        public int Id { get; set; }
        public int CurrentAmount { get; set; }
        public int TotalAmount { get; set; }
    }
}
