/*
 * Fetches scatter mini-game results from the game service and publishes them. MachineServiceFacade
 * asks MachineRequestProviderFactory for a ScatterRequestProvider and awaits its request. It then
 * converts the raw message to a DTO through IProviderFactory, sends a MachineResponseEvent
 * carrying the DTO through the event aggregator, and returns the DTO.
 * MachineRequestProviderFactory needs SetRequestFacade to be called before GetScatterProvider,
 * because each provider captures the facade that is set when it is created.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Ext.System;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ServiceFacade
{

    public class MachineServiceFacade : IMachineServiceFacade
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineRequestProviderFactory _requestProviderFactory;
        private readonly IProviderFactory _providerFactory;

        public MachineServiceFacade(IEventAggregator eventAggregator,
                                    IMachineRequestProviderFactory requestProviderFactory,
                                    IProviderFactory responseConverter)
        {
            _eventAggregator = eventAggregator;
            _requestProviderFactory = requestProviderFactory;
            _providerFactory = responseConverter;
        }

        public async Task<TScatterResponseDto> GetScatterAsync<TScatterResponse, TScatterResponseDto, TRequestParams>(
            TRequestParams requestParams, CancellationToken token)
            where TScatterResponse : ScatterMiniGameMessage
            where TScatterResponseDto : ScatterResponse
            where TRequestParams : ScatterRequestParams
        {
            var scatterResponse = await _requestProviderFactory
                .GetScatterProvider<TScatterResponse, TRequestParams>()
                .MakeRequestAsync(requestParams, token);

            var scatterResponseDto = _providerFactory.GetProvider<TScatterResponse, TScatterResponseDto>()
                .ConvertObject(scatterResponse);

            // The event is sent only after both the request and the conversion succeed; if either
            // throws, listeners receive nothing.
            _eventAggregator.SendMessage(new MachineResponseEvent<TScatterResponseDto>(scatterResponseDto));

            return scatterResponseDto;
        }

        /// <summary>
        /// Convenience overload that fixes the request parameter type to ScatterRequestParams
        /// itself.
        /// </summary>
        public Task<TScatterResponseDto> GetScatterAsync<TScatterResponse, TScatterResponseDto>(ScatterRequestParams requestParams, CancellationToken token)
            where TScatterResponse : ScatterMiniGameMessage
            where TScatterResponseDto : ScatterResponse
        {
            return GetScatterAsync<TScatterResponse, TScatterResponseDto, ScatterRequestParams>(requestParams, token);
        }
    }

    public class MachineRequestProviderFactory : IMachineRequestProviderFactory
    {
        private readonly IGameService _gameService;
        /// <summary>
        /// Not readonly, because it is set later: it stays null until SetRequestFacade is called,
        /// and providers made before then receive null.
        /// </summary>
        private ISlotRequestFacade _slotRequestFacade;

        public MachineRequestProviderFactory(IGameService gameService)
        {
            _gameService = gameService;
        }

        public void SetRequestFacade(ISlotRequestFacade requestFacade)
        {
            _slotRequestFacade = requestFacade;
        }

        public IMachineRequestProvider<TScatterResponse, TRequestParams> GetScatterProvider<TScatterResponse, TRequestParams>()
            where TScatterResponse : ScatterMiniGameMessage
            where TRequestParams : ScatterRequestParams
        {
            // A new provider is built on every call, using the game service and whatever facade is
            // set at that moment.
            return new ScatterRequestProvider<TScatterResponse, TRequestParams>(_gameService, _slotRequestFacade);
        }
    }

    public class ScatterRequestProvider<TResponse, TRequestParams> : IMachineRequestProvider<TResponse, TRequestParams>
        where TResponse : ScatterMiniGameMessage
        where TRequestParams : ScatterRequestParams
    {
        protected readonly IGameService GameService;
        protected readonly ISlotRequestFacade SlotRequestFacade;

        public ScatterRequestProvider(IGameService gameService, ISlotRequestFacade requestFacade)
        {
            GameService = gameService;
            SlotRequestFacade = requestFacade;
        }

        /// <summary>
        /// Virtual, so a derived provider can change the request. This implementation sends only
        /// Selection and GameSubTypeId, with BonusGameChoose as the action. It runs the call
        /// through CallAndRepeatWhileFails with the caller's token.
        /// </summary>
        public virtual async Task<TResponse> MakeRequestAsync(TRequestParams requestParams, CancellationToken token)
        {
            return await SlotRequestFacade.CallAndRepeatWhileFails(
                () => GameService.BonusAsync<TResponse>(requestParams.Selection,
                    requestParams.GameSubTypeId,
                    Slots.Common.Slot.Model.BonusAction.BonusGameChoose), token);
        }
    }

    /// <summary>
    /// Immutable wrapper sent through the event aggregator, so listeners receive the converted
    /// response keyed by its type.
    /// </summary>
    public class MachineResponseEvent<TResponse>
    {
        public TResponse Response { get; }

        public MachineResponseEvent(TResponse response)
        {
            Response = response;
        }
    }

    /// <summary>
    /// Parameters for a scatter request; the request shown here reads only Selection and
    /// GameSubTypeId.
    /// </summary>
    public class ScatterRequestParams
    {
        public int Selection { get; }
        public int LinesCount { get; }
        public int BetId { get; }
        public long BetFeatureValue { get; }
        public int GameSubTypeId { get; }

        public ScatterRequestParams(int selection, int linesCount, int betId, long betFeatureValue, int gameSubTypeId)
        {
            Selection = selection;
            LinesCount = linesCount;
            BetId = betId;
            BetFeatureValue = betFeatureValue;
            GameSubTypeId = gameSubTypeId;
            GameSubTypeId = gameSubTypeId;
        }

        /// <summary>
        /// Builds parameters with only the selection and sub type set. For example,
        /// FromSelection(2, 5) gives Selection 2 and GameSubTypeId 5, with zero for LinesCount,
        /// BetId and BetFeatureValue.
        /// </summary>
        public static ScatterRequestParams FromSelection(int selection, int gameSubType)
        {
            return new ScatterRequestParams(selection, 0, 0, 0, gameSubType);
        }
    }
}
