/*
 * Restores controls after a spin: it enables the progress component's button and returns the
 * footer to idle, then shows and unlocks the buy-bonus button when that feature is enabled. All
 * work is synchronous and a completed task is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Events;
using Slots.Common;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet.Workers
{
    public class Slot376EnableButtonsWorker: IWorker
    {
        private readonly Slot376ProgressComponent _progressComponent;
        private readonly ISpinStopFooter _footer;
        private readonly IBuyBonusButtonVisibilityController _buyBonusButtonController;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IEventAggregator _eventAggregator;
    
        public Slot376EnableButtonsWorker(Slot376ProgressComponent progressComponent, ISpinStopFooter footer,
            IBuyBonusButtonVisibilityController buyBonusButtonController,
            IFeaturesChecker featuresChecker, IEventAggregator eventAggregator)
        {
            _progressComponent = progressComponent;
            _footer = footer;
            _buyBonusButtonController = buyBonusButtonController;
            _featuresChecker = featuresChecker;
            _eventAggregator = eventAggregator;
        }
    
        public Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // A cancelled token skips the button and footer step, and the cancellation is
                // swallowed.
                token.ThrowIfCancellationRequested();
                _progressComponent.EnableButton();
                _footer.ToIdleSpin();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Also runs on cancellation, so buy bonus is restored even when the footer step
                // was skipped; an exception other than cancellation still propagates after this
                // block.
                if (_featuresChecker.IsEnabled((FeatureType) Slot376Features.BuyBonus))
                {
                    _buyBonusButtonController.ShowButton();
                    _eventAggregator.SendMessage<Slot376BuyBonusButtonEvents.Unlock>();
                }
            }
            return Task.CompletedTask;
        }
    }
}
