/*
 * Builds the free-spin footer for this slot. CreateFooter makes the generic TFooter by reflection,
 * passing the progress component and the win and no-win texts, and InitializeAsync adds the
 * highlight view to the footer's border indicator. The message handlers then switch free-spin
 * modes on and off and update the counter. Stop handling is skipped once the "ProgressCompleted"
 * condition holds. PopupIsClosed and End are overridden with empty bodies, so their base handling
 * does not run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Slot.Events.ReelsEvents;
using Monosyne.Scene.V3.Widgets;
using System;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot376.Footer
{
    public class Slot376FooterWithGameStateMachine<TFooter> :
        FooterWithGameStateMachine where TFooter : SpinStopFooter
    {
        /// <summary>
        /// Handed to the created footer, which resets the current total win through it.
        /// </summary>
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;
        private readonly Slot376HighlightController _highlightController;
        private readonly Slot376ProgressComponent _progressComponent;
        private readonly ICondition _isProgressCompleted;

        public Slot376FooterWithGameStateMachine(
            IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            Slot376HighlightController highlightController,
            Slot376ProgressComponent progressComponent,
            IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !",
            string noWinBoxText = ""
        )
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper,
                slotParams)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _highlightController = highlightController;
            _progressComponent = progressComponent;
            // The default win text has two spaces between the words, and the default no-win text
            // is empty, so a zero win clears the win box.
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
            // The condition is looked up once by its string key and checked on every Stop message.
            _isProgressCompleted = conditionProvider.GetCondition<ICondition>("ProgressCompleted");
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // Runs after the base initialization has set up _footer, whose border indicator
            // receives the highlight controller's view.
            _footer.SlotFooter.BorderIndicator.AddChild(_highlightController.View);
        }

        public override void Handle(UpdateCount message)
        {
            _footer.SetFreeSpinMode(true);
            _footer.SetBalance(_gameSession.CurrentCoins);
            // The counter is given one less than the current count. For example, CurrentFreeSpins
            // 3 with TotalFreeSpins 10 shows 2 and 10.
            _footer.SetFreeSpinsCounter(message.CurrentFreeSpins - 1, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
        }

        public override void Handle(Stop message)
        {
            // While the progress condition is satisfied, the whole base Stop handling is skipped.
            if (_isProgressCompleted.IsSatisfied())
                return;

            base.Handle(message);
        }

        public override void Handle(Ended message)
        {
            _footer.SetFreeSpinMode(false);
            _footer.SetAdditionalFreeSpinsMode(false);
            _footer.SetUpgradeButtonFreeSpinMode(false);

            // The three free-spin modes are cleared and SkipIdle is reset, without calling the
            // base handler.
            SkipIdle = false;
        }

        /// <summary>
        /// Left empty so that the base reaction to this message is suppressed.
        /// </summary>
        public override void Handle(PopupIsClosed message)
        {
        }

        public override void Handle(End message)
        {
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The footer type is set before the footer is built, so the footer sees it during
            // construction.
            MachineEnvironment.SlotParams.FooterType = FooterType.FreeSpinOnfSlot;
            // Activator.CreateInstance needs a public TFooter constructor that takes exactly these
            // seven arguments in this order. Slot376FooterWithTotalWinWithoutLines has one. A type
            // without it fails at runtime instead of at compile time.
            return PostConstructionFactory.Create(
                () => (TFooter) Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled, _footerFreeSpinsTotalWinController, _eventAggregator,
                    _faceliftFeatureChecker,
                    _winBoxText, _noWinBoxText, _progressComponent),
                footerScene)!;
        }
    }
}
