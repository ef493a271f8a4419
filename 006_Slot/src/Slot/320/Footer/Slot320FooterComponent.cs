/*
 * Connects the slot's footer to spin events and adds re-spin awareness on top of the state-machine
 * footer base. The constructor looks up the "IsReSpinsMode" response condition and the
 * "HasNextReSpinsSession" condition by name, once. Both Handle overrides then test those
 * conditions against the current and previous spin responses from the shared response provider.
 * CreateFooter builds the Slot320Footer that the handlers drive through _footer.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot320.Footer
{
    internal class Slot320FooterComponent : FooterWithGameStateMachine<Slot320Footer>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseCondition<SpinResponse> _reSpinsCondition;
        private readonly ICondition _hasNextRsSession;

        public Slot320FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider) : base(
            eventAggregator,
            controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;

            _reSpinsCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode");
            _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The footer type is written into the shared machine parameters before the footer is
            // created, so anything that reads it later sees the total-win-without-lines layout.
            MachineEnvironment.SlotParams.FooterType = SlotCommon.FooterType.WithTotalWinWithoutLines;
            return PostConstructionFactory.Create(() =>
                new Slot320Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
        }

        public override void Handle(SlotEvents.Win message)
        {
            // Wins reported in re-spin mode are dropped here, so the footer's win field does not
            // change until re-spins are left.
            if (!_reSpinsCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
                SetWin(message.Count, (long)message.FreeSpinsAmount);
        }

        public override void Handle(UpdateCount message)
        {
            var isInReSpins = _reSpinsCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
            var hasNextRsSessions = _hasNextRsSession.IsSatisfied();
            // Free-spin mode is switched off only when both conditions hold. For example, in
            // re-spins with another session queued, isJustFreeSpins is true and SetFreeSpinMode
            // receives false; every other combination passes true.
            var isJustFreeSpins = isInReSpins && hasNextRsSessions;

            _footer.SetFreeSpinMode(!isJustFreeSpins);
            _footer.SetBalance(_gameSession.CurrentCoins);
            _footer.SetFreeSpinsCounter(message.CurrentFreeSpins, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
        }
    }
}
