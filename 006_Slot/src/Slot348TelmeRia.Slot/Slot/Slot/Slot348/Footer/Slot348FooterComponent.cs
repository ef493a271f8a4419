/*
 * Connects game events to the Slot348 footer's win display. The component builds a Slot348Footer
 * and hands it the condition provider, so the footer can read its own re-spin condition. It
 * listens for the general win event and three Slot348 events, and each handler ends in SetWin. The
 * general win event is filtered by two conditions read once in the constructor. Progress prize
 * reveals and re-spin wins pass their amount straight through, and a re-spin reset shows zero.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using Slots.Common.Constants;
using Slots.Common.FeatureChecker;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    internal class Slot348FooterComponent : FooterWithGameStateMachine<Slot348Footer>,
        IListener<Slot348ProgressPrizeRevealEvent>, IListener<Slot348ReSpinWinEvent>,
        IListener<Slot348ReSpinResetWinEvent>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _progressComplete;
        private readonly ICondition _isRegularSpin;

        public Slot348FooterComponent(IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider) :
            base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker,
                skinableUnitKeeper, slotParams)
        {
            _conditionProvider = conditionProvider;

            _progressComplete = conditionProvider.GetCondition<ICondition>("IsProgressionComplete");
            _isRegularSpin = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The footer is built through PostConstructionFactory against the footer scene, with
            // the auto-spin flag taken from the component at that moment.
            return PostConstructionFactory.Create<Slot348Footer, ISlotFooter>(() =>
                new Slot348Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider),
                footerScene);
        }

        public override void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.Win message)
        {
            // Example: a regular spin before the progression is complete shows its win. Once
            // progression is complete, or outside regular spins, the message is ignored.
            if (!_progressComplete.IsSatisfied() && _isRegularSpin.IsSatisfied())
            {
                SetWin(message.Count, (long)message.FreeSpinsAmount);
            }
        }

        public void Handle(Slot348ProgressPrizeRevealEvent message)
        {
            SetWin(message.WinAmount, (long)message.FreeSpinsAmount);
        }

        public void Handle(Slot348ReSpinWinEvent message)
        {
            SetWin((long)message.WinAmount);
        }

        public void Handle(Slot348ReSpinResetWinEvent message)
        {
            SetWin(0);
        }
    }
}
