/*
 * Holds progression data as two string-keyed maps, one of full states and one of updates; both
 * start empty rather than null.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.Progression;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto
{
    public class Slot366ProgressDto
    {
        public Dictionary<string, ProgressStateItem> State { get; set; } = new Dictionary<string, ProgressStateItem>();
        public Dictionary<string, ProgressUpdateItem> Update { get; set; } = new Dictionary<string, ProgressUpdateItem>();
    }
}
