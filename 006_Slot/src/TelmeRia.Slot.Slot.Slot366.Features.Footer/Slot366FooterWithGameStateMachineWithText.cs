/*
 * Footer host that creates a footer of type TFooter by reflection and adds a highlight view to its
 * win area. The caller supplies a Slot364HighlightController and a condition provider.
 * InitializeAsync runs the base setup and then attaches the highlight view, while CreateFooter
 * sets the shared footer type and constructs TFooter with the condition provider as its last
 * argument.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot364;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using Slots.Common.UI;
using TelmeRia.Shared.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot366.Features.Footer
{
    /// <summary>
    /// TFooter needs a public constructor taking the seven arguments CreateFooter passes, in that
    /// order, as Slot366Footer has.
    /// </summary>
    internal class Slot366FooterWithGameStateMachineWithText<TFooter>
        : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly Slot364HighlightController _highlightController;
        private readonly IConditionProvider _conditionProvider;

        public Slot366FooterWithGameStateMachineWithText(Slot364HighlightController highlightController,
                                                         IFooterFreeSpinsTotalWinController
                                                             footerFreeSpinsTotalWinController, IEventAggregator
                                                             eventAggregator, IUiControlFactory controlFactory,
                                                         IFaceliftFeatureChecker
                                                             faceliftFeatureChecker, IGameSession gameSession,
                                                         IFeaturesChecker featuresChecker,
                                                         ISkinableUnitKeeper skinableUnitKeeper,
                                                         IGraphicsSlotParams slotParams,
                                                         IConditionProvider conditionProvider,
                                                         string winBoxText = "Good  Luck  !",
                                                         string noWinBoxText = "") : base(eventAggregator,
            footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker,
            gameSession, featuresChecker,
            skinableUnitKeeper,
            slotParams, winBoxText, noWinBoxText)
        {
            _highlightController = highlightController;
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The highlight view is attached only after the base initialization completes; if that
        /// awaited call throws, the view is never added.
        /// </summary>
        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            _footer.SlotFooter.WinHolder.AddChild(_highlightController.View);
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Writes to shared slot params before building, so the footer type changes for every
            // reader of MachineEnvironment.SlotParams, not only this footer.
            MachineEnvironment.SlotParams.FooterType = FooterType.DefaultNew;
            // Activator.CreateInstance matches a constructor by the runtime argument types, so a
            // TFooter lacking one throws at runtime; the cast then fits the SpinStopFooter
            // constraint, and the instance is built through PostConstructionFactory.Create with
            // footerScene.
            return Factory.PostConstructionFactory.Create(() => (TFooter)Activator.CreateInstance(typeof(TFooter),
                    this.IsAutoSpinsEnabled, _footerFreeSpinsTotalWinController, _eventAggregator,
                    _faceliftFeatureChecker, _winBoxText, _noWinBoxText, _conditionProvider),
                footerScene);
        }
    }
}
