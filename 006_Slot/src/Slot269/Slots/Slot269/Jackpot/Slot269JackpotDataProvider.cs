/*
 * Provides jackpot data for the slot. At Initialize it creates one entry per progressive state in
 * the start-game response. Each entry's value comes from the state's
 * "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT" checkpoint. The base class then gets one
 * SingleJackpotDataProvider per entry id, each wired to the event aggregator, the start response,
 * the spin provider and the current bet manager. It also lists the jackpots won on the current
 * spin.
 */
using System.Collections.Generic;
using System.Linq;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot253.Jackpot;

using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using Slots.Common.API.Model.Machine.JackpotWin;

using TelmeRia.Slot.Slot.Slot269.Respin;

namespace TelmeRia.Slot.Slot.Slot269.Jackpot
{
    public class Slot269JackpotDataProvider : JackpotDataProviderComponent, ISlot269JackpotMultiWinProvider
    {
        /// <summary>
        /// This is read again on every access, so it always reflects the start provider's current
        /// response.
        /// </summary>
        private SpinResponse StartResponse => _startProvider.Response.SpinResponse;

        /// <summary>
        /// Filled once in Initialize; GetItems walks it to produce the item providers.
        /// </summary>
        private readonly IList<JackpotItemMessage> _jackpots = new List<JackpotItemMessage>();

        private readonly IEventAggregator _eventAggregator;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IStartGameResponseProvider _startProvider;
        private readonly IResponseProvider<SpinResponse> _spinProvider;

        public Slot269JackpotDataProvider(
            IEventAggregator eventAggregator,
            IStartGameResponseProvider startProvider,
            TelmeRia.Core.ReelNetAPI.IResponseProvider<SpinResponse> spinProvider,
            IBetManagerProvider betManagerProvider)
        {
            _betManagerProvider = betManagerProvider;
            _eventAggregator = eventAggregator;
            _startProvider = startProvider;
            _spinProvider = spinProvider;
        }

        public override void Initialize()
        {
            foreach (var jackpotState in StartResponse.GetProgressiveStates())
            {
                // First throws if a state has no checkpoint of that type. The cast to long
                // truncates, so 1234.9 becomes 1234.
                var value = jackpotState.checkpoints.First(y => y.winType == "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT").ValueAsDouble();
                var item = new JackpotItemMessage
                {
                    Id = jackpotState.id,
                    Value = (long)value
                };

                _jackpots.Add(item);
            }

            // The list is filled before the base runs, because GetItems reads it.
            base.Initialize();
        }

        public IList<JackpotItemMessage> GetJackpotsWon()
        {
            // The ordering by id keeps multiple wins in a stable order, for example ids 3, 1
            // become 1, 3.
            return _spinProvider.Current.GetJackpotWinFeature().Select(x => x.WinMessage).OrderBy(x => x.Id).ToList();
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            foreach (var item in _jackpots)
            {
                // The iterator is lazy, so each enumeration creates fresh items and providers.
                yield return CreateItemDataProvider(CreateItem(item.Id));
            }
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            return new SingleJackpotDataProvider(item, _eventAggregator, StartResponse, _spinProvider, _betManagerProvider.BetManager);
        }
    }
}
