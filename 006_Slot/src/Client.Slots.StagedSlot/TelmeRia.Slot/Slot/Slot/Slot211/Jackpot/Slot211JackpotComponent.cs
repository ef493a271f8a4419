/*
 * Gives slot 211's jackpot component, built on Slot125JackpotComponent, shortcuts to the Stop
 * state's current and previous spin responses. It also adds a text-cloning helper fixed to the
 * base's jackpot digit buffer size.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot211
{
    /// <summary>Slot211's jackpot panel: Slot125's counting jackpots, with the answers it shows at hand for the machines built on it.</summary>
    internal class Slot211JackpotComponent : Slot125JackpotComponent
    {
        protected SpinResponse CurrentResponse => GameStateMachine.Stop.CurrentResponse;

        protected SpinResponse PreviousResponse => GameStateMachine.Stop.PreviousResponse;

        /// <summary>
        /// When the Stop state has no current response, this falls back to the spin response inside
        /// the environment's restart game response.
        /// </summary>
        protected SpinResponse LastResponse => CurrentResponse ?? MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

        public Slot211JackpotComponent(
            IList<int> jackpotProgressiveIds,
            IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
        }

        /// <summary>
        /// Forwards to the base overload with JackpotDigitsBufferSize, so every clone gets the same
        /// digit buffer size.
        /// </summary>
        protected List<BitmapTextNode> GetClonedTexts(BitmapTextNode sample, ContainerNode holder)
        {
            return GetClonedTexts(sample, holder, JackpotDigitsBufferSize);
        }
    }
}
