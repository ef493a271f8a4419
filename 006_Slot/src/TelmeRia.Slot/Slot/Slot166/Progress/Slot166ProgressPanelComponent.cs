using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    /// <summary>
    /// Slot 166's progress panel (and 170's): a full panel runs the progress minigame; the boost it grants joins the
    /// active boosts of <see cref="Slot166BoostComponent"/>.
    /// </summary>
    internal class Slot166ProgressPanelComponent : ProgressPanelComponent<Slot166ProgressPanel, Slot166ProgressMiniGame>
    {
        private readonly Slot166BoostComponent _boostComponent;

        public Slot166ProgressPanelComponent(Slot166ProgressPanel progressPanel, Slot166ProgressMiniGame progressBonus,
            Slot166BoostComponent boostComponent) : base(progressPanel, progressBonus)
        {
            _boostComponent = boostComponent;
        }

        protected override void ProcessBonusResult(ProgressBonusResult result)
        {
            base.ProcessBonusResult(result);
            if (result.Boost != null)
            {
                _boostComponent.AddBoost(new BonusBoostItem(result.Boost.BoostType, result.Boost.BoostValue));
            }
        }
    }
}
