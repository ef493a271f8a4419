/*
 * Plays the reveal animation for one sticky scatter icon during blue free spins and returns a task
 * that completes when the animation ends. The icon is matched to the scatter data by grid
 * position. The data's flags then pick one of three sequences: a counter multiplier reveal that
 * also updates the footer's free spin counter, a half-price reveal followed by a doubling when the
 * icon sits in the booster zone, or a plain price reveal. The chosen sequence is built as an
 * action and handed to the frame pulse, which runs it under the caller's cancellation token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Model;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;
using TelmeRia.Slot.Actions;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors
{
    public class Slot376BlueFreeSpinIconProcessor : ISlot376FreeSpinIconProcessor
    {
        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlot376BoosterZoneController _boosterController;
        private readonly IFramePulse _framePulse;
        private readonly Slot376HighlightController _highlightController;
        private readonly ISpinStopFooter _footer;
        private readonly Slot376CounterMultiplierController _counterMultiplierController;

        public string Color { get; }

        public Slot376BlueFreeSpinIconProcessor(string color, IResponseProvider<Slot376MaasSpinModel> responseProvider, ISlot376BoosterZoneController boosterController,
            IFramePulse framePulse, Slot376HighlightController highlightController, ISpinStopFooter footer, IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider,
            Slot376CounterMultiplierController counterMultiplierController)
        {
            Color = color;
            _responseProvider = responseProvider;
            _boosterController = boosterController;
            _framePulse = framePulse;
            _highlightController = highlightController;
            _footer = footer;
            _startGameResponseProvider = startGameResponseProvider;
            _counterMultiplierController = counterMultiplierController;
        }

        public Task ProcessIconAsync(Slot376ScatterDataModel scatData, List<Slot376ScatterUiControl> stickyIcons, CancellationToken token)
        {
            // Sticky icons are matched by position, not by identity. If none sits at the scatter's
            // position, nothing is animated and an already completed task is returned.
            var scatIcon = stickyIcons.FirstOrDefault(x => x.CurrentPosition.Equals(scatData.CurrentPosition));
            if (scatIcon == null)
            {
                return Task.CompletedTask;
            }

            // Read now, before the action runs, so the footer lambda below sees the previous
            // spin's count. When the previous spin gives no value, the start-game free spin amount
            // is used instead.
            var previousFreeSpinCount = _responseProvider.Previous?.CurrentFreeSpinCount ??
                                        _startGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount;

            AbstractAction action;
            // A counter multiplier icon takes this branch even if it also lies in the booster
            // zone.
            if (scatData.IsCounterMultiplier)
            {
                action = new SeriesAction(
                    scatIcon.SetRevealCounterMultiplierAction(scatData.Color, scatData.CounterMultiplier),
                    new ParallelInterval(_highlightController.SetCounterWinAction(),
                        new FuncIntervalAction(() =>
                        {
                            // The multiplier controller derives the shown counter from the earlier
                            // count and the multiplier, while the total comes from the current
                            // spin response.
                            _footer.SetFreeSpinsCounter(_counterMultiplierController.GetFreeSpinCounterMultiplier(previousFreeSpinCount, scatData.CounterMultiplier),
                                _responseProvider.Current.TotalFreeSpinCount, 1);
                        }))
                );
            }
            else if (_boosterController.IsOnBoosterZone(scatData.DrawableIndex, scatData.CurrentPosition))
            {
                // Booster zone icons first show half the price and then animate a doubling to the
                // full price. For example, a price of 400 reveals 200 and then shows 400; with
                // integer division, an odd 401 reveals 200.
                action = new SeriesAction(
                    scatIcon.SetRevealPriceAction(scatData.Color, scatData.Price / 2),
                    scatIcon.SetDoubleAction(scatData.Color, scatData.Price),
                    new DelayAction(1000f)
                );
            }
            else
            {
                action = new SeriesAction(
                    scatIcon.SetRevealPriceAction(scatData.Color, scatData.Price),
                    new DelayAction(1000f)
                );
            }

            return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
        }
    }
}
