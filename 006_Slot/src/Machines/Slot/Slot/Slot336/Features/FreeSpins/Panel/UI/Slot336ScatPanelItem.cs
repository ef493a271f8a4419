/*
 * Drives one slot of a scatter meter block. It holds a won amount and shows it in shortened form
 * on the slot's coin text. It also moves the slot's scene state machine through its default,
 * reveal and win states. Scene nodes are looked up lazily, so the item can be built before the
 * scene exists and only touches it on first use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI
{
    public class Slot336ScatPanelItem
    {
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly Lazy<ControlNode> _itemNodeLazy;

        private readonly Lazy<BitmapTextNode> _itemAmountTextNodeLazy;
        
        public long WinAmount { get; private set; }

        public Slot336ScatPanelItem(Lazy<ControlNode> itemNodeLazy)
        {
            _itemNodeLazy = itemNodeLazy;
            // Both child lookups chain off the item node's Lazy, so the item node is resolved at
            // most once and only when first needed.
            _itemAmountTextNodeLazy =
                new Lazy<BitmapTextNode>(() => _itemNodeLazy.Value.FindById<BitmapTextNode>("coins_txt"));
            _flyHolder = new Lazy<ContainerNode>(() => _itemNodeLazy.Value.FindById<ContainerNode>("fly"));
        }

        public void SetAmount(long amount)
        {
            var shortenedString = amount.ToShortenedString(3, 1, "#.#",
                Slots.Common.Utils.TypeExtensions.RoundingMode.Floor);
            _itemAmountTextNodeLazy.Value.TextLineRenderer.Text = shortenedString;
            WinAmount = amount;
        }

        public void Reveal()
        {
            _itemNodeLazy.Value.PostStateMachineEvent("static");
        }

        public Task RevealAsync(CancellationToken token)
        {
            return _itemNodeLazy.Value.PostStateMachineEventAsync("anim", token).WithCancellation(token);
        }

        public Task ProceedAsync(CancellationToken token)
        {
            // WinAmount is zeroed as the win animation starts, so callers that need the value must
            // read it before calling this. After that, the panel total no longer counts this slot.
            WinAmount = 0L;
            return _itemNodeLazy.Value.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public void Proceed()
        {
            WinAmount = 0L;
            _itemNodeLazy.Value.PostStateMachineEvent("win");
        }

        public Task DefaultAsync(CancellationToken token)
        {
            return _itemNodeLazy.Value.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        public ContainerNode GetHolder()
        {
            return _flyHolder.Value;
        }
    }
}
