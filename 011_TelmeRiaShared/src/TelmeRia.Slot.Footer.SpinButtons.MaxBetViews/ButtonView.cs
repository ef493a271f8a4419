/*
 * GameComponentView wraps a widget node, posts state-machine events to it and toggles its Disabled
 * flag. ButtonView adds click wiring and game-control binding, and maps enabled to "up" and
 * disabled to "dis".
 */
using System.Threading;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

using TelmeRia.Shared;
using TelmeRia.Slot.Factory;
using Monosyne.Ext;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Footer.SpinButtons.MaxBetViews
{
    public class ButtonView:GameComponentView
    {
        private readonly ButtonNode _button;

        public ButtonView(ButtonNode button)
            : base(button)
        {
            _button = button;
        }

        public void Init(System.Action press, GameButton gameBtnId)
        {
            // The press action is added to Clicked, and the same node is bound to the given game
            // button.
            _button.Clicked += press;

            _button.AddGameControlHandler(gameBtnId);
        }

        public void Init(
            System.Action longPress,
            System.Action press,
            SynchronizationContext syncContext,
            IDisposableExt disposable,
            GameButton gameBtnId)
        {
            // Long-press and press handlers are registered together through AddBtnPressHandlers.
            _button.AddBtnPressHandlers(longPress, press);

            _button.AddGameControlHandler(gameBtnId);
        }

         /// <summary>
         /// Subclasses override this to post other state names for the same enabled flag.
         /// </summary>
         virtual protected string GetState(bool isEnabled)
         {
             return isEnabled ? "up" : "dis";
         }

        public override void Enable(bool isEnabled)
        {
            // Touchability is set first, then the matching state is posted.
            IsTouchable = isEnabled;

            PostEvent(GetState(isEnabled));
        }
    }

    public abstract class GameComponentView
    {
        readonly WidgetNode _component;

        protected GameComponentView(WidgetNode component)
        {
            _component = component;
        }

        public abstract void Enable(bool isEnabled);

        virtual protected void PostEvent(string eventParam)
        {
            _component.PostStateMachineEvent(eventParam);
        }

        /// <summary>
        /// There is only a setter. true clears the node's Disabled flag and false sets it.
        /// </summary>
        protected virtual bool IsTouchable { set { _component.Disabled = !value; } }
    }

}
