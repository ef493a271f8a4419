/*
 * Shows a modal popup listing the progressive prizes from the current spin response. The popup is
 * created through the UI factory, the show call is started, the items are filled in, and then the
 * show task is awaited. Cancellation is ignored silently; other errors are logged by message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot343.Popups;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Log = XLog.LogManager;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343ProgressPopupController
	{
		private const int MaxProgression = 10;
		
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot343ProgressComponent");

		private readonly ISlotUiControlFactory _factory;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IStageHolder _stageHolder;

		public Slot343ProgressPopupController(
			ISlotUiControlFactory factory,
			IStageHolder stageHolder, 
			IResponseProvider<SpinResponse> responseProvider)
		{
			_factory = factory;
			_stageHolder = stageHolder;
			_responseProvider = responseProvider;
		}
		
		public async Task ShowPopupAsync(CancellationToken token, bool show)
		{
			try
			{
				var items = GetItems();
				
				// Only a count of exactly 10 skips the popup. Any other count, including 0, still
				// shows it.
				if (items.Count == MaxProgression)
				{
					return;
				}

				var content = await _factory.CreateAndInitializeAsync<Slot343ProgressPopup>(token);
				
				// The show task starts before SetItems, so the items are filled in while the popup
				// is opening. The await at the end lasts until that task completes.
				var task = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(content, token);
				
				content.SetItems(items, show);
				
				await task;
			}
			catch (OperationCanceledException){}
			catch (Exception e) { Log.Error(e.Message); }
		}

		/// <summary>
		/// Read from the current response on every call, so the list is never cached.
		/// </summary>
		public IList<ProgressivePrize> GetItems() => _responseProvider.Current.GetProgressivePrizesFeature();
	}
}
