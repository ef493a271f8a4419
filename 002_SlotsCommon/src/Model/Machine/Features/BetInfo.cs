/*
 * Serializable pair of an integer bet id and its double bet value.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class BetInfo
    {
        public int BetId { get; set; }
        public double BetValue { get; set; }
    }
}
