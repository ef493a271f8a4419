/*
 * Plays the lock-it-link reel for a won jackpot. The UI control is created once and reused. Its
 * strip items are filled with random candidate prizes, and the win slot with the real prize. After
 * the roll ends, the jackpot panel animates and a JackpotEvents.Won message is sent and awaited
 * before the control hides. The control lives under a scene container found on first use, and
 * Release or Dispose removes and disposes it.
 */
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Threading.Tasks;

using TelmeRia.Shared.Slot.Events.Jackpot;
using System.Threading;
using TelmeRia.Shared.Slot.Common.Events;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot245.LockItLink
{
    public class Slot245LockItLinkController : IDisposable
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI.JackpotCommonPanelUiHolder _jackpotCommonPanelUiHolder;

        private Slot245LockItLinkUiControl _control;

        private readonly Lazy<ContainerNode> _holder;

        public Slot245LockItLinkController(ISlotUiControlFactory controlFactory, ISlotSceneProvider sceneProvider, IEventAggregator eventAggregator, TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI.JackpotCommonPanelUiHolder jackpotCommonPanelUiHolder)
        {
            _controlFactory = controlFactory;
            _eventAggregator = eventAggregator;
            _jackpotCommonPanelUiHolder = jackpotCommonPanelUiHolder;

            // Lazy, so the scene lookup happens at first load, when the slot scene must already be
            // available.
            _holder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("lock_it_link_holder"));
        }

        public async Task ProcessAsync(Slot245LockItLinkModel model, CancellationToken token)
        {
            var control = await LoadAsync(token);

            foreach (var item in control.Items)
            {
                // These are fillers only. The win item is one of these items and is overwritten
                // after the loop, so this order must be kept.
                var prize = RandomUtils.RandomElement(model.Prizes);
                item.SetData(prize.JackpotId, prize.JackpotMultiplier.Multiplier);
            }

            var winItem = model.WonPrize;
            control.WinItem.SetData(winItem.JackpotId, winItem.JackpotMultiplier.Multiplier);
            control.Show();

            // Waits for the control's ActionEnded, which is raised when the strip's roll state
            // finishes entering.
            await TaskHelpers.FromEvent(e => control.ActionEnded += e, e => control.ActionEnded -= e, token);
            await _jackpotCommonPanelUiHolder.GetJackpotItem(winItem.JackpotId)
                .PostStateMachineEventAsync("anim", token)
                .WithCancellation(token);

            // Sends the unmultiplied Win, with the multiplier passed separately.
            var @event = new JackpotEvents.Won(model.WonPrize.JackpotId, model.WonPrize.Win, winItem.JackpotMultiplier.Multiplier);
            _eventAggregator.SendMessage(@event);

            await @event.Task;

            control.Hide();
        }

        private async Task<Slot245LockItLinkUiControl> LoadAsync(CancellationToken token)
        {
            // A control that already exists and is not disposed gets its state machine restarted,
            // so the next Show plays from the start. A control disposed by Release is created
            // again.
            if (_control != null && !_control.IsDisposed)
            {
                _control.RestartStateMachine();
                return _control;
            }
            
            _control = await _controlFactory.CreateAndInitializeAsync<Slot245LockItLinkUiControl>(token);
            _holder.Value.AddChild(_control);

            return _control;
        }

        public void Release()
        {
            if (_holder.IsValueCreated && _control != null)
            {
                _holder.Value.RemoveChild(_control, ComponentRemoveMode.Dispose);
            }
        }

        public void Dispose()
        {
            Release();
        }
    }
}
