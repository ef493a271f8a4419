/*
 * Groups three parts of one win: the fallen row that triggered it, the jackpot item, and a
 * multiplier item.
 */
using System;
using Slots.Common.API.Model.Machine.Jackpot;

namespace Slots.Common.API.Model.Machine.JackpotWin
{
    [Serializable]
    public class JackpotWinItemMessage
    {
        public FallenIconRowMessage TriggerMessage { get; set; }
        public JackpotItemMessage WinMessage { get; set; }
        public MultiplierItem MultiplierWinMessage { get; set; }
    }
}
