/*
 * Pairs a step type string with an untyped value that readers must cast.
 */
#pragma warning disable 1591
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.MachineCheat
{
    public class CheatStepItemDto
    {
        public string StepType { get; set; }
        public object StepValue { get; set; }
    }
}
#pragma warning restore
