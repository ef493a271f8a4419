/*
 * Serializable holder for the current respin number as an integer.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features.ReSpins
{
    [Serializable]
    public class ReSpinCounter
    {
        public int CurrentReSpinNumber { get; set; }
    }
}
