using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot218.DataProvider
{
    /// <summary>
    /// Reads each spin response of slot 218 (the start game's and each spin's, as they come) into a
    /// <see cref="Slot218Response"/>: each coloured egg's progress and the pay of its full basket are the progressive
    /// states after the four jackpots' (ids 4 to 8, in the order of <see cref="ColoredEggsEnum"/>: a guess, the sources
    /// do not tell). The eggs' paytable is the slot's custom config's.
    /// </summary>
    public class Slot218ResponseProvider : SlotComponent, ISlot218ResponseProvider
    {
        private static readonly int FirstEggProgressiveId = Enum.GetValues(typeof(JackpotTypes)).Length;

        private readonly Slot218Config _config;

        public Slot218Response Current { get; private set; }

        public Slot218Response Previous { get; private set; }

        public IReadOnlyDictionary<int, int> EggsPaytable => _config.EggsPaytable;

        public Slot218ResponseProvider(Slot218Config config)
        {
            _config = config;
            Current = Previous = Read(null);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntering += OnResponse;
            GameStateMachine.Stop.ParamedEntering += OnResponse;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= OnResponse;
                GameStateMachine.Stop.ParamedEntering -= OnResponse;
            }

            base.Unsubscribe();
        }

        private void OnResponse(SpinResponse current, SpinResponse previous)
        {
            Previous = Current;
            Current = Read(current);
        }

        private static Slot218Response Read(SpinResponse response)
        {
            var states = response?.ProgressiveStates?.OfType<ProgressiveState>().ToList() ?? new List<ProgressiveState>();
            var progress = new Dictionary<ColoredEggsEnum, int>();
            var progressJackpot = new Dictionary<ColoredEggsEnum, double>();

            foreach (ColoredEggsEnum egg in Enum.GetValues(typeof(ColoredEggsEnum)))
            {
                var state = states.FirstOrDefault(s => s.id == FirstEggProgressiveId + (int)egg);
                progress[egg] = state?.currentProgress ?? 0;
                progressJackpot[egg] = state?.coinsPrizePool ?? 0d;
            }

            return new Slot218Response(progress, progressJackpot);
        }
    }
}
