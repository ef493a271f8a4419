/*
 * Shows the slot 364 jackpot popup and waits for it to be dismissed. ShowJackpotPopupAsync creates
 * the item, adds it to the popup holder and awaits a completion source. OnBackButtonClicked
 * completes that source, fired either by the back button or by the end of the idle state.
 * HideJackpotPopupAsync must follow a show that created an item. It detaches both handlers, hides
 * the item and clears the holder.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using TelmeRia.Slot.Scene;
	using TelmeRia.Slot.Slot.Slot275.Jackpot;
	using Monosyne.Scene.V3;
	using Slots.Common;
	using Slots.Common.Helpers;
	using Slots.Common.Machines.Resources;
	using TaskCompletionSource = Slots.Common.TaskCompletionSource;

	internal class Slot364JackpotPopupController : ISlot275JackpotPopupController
	{
		private readonly Lazy<ContainerNode> _holder;
		private readonly ISlotUiControlFactory _factory;

		private Slot275JackpotItemUiControl _item;
		private TaskCompletionSource _tcs;

		public Slot364JackpotPopupController(ISlotSceneProvider scene, ISlotUiControlFactory factory)
		{
			_factory = factory;
			_holder = new Lazy<ContainerNode>(() => scene.SlotScene.FindById<ContainerNode>("jp_popups_holder"));
		}

		public async Task ShowJackpotPopupAsync(Slot275JackpotData data, CancellationToken token)
		{
			// JackpotId selects which item the factory creates; the social jackpot controller
			// passes 2.
			_item = await _factory.CreateAndInitializeAsync<Slot275JackpotItemUiControl>(token, data.JackpotId);
			// On cancellation or a failed creation, nothing is added to the holder or shown.
			if (token.IsCancellationRequested || _item == null)
			{
				return;
			}
			
			_holder.Value.AddChild(_item);
			_item.BackButtonClicked += OnBackButtonClicked;
			// Both the back button and the end of the idle state resolve the wait, whichever
			// happens first.
			_item.GetState("idle").Done += OnBackButtonClicked;
			_item.SetValue(data.WinAmount);
			
			_item.Show();
			_tcs = new TaskCompletionSource();
			// WithCancellation lets the token end the wait even when neither event fires.
			await _tcs.Task.WithCancellation(token);
		}

		public async Task HideJackpotPopupAsync(CancellationToken token)
		{
			_item.BackButtonClicked -= OnBackButtonClicked;
			_item.GetState("idle").Done -= OnBackButtonClicked;
			
			await _item.HideAsync().WithCancellation(token);
			// Removes every child of the holder, not only this item.
			_holder.Value.RemoveAllChildren();
			_item = null;
		}

		private void OnBackButtonClicked()
		{
			_tcs.SetResult();
		}
	}
}
