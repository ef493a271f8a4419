using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.AnimationComponents
{
    /// <summary>
    /// 310's spin press: as the common one, but the bet is not lowered for a balance that cannot pay it while the
    /// free spins run (the map's free spins are played at the bet they were won at). Written from
    /// Slot310BuilderModule's registration; what 310 changed is a guess.
    /// </summary>
    public class Slot310AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        public Slot310AutoSpinAnimationComponent(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        protected override bool IsAllowedToChangeBet => _slotState == null || !_slotState.IsFreespins;
    }
}
