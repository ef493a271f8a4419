/*
 * Places a jackpot id with a double reward at one integer position.
 */
using System;

namespace Slots.Common.API.Model.Machine.Jackpot
{
    [Serializable]
    public class JackpotOnGameFieldMessage
    {
        public int Id { get; set; }
        public double Reward { get; set; }
        public int Position { get; set; }
    }
}
