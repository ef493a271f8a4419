/*
 * Wraps the list of anticipation items that is returned with a spin.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361NudgeAnticipationDto
    {
        public List<Slot361AnticipationItem> Anticipation { get; set; }
    }
}
