/*
 * Serializable pair of an integer jackpot id and a long value.
 */
using System;

namespace Slots.Common.API.Model.Machine.Jackpot
{
    [Serializable]
    public class JackpotItemMessage
    {
        public int Id { get; set; }
        public long Value { get; set; }
    }
}
