#pragma warning disable 1591
using Playtika.Serialization.Attributes;
using Slots.Common.API.Serializers;

namespace Slots.Common.API.Model.MachineCheat
{
    public class CheatStepItemDto
    {
        public string StepType { get; set; }
        public object StepValue { get; set; }
    }
}
#pragma warning restore
