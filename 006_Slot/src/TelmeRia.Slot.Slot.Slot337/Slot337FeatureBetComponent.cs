/*
 * Extends the shared feature-bet component so that an Ended message from the free-spins event
 * types turns the indicator back on. Construction and all other behaviour go through the base.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot256;
using Slots.Common;
using TelmeRia.Slot.Slot.Slot256.FeatureBet;
using Slots.Common.StagesBase;
using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot337
{
    internal class Slot337FeatureBetComponent: Slot256FeatureBetComponent, IListener<Ended>
    {
        public Slot337FeatureBetComponent(IConditionProvider conditionProvider, Slot256FeatureBetController featureBetController, Slot256BetManager betManager,
IGameStateMachine<SpinResponse> stm, IEventPublisher eventPublisher,
            IStageHolder stageHolder) : base(
            conditionProvider, featureBetController, betManager, stm, eventPublisher, stageHolder)
        {
        }

        public void Handle(Ended message)
        {
            EnableIndicator();
        }
    }
}
