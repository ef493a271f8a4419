/*
 * Supplies jackpot items built from the start response's progressive states and answers which
 * jackpot is ready. Initialize records each state's id and the coin value of its
 * "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT" checkpoint before running the base initialization.
 * GetItems wraps each recorded jackpot in its own SingleJackpotDataProvider. GetReadyJackpotId
 * marks which reels of the current spin hold only cash icons and tests each configured mask
 * against them.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using Slots.Common;
    using Slots.Common.API.Model.Machine;
    using Slots.Common.API.Model.Machine.Jackpot;

    public class Slot253JackpotDataProvider : JackpotDataProviderComponent, IReadyJackpotProvider
    {
        private readonly Slot253Config? _config;
        private readonly IEventAggregator? _eventAggregator;
        private readonly IBetManagerProvider? _betManagerProvider;
        private readonly IStartGameResponseProvider? _startProvider;
        private readonly IResponseProvider<SpinResponse>? _spinProvider;

        private SpinResponse StartResponse => _startProvider.Response.SpinResponse;
        /// <summary>
        /// Filled by Initialize before the base initialization runs, in the order of the start
        /// response's states. GetItems reads this list.
        /// </summary>
        private readonly IList<JackpotItemMessage> _jackpots = new List<JackpotItemMessage>();

        public Slot253JackpotDataProvider(
            IEventAggregator? eventAggregator,
            IStartGameResponseProvider? startProvider,
            IResponseProvider<SpinResponse>? spinProvider,
            IBetManagerProvider? betManagerProvider,
            Slot253Config? config)
        {
            _betManagerProvider = betManagerProvider;
            _eventAggregator    = eventAggregator;
            _startProvider      = startProvider;
            _spinProvider       = spinProvider;
            _config             = config;
        }

        public override void Initialize()
        {
            var states = StartResponse.GetProgressiveStates();

            foreach (var state in states)
            {
                // First throws if a state has no checkpoint with this win type.
                var coins = state.checkpoints
                    .First(y => y.winType == "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT")
                    .ValueAsDouble();

                var item = new JackpotItemMessage
                {
                    Id = state.id,
                    Value = (long)coins,
                };
                _jackpots.Add(item);
            }

            // Called last so the jackpot list is complete by then.
            base.Initialize();
        }

        public int GetReadyJackpotId()
        {
            var reelsCount = _spinProvider.Current.ViewReels.Count;
            var fullReels = new bool[reelsCount];
            for (var index = 0; index < reelsCount; index++)
            {
                fullReels[index] = IsReelFullOfCoins(index);
            }

            // One flag per mask position. A mask is ready when every reel it flags is full, and
            // reels it does not flag are ignored.
            var readyStates = new bool[_config.JackpotsCount];
            for (var rIndex = 0; rIndex < _config.JackpotsCount; rIndex++)
            {
                var isReady = true;
                for (var index = 0; index < reelsCount; index++)
                {
                    // Each mask's ReelList needs at least as many entries as the spin has reels,
                    // or the index throws.
                    if (_config.JackpotMasks[rIndex].ReelList[index] && !fullReels[index])
                    {
                        isReady = false;
                    }
                }

                readyStates[rIndex] = isReady;
            }

            if (readyStates.Any(x => x))
            {
                // readyStates was filled by mask position but is read here by JackpotId, so each
                // mask's JackpotId has to equal its position. Last returns the ready mask listed
                // last. For example, with mask 0 needing reels 0–2 and mask 1 needing all five
                // reels, five full reels return 1 and only reels 0–2 full return 0.
                return _config.JackpotMasks
                    .Where(x => readyStates[x.JackpotId])
                    .Select(x => x.JackpotId)
                    .Last();
            }

            return -1;
        }

        private bool IsReelFullOfCoins(int reel)
        {
            // An empty reel counts as full, since All is true on an empty sequence.
            return _spinProvider.Current.ViewReels[reel].All(x => _config.CashIconIds.Contains(x));
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            foreach (var jackpot in _jackpots)
            {
                // Each recorded jackpot becomes an item with its id and is wrapped in its own data
                // provider.
                yield return CreateItemDataProvider(CreateItem(jackpot.Id, (NamedJackpot)(-1)));
            }
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // Every single provider shares the start response, the spin provider and the bet
            // manager read at the time of this call.
            return new SingleJackpotDataProvider(item, _eventAggregator, StartResponse, _spinProvider, _betManagerProvider.BetManager!);
        }
    }
}
