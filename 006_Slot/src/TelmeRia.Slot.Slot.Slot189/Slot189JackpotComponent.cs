using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>
    /// The jackpot progressives of slot 189 (the config's jackpot progressive ids) won in its respins.
    /// Only what its builder gives it is written yet: showing a won jackpot is not.
    /// </summary>
    public class Slot189JackpotComponent : EnvironmentComponent
    {
        protected readonly IList<int> JackpotProgressiveIds;
        protected readonly Slot189Config Config;
        protected readonly IGameStateMachine<SpinResponse> StateMachine;

        public Slot189JackpotComponent(IList<int> jackpotProgressiveIds, Slot189Config config, IGameStateMachine<SpinResponse> stateMachine)
        {
            JackpotProgressiveIds = jackpotProgressiveIds;
            Config = config;
            StateMachine = stateMachine;
        }
    }
}
