/*
 * Removes every reel entity carrying the substitute marker each time the state machine leaves the
 * make-request state. Subscribe and Unsubscribe attach and detach that single handler.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot55 {
    [System.Obsolete("Remove this after refactoring slot 108 (look todo)")]
    public class Slot55SubstituteWildComponent : EnvironmentComponent{
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IReelEngine _reelEngine;

        public Slot55SubstituteWildComponent(IGameStateMachine<SpinResponse> stateMachine, IReelEngine reelEngine) {
            _stateMachine = stateMachine;
            _reelEngine = reelEngine;
        }

        /// <summary>
        /// Hooking Exited means the cleanup runs after the request state finishes, once per pass
        /// through that state.
        /// </summary>
        public override void Subscribe() {
            _stateMachine.GetMakeRequest().Exited += RemoveSubstitutedIcons;
        }


        /// <summary>
        /// This is protected, so a subclass can call the same cleanup directly.
        /// </summary>
        protected void RemoveSubstitutedIcons() {
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        public override void Unsubscribe() {
            _stateMachine.GetMakeRequest().Exited -= RemoveSubstitutedIcons;
        }
    }
}
