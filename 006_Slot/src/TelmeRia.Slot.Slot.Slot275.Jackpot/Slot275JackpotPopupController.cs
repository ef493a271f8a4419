/*
 * Shows a jackpot win popup inside the jp_popups_holder node and waits until the player presses
 * its back button; hiding is a separate call. Show creates the control for the jackpot id, adds
 * it, wires the back button, sets the win and opens it. It then awaits a completion source that
 * OnBackButtonClicked completes. HideJackpotPopupAsync must follow a show that got that far, since
 * it uses the stored control and disposes every child of the holder.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    internal class Slot275JackpotPopupController : ISlot275JackpotPopupController
    {
        readonly System.Lazy<ContainerNode> _holder;
        readonly ISlotUiControlFactory _factory;
        Slot275JackpotItemUiControl _item;
        Slots.Common.TaskCompletionSource _tcs;

        public Slot275JackpotPopupController(ISlotSceneProvider scene, ISlotUiControlFactory factory)
        {
            _factory = factory;
            _holder = new System.Lazy<ContainerNode>(() => scene.SlotScene.FindById<ContainerNode>("jp_popups_holder"));
        }

        public async Task ShowJackpotPopupAsync(Slot275JackpotData data, CancellationToken token)
        {
            _item = await _factory.CreateAndInitializeAsync<Slot275JackpotItemUiControl>(token, data.JackpotId);
            // A control that arrives after cancellation is added to the holder and disposed with
            // its children, and then the cancellation exception is thrown.
            if (token.IsCancellationRequested && _item != null)
            {
                _holder.Value.AddChild(_item);
                _holder.Value.RemoveAllChildren(ComponentRemoveMode.Dispose);
                _item = null;
                token.ThrowIfCancellationRequested();
            }
            // Cancellation, or a null control from creation, ends the show without an exception.
            if (token.IsCancellationRequested || _item is null)
                return;

            _holder.Value.AddChild(_item);
            _item.BackButtonClicked += OnBackButtonClicked;
            // The cast to long drops any fraction of the win amount.
            _item.SetValue((long)data.WinAmount);
            _item.Show();

            // A new source for each show; OnBackButtonClicked completes it, which ends the await
            // below.
            _tcs = new Slots.Common.TaskCompletionSource();
            await _tcs.Task.WithCancellation(token);
        }

        public async Task HideJackpotPopupAsync(CancellationToken token)
        {
            _item.BackButtonClicked -= OnBackButtonClicked;
            await _item.HideAsync().WithCancellation(token);
            // Disposes all children of the holder, not only this popup.
            _holder.Value.RemoveAllChildren(ComponentRemoveMode.Dispose);
            _item = null;
        }

        void OnBackButtonClicked()
        {
            _tcs.SetResult();
        }
    }
}
