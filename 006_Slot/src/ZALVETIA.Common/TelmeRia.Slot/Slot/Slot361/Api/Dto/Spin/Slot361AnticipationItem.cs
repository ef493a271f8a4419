/*
 * Groups anticipation entries under a type string and an integer priority; the list stays null
 * unless set.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361AnticipationItem
    {
        public string Type { get; set; }
        public List<Slot361AnticipationDto> Value { get; set; }
        public int Priority { get; set; }
    }
}
