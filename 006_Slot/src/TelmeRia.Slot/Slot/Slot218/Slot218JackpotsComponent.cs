using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Slot.Components.InnerJackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The jackpot panel of slot 218: its four jackpots (mini to mega, <see cref="JackpotTypes"/>) are the first
    /// progressive states (the coloured eggs' progress follows them). The text ids are a guess, as 248's.
    /// </summary>
    internal class Slot218JackpotsComponent : InnerJackpotComponent
    {
        private static readonly List<string> JackpotNames = new List<string> { "jp_txt_3", "jp_txt_2", "jp_txt_1", "jp_txt_0" };

        public Slot218JackpotsComponent() : base(Enum.GetValues(typeof(JackpotTypes)).Length, JackpotNames) { }

        protected override List<ProgressiveState> GetProgressiveStates(SpinResponse current)
        {
            return current?.ProgressiveStates?.Cast<ProgressiveState>().Where(x => x.id < _jackpotsCount).ToList();
        }
    }
}
