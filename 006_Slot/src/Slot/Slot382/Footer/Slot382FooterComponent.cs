/*
 * Shows an average bet in the footer during respins. CreateFooter builds the Slot287Footer and
 * keeps it in a field, and the respin start and end handlers update it through UpdateFooter. A
 * respin that starts with global progress at its maximum sets the footer's average and total bet
 * to the average bet times the line count, and announces this with two messages. When respins end,
 * the average is cleared and the total falls back to the bet manager's total feature value.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.Footer;
using TelmeRia.Slot.Slot.Slot382.Events;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot382.Footer
{
    internal class Slot382FooterComponent : Slot137FooterComponent<Slot287Footer>,
        IListener<RespinEvents.Start>, IListener<RespinEvents.End>
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IBetManagerProvider _bets;
        private readonly Slot287CommonConfig _config;
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// Set only by CreateFooter; the respin handlers dereference it, so they rely on
        /// CreateFooter having run first.
        /// </summary>
        private Slot287Footer _footerWithAverageBet;

        public Slot382FooterComponent(
            IResponseProvider<SpinResponse> response,
            IBetManagerProvider bets,
            Slot287CommonConfig config,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider
        ) : base(
            eventAggregator,
            controlFactory,
            faceliftFeatureChecker,
            gameSession,
            featuresChecker,
            skinableUnitKeeper,
            slotParams
        )
        {
            _response = response;
            _config = config;
            _conditionProvider = conditionProvider;
            _bets = bets;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Marks the shared slot params as using the average-bet footer type before the footer
            // is built.
            MachineEnvironment.SlotParams.FooterType = FooterType.AverageBet;

            return _footerWithAverageBet = PostConstructionFactory.Create<Slot287Footer, ISlotFooter>(
                () => new Slot287Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker,
                    _conditionProvider, _response),
                footerScene);
        }

        public void Handle(RespinEvents.Start message)
        {
            // Only a respin start with progress exactly at ProgressMaxSize changes the bet
            // display; any other start leaves the footer untouched.
            if (_response.Current.GetProgressValue(_config.GlobalProgressId) == _config.ProgressMaxSize)
            {
                var oldBet = (long) Math.Floor(_response.Current.GetAverageBet());
                // Example: an average bet of 12.7 with 25 lines gives oldBet 12 and newBet
                // floor(317.5) = 317, because the floor is taken after multiplying.
                var newBet = (long) Math.Floor(_response.Current.GetAverageBet() * _response.Current.LinesCount);

                UpdateFooter(newBet);
                _eventAggregator.SendMessageAsync(new Slot382AverageBetUpdateEvent(newBet));
                _eventAggregator.SendMessageAsync(new BetEvents.BetChanged(
                    oldBet,
                    newBet,
                    BetUpdateSource.PlayerDirectly));
            }
        }

        public void Handle(RespinEvents.End message)
        {
            // Zero makes UpdateFooter clear the average bet and show the bet manager's total
            // instead.
            UpdateFooter(0);
        }

        private void UpdateFooter(long averageBet)
        {
            // A positive average bet also becomes the total; zero or a negative value uses the bet
            // manager's total feature value.
            var totalBet = averageBet > 0 ? averageBet : _bets.BetManager.TotalFeatureValue;
            _footerWithAverageBet.SetAverageBet(averageBet);
            _footerWithAverageBet.SetTotalBet(totalBet);
        }
    }
}
