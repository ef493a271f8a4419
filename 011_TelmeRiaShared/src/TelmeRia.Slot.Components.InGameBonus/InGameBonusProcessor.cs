/*
 * Runs a bonus round through server bonus requests. The constructor links the slot token with an
 * internal response source, so cancelling either one cancels requests. StartAsync sends the
 * start-round request and stores the reply in StartResponse. Subclasses implement ProcessNextAsync
 * and EndAsync on top of DoRequestAsync, which wraps each request in the facade's repeat call. A
 * cancelled request returns null and also cancels every later request from this processor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;

namespace TelmeRia.Slot.Components.InGameBonus
{
    public abstract class InGameBonusProcessor<TBonusResponse, TProcessItem, TProcessItemResult> : IInGameBonusProcessor<TProcessItem, TProcessItemResult>
    where TBonusResponse : BonusLevelResponse where TProcessItem : class
    {
        protected readonly CancellationTokenSource CancelSource;

        protected readonly CancellationTokenSource ResponseTokenSource;
        protected readonly ISlotRequestFacade SlotRequestFacade;
        protected readonly IGameService GameService;
        protected readonly IEventAggregator EventAggregator;
        protected readonly MinigameStartParams StartParams;

        protected TBonusResponse StartResponse;
        protected TBonusResponse CurrentResponse;

        protected CancellationToken CancelToken => CancelSource.Token;

        protected InGameBonusProcessor(ISlotRequestFacade requestFacade, IGameService gameService, IEventAggregator eventAggregator, MinigameStartParams startParams,  CancellationToken slotToken)
        {
            SlotRequestFacade = requestFacade;
            GameService = gameService;
            EventAggregator = eventAggregator;
            StartParams = startParams;
            ResponseTokenSource = new CancellationTokenSource();
            // CancelSource cancels when either the slot token or ResponseTokenSource is cancelled.
            CancelSource = CancellationTokenSource.CreateLinkedTokenSource(slotToken, ResponseTokenSource.Token);
        }

        public virtual async Task StartAsync()
        {
            // default(BonusAction) is the enum's zero value, not the parameter's BonusGameChoose
            // default.
            StartResponse = await DoRequestAsync(StartParams.StartRound, default(BonusAction));
        }

        public abstract Task<TProcessItemResult> ProcessNextAsync(TProcessItem item);
        public abstract Task EndAsync();
        protected async Task<TBonusResponse> DoRequestAsync(int selection, BonusAction action = BonusAction.BonusGameChoose, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
        {
            try
            {
                return await SlotRequestFacade.CallAndRepeatWhileFails(() =>
                    GameService.BonusAsync<TBonusResponse>(selection, StartParams.SubGameId, action, cheat), CancelSource.Token);
            }
            catch (OperationCanceledException)
            {
                // Cancelling ResponseTokenSource also cancels CancelToken, so later calls fail at
                // once. Callers must handle the null result, e.g. StartResponse being null.
                ResponseTokenSource.Cancel();
                return null;
            }
        }
    }
}
