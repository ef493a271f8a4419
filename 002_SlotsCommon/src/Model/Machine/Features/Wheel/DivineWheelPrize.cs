/*
 * Serializable pair of an integer prize id and a double value.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features.Wheel
{
    [Serializable]
    public class DivineWheelPrize
    {
        public int PrizeId { get; set; }
        public double Value { get; set; }
    }
}
