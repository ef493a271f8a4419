/*
 * Sends the market server calls for a slot: fetching game state and collecting items, either
 * directly or on a page. Requests go one at a time, through a single-slot semaphore and a facade
 * that repeats failed calls. Failures and cancellations come back as null instead of throwing. The
 * latest start-game response is cached, refreshed from each successful state call and from
 * progressive bonus completion, and passed to a subclass hook.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using XLog;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;
using CollectResponse = Slots.Common.API.Model.Machine.CollectResponse;

namespace TelmeRia.Slot.SlotMarket
{
	public abstract class BaseSlotMarketRequestHelperComponent : ListenerSlotComponent, IListener<SlotEvents.ProgressiveBonusCompleted>, ISlotMarketRequestHelper
	{
		private readonly Logger _log;
		/// <summary>
		/// Lets only one state or collect request run at a time.
		/// </summary>
		private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
		private ISlotRequestFacade _slotRequestFacade;
		private GameInfo _gameInfo;
		private readonly IGameService _gameService;
		/// <summary>
		/// Starts as the machine's initial start-game response and is replaced by each newer one.
		/// </summary>
		protected StartGameResponse LastStartGame;
		private ResponseConverter _responseConverter;

		protected BaseSlotMarketRequestHelperComponent(IGameService gameService, Logger log)
		{
			_gameService = gameService;
			_log = log;
		}

		public override void Initialize()
		{
			base.Initialize();

			_responseConverter = MachineEnvironment.ResponseConverter;
			_slotRequestFacade = MachineEnvironment.SlotRequestFacade;
			_gameInfo = MachineEnvironment.GameInfo;
			LastStartGame = MachineEnvironment.ResponseWrapper.REStartGameResponse;
		}

		/// <summary>
		/// The token comes from a local source that nothing here cancels, so the facade keeps
		/// repeating until it gets a result. Conversion runs inside the try, so its exceptions are
		/// logged and give null as well.
		/// </summary>
		public virtual async Task<StartGameResponse> GetStartGameResponseAsync()
		{
			StartGameResponse response = null;

			await _semaphore.WaitAsync();
			try
			{
				using (var ts = new CancellationTokenSource())
					response = Convert(await _slotRequestFacade.CallAndRepeatWhileFails(async () => await _gameService.StateAsync(_gameInfo.gameSubTypeId), ts.Token));
			}
			catch (OperationCanceledException)
			{
				return null;
			}
			catch (Exception e)
			{
				_log.Error($"Unable to get start game response: {e.Message}");
			}
			finally
			{
				_semaphore.Release();
			}

			// The hook and the cache update run only for a successful response, outside the
			// semaphore.
			if (response == null)
				return null;

			OnStartGameReceived(response);

			return LastStartGame = response;
		}

		public abstract bool IsEnoughGemsToBuyCard(int gemsCount);
		 
		/// <summary>
		/// The caller's token can end the repeats. Cancellation and other errors both give null,
		/// with errors also logged.
		/// </summary>
		public async Task<T> CollectItemAsync<T>(int choice, CancellationToken token) where T : CollectResponse
		{
			T response = null;

			await _semaphore.WaitAsync();
			try
			{
				response = await _slotRequestFacade.CallAndRepeatWhileFails(async () => await _gameService.CollectItemAsync<T>(_gameInfo.gameSubTypeId, choice, ApiRequest.Cheat.None), token);
			}
			catch (OperationCanceledException)
			{
				return null;
			}
			catch (Exception e)
			{
				_log.Error($"Unable to get collect item response: {e.Message}");
			}
			finally
			{
				_semaphore.Release();
			}

			return response;
		}
		
		/// <summary>
		/// Same as CollectItemAsync, with the page id passed to the collect call.
		/// </summary>
		public virtual async Task<T> CollectItemOnPageAsync<T>(int choice, int pageId, CancellationToken token) where T : CollectResponse
		{
			T response = null;

			await _semaphore.WaitAsync();
			try
			{
				response = await _slotRequestFacade.CallAndRepeatWhileFails(async () => await _gameService.CollectItemOnPageAsync<T>(_gameInfo.gameSubTypeId, choice, pageId, ApiRequest.Cheat.None), token);
			}
			catch (OperationCanceledException)
			{
				return null;
			}
			catch (Exception e)
			{
				_log.Error($"Unable to get collect item response: {e.Message}");
			}
			finally
			{
				_semaphore.Release();
			}

			return response;
		}

		/// <summary>
		/// Refreshes the cache without a network call, using the start game carried by the event.
		/// </summary>
		public void Handle(SlotEvents.ProgressiveBonusCompleted message)
		{
			LastStartGame = Convert(message.StartGame);
			OnStartGameReceived(LastStartGame);
		}

		protected abstract void OnStartGameReceived(StartGameResponse startGame);

		protected StartGameResponse Convert(Slots.Common.API.Model.Machine.StartGameResponse apiResponse)
		{
			return _responseConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(apiResponse);
		}
	}
}
