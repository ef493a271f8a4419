/*
 * Applies the free spins won in a bonus to the spin response once the bonus ends, so the game can
 * continue in free-spin mode. On the FreeSpinsStart event it updates the counts, mode and flags on
 * the response, refreshes the footer and queues "freeSpin" as the next request route. It then
 * reads the bonus end data saved in shared storage to set the repeated prize and the free-spins
 * win amount, announces the start and sets the counter. Disposal removes the bonus start and end
 * data from shared storage.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot383.Footer;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot383.Model;
using Slots.Common;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.Wheel
{
    public class Slot383FreeSpinsAfterBonusComponent : ListenerSlotComponent, IListener<AfterBonusEvent.FreeSpinsStart>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot383FreeSpinsCounterController _spinsCounterController;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot383RepeatedPrizeController _repeatedPrizeController;
        private readonly IRequestRouteService _requestRouteService;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot383MaasStartGameModel> _startModel;
        private readonly IResponseProvider<Slot383MaasSpinModel> _spinModel;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot383FreeSpinsAfterBonusComponent(
            IEventAggregator eventAggregator,
            Slot383FreeSpinsCounterController spinsCounterController,
            ISlotSharedDataStorage sharedDataStorage,
            Slot383RepeatedPrizeController repeatedPrizeController,
            IRequestRouteService requestRouteService,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            ISpinStopFooter spinStopFooter,
            IResponseProvider<Slot383MaasStartGameModel> startModel,
            IResponseProvider<Slot383MaasSpinModel> spinModel)
        {
            _eventAggregator = eventAggregator;
            _spinsCounterController = spinsCounterController;
            _sharedDataStorage = sharedDataStorage;
            _repeatedPrizeController = repeatedPrizeController;
            _requestRouteService = requestRouteService;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _spinStopFooter = spinStopFooter;
            _startModel = startModel;
            _spinModel = spinModel;
        }

        public void Handle(AfterBonusEvent.FreeSpinsStart message)
        {
            // Value for first or recovery responses
            var baseResponse = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse; 
            // Counts are added rather than replaced, so spins already pending are kept: 3 pending
            // plus 10 from the message gives 13.
            baseResponse.FreeSpins.Count += message.CurrentFreeSpins;
            baseResponse.freeSpinModeId = message.FreeSpinsModeId;
            
            baseResponse.TotalFreeSpins += message.TotalFreeSpins;
            _spinStopFooter.SetFreeSpinsCounter(baseResponse.FreeSpins.Count, baseResponse.TotalFreeSpins, 1);
            _spinStopFooter.SetFreeSpinMode(false);
            
            baseResponse.IsScatter = false;
            // Marks the first spin of a fresh run only when the message's current count equals its
            // total, for example 10 of 10.
            baseResponse.FreeSpins.IsBegin = message.CurrentFreeSpins == message.TotalFreeSpins;
            
            // Queues the route for the following request, so the next request uses "freeSpin".
            _requestRouteService.PushNext("freeSpin");

            // Falls back to Default when no bonus end data was stored under this tag.
            Slot383AfterBonusModel bonusEndModel = _sharedDataStorage.ContainsTag(Slot383SharedDataTag.BonusEndData)
                ? _sharedDataStorage.Get<Slot383AfterBonusModel>(Slot383SharedDataTag.BonusEndData)
                : Slot383AfterBonusModel.Default;
            
            // A zero prize gives an empty string instead of a formatted number.
            _repeatedPrizeController.SetPrize(bonusEndModel.RepeatedPrizeValue == 0
                ? string.Empty
                : bonusEndModel?.RepeatedPrizeValue.ToCommaSeparatedString());
            // Also writes the prize into the current start-game model, which must be present at
            // this point.
            _startModel.Current.AccumulatedCoinsRepeatPrize = bonusEndModel.RepeatedPrizeValue;
            baseResponse.FreeSpinsAmount = bonusEndModel.WinAmount;
            
            _eventAggregator.SendMessage(new Slot383FreeSpinsEvent.Started(bonusEndModel.WinAmount));
            _spinsCounterController.SetValue(message.CurrentFreeSpins);
        }

        public override void Dispose()
        {
            // Clearing both tags stops a later bonus from reading this bonus's leftover data.
            base.Dispose();
            _sharedDataStorage.Clear(Slot383SharedDataTag.BonusEndData);
            _sharedDataStorage.Clear(Slot383SharedDataTag.BonusStartData);
        }
    }
}
