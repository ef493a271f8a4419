/*
 * Wraps one item node of the pick popup. It finds the value text and the button under the node,
 * and forwards button clicks as its own Clicked event, carrying itself. WinAsync, DimAsync and
 * Reset map to the state events "win", "dim" and "default", and setting Value rewrites the text.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    /// <summary>
    /// One item of the scatter bonus popup: picked, it shows its value and wins; the others show theirs dimmed.
    /// </summary>
    public class Slot236ScatterBonusPickItem
    {
        private readonly ControlNode _node;
        private readonly AbstractTextRendererNode _text;
        private int _value;

        public event Action<Slot236ScatterBonusPickItem> Clicked;

        public int Index { get; }

        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                // Needs the value_text node to exist before Value is set.
                _text.TextRenderer.Text = value.ToString();
            }
        }

        public Slot236ScatterBonusPickItem(int index, ControlNode node)
        {
            Index = index;
            _node = node;
            _text = node.FindById<AbstractTextRendererNode>("value_text");
            var button = node.FindById<ButtonNode>("button");
            if (button != null)
            {
                // An item without a button node never raises Clicked.
                button.Clicked += () => Clicked?.Invoke(this);
            }
        }

        public Task WinAsync() => _node.PostStateMachineEventAsync("win");

        public Task DimAsync() => _node.PostStateMachineEventAsync("dim");

        public void Reset() => _node.PostStateMachineEvent("default");
    }
}
