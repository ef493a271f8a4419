/*
 * When the end-of-free-spins state is entered, fetches the start game again.
 * DoStartGameRequestAsync requests it for the machine's game subtype. It pushes the user level and
 * status to the game session, then converts the server response. Next it lets the response wrapper
 * parse the raw response, and only then stores the converted one as REStartGameResponse.
 * Subclasses may override OnEndFreeSpins and reuse DoStartGameRequestAsync, which also returns the
 * converted response.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.Slot;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Asks the game server for the machine's start-game state again when the free spins end, and keeps it as the
    /// machine's start-game response (the player's level and status it brings go to the game session).
    /// </summary>
    internal class StartGameRequestorComponent : SlotComponent
    {
        protected readonly IGameStateMachine<SpinResponse> StateMachine;
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;
        private readonly IGameService _gameService;
        private readonly IGameSession _gameSession;

        public StartGameRequestorComponent(IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider, IGameService gameService, IGameSession gameSession)
        {
            StateMachine = stateMachine;
            ResponseProvider = responseProvider;
            _gameService = gameService;
            _gameSession = gameSession;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Attached at Subscribe and detached at Unsubscribe on the same state.
            StateMachine.GetEndOfFreeSpins().ParamedEntered += OnEndFreeSpins;
        }

        public override void Unsubscribe()
        {
            StateMachine.GetEndOfFreeSpins().ParamedEntered -= OnEndFreeSpins;
            base.Unsubscribe();
        }

        /// <summary>
        /// The handler is async void, so the state machine's entry event returns at the first await
        /// and does not wait for the request.
        /// </summary>
        protected virtual async void OnEndFreeSpins(SpinResponse current, SpinResponse previous)
        {
            await DoStartGameRequestAsync();
        }

        protected async Task<StartGameResponse> DoStartGameRequestAsync()
        {
            // The game subtype comes from the machine environment's game info.
            var response = await _gameService.StartGameAsync(MachineEnvironment.GameInfo.gameSubTypeId);
            _gameSession.UpdateData(response.userLevel, response.userStatus);

            // Converts the server's Slots.Common model to the StartGameResponse type this method
            // returns.
            var startGameResponse = MachineEnvironment.ResponseConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(response);
            MachineEnvironment.ResponseWrapper.ParseResponse(response);
            // Set after ParseResponse. This is the response the game state machine component reads
            // its start spin from.
            MachineEnvironment.ResponseWrapper.REStartGameResponse = startGameResponse;
            return startGameResponse;
        }
    }
}
