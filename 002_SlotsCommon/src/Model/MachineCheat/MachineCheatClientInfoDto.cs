/*
 * Holds the list of cheat steps.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.MachineCheat
{
    public class MachineCheatClientInfoDto
    {
        /// <summary>
        /// The list starts empty rather than null, so steps can be added without a null check.
        /// </summary>
        public List<CheatStepItemDto> CheatSteps { get; set; } = new List<CheatStepItemDto>();
    }
}
#pragma warning restore
