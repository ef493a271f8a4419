/*
 * Listens for the game state machine entering its MakeRequest state and then has the substitute
 * logic remove the icons it substituted. Those substitutes are the ones the scatter icon
 * controllers set with SubstituteIcon, so each spin request starts from the reels without them.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>The icons that stood in for slot 311's scatters are taken away when the next spin is asked for.</summary>
    public class Slot311RemoveSubstitutedScatterIconsComponent : SlotComponent
    {
        private readonly ISubstituteLogic _substituteLogic;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311RemoveSubstitutedScatterIconsComponent(ISubstituteLogic substituteLogic, IGameStateMachine<SpinResponse> stateMachine)
        {
            _substituteLogic = substituteLogic;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Entering is used, so the icons are removed as the request state begins, before the
            // new request goes out.
            _stateMachine.GetMakeRequest().Entering += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            // Detaches before the base, the reverse of Subscribe's order.
            _stateMachine.GetMakeRequest().Entering -= OnMakeRequest;
            base.Unsubscribe();
        }

        private void OnMakeRequest()
        {
            _substituteLogic.RemoveSubstitutedIcons();
        }
    }
}
