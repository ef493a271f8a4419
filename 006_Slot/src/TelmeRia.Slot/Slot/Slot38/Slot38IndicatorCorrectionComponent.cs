/*
 * Each time the state machine enters its make-request state, meaning a spin starts, this component
 * makes the footer border indicator visible again if it has been hidden. The handler is attached
 * in Initialize and removed in Unsubscribe.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot38
{
    internal class Slot38IndicatorCorrectionComponent : EnvironmentComponent
    {
        private BaseReelsGame _reelsGame;
        private FooterComponent _footer;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private bool _isIndicatorVisible = true;

        public Slot38IndicatorCorrectionComponent(FooterComponent footer, IGameStateMachine<SpinResponse> stateMachine)
        {
            _footer = footer;
            _stateMachine = stateMachine;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);

            _reelsGame = context.ReelsGame;
        }

        public override void Initialize()
        {
            base.Initialize();
            // This subscription must be matched by the removal in Unsubscribe, or the handler
            // keeps firing after teardown.
            _stateMachine.GetMakeRequest().Entering += OnSpin;
        }


        private void OnSpin()
        {
            // The indicator is only written when it is hidden, so a visible indicator is left
            // alone.
            if (!_footer.Footer.SlotFooter.BorderIndicator.Visible)
            {
                _isIndicatorVisible = _footer.Footer.SlotFooter.BorderIndicator.Visible = true;
            }
        }
        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entering -= OnSpin;
            base.Unsubscribe();
        }
    }
}
