using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot252.Jackpot;
using TelmeRia.Slot.Slot.Slot252.RespinAnimation;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot264
{
    /// <summary>
    /// The jackpot of slot 264. Guess: 252's (264 is built as slot 252: its total win animation and its response
    /// providers are 252's), on the same checkpoint and counting line.
    /// </summary>
    internal class Slot264JackpotComponent : Slot252JackpotComponent
    {
        public Slot264JackpotComponent(IList<int> jackpotProgressiveIds,
            IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot252RespinAnimationController respinAnimationController,
            IResponseProvider<SpinResponse> responseProvider)
            : base(jackpotProgressiveIds, slotConfig, stateMachine, respinAnimationController, responseProvider)
        {
        }
    }
}
