/*
 * Extends the auto-spin footer animation so that it also moves to its stop state while the game
 * state machine is in the "GoodFortune" state.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot280.Footer
{
    internal class Slot280AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        public Slot280AutoSpinAnimationComponent(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IStageHolder stageHolder) : base(
            footerComponent,
            faceliftFeatureChecker,
            gameSession,
            stageHolder)
        {
        }

        protected override bool IsMoveToStop()
        {
            // The base rule is checked first, and "GoodFortune" adds one more case that stops the
            // animation.
            return base.IsMoveToStop() || _gameStateMachine.ActiveStateIs("GoodFortune");
        }
    }
}
