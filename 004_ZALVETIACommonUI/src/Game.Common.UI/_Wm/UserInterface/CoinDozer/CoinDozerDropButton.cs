using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    /// <summary>
    /// One of the coin dozer's drop buttons (a drop position over the board): a click spins the button, shows the
    /// plain coin in its coin image and tells the page which position drops.
    /// </summary>
    public class CoinDozerDropButton
    {
        private readonly ControlNode _states;
        private readonly string _spinState;
        private readonly Action _showNormalCoin;
        private readonly Action<CoinDozerDropButton> _clicked;

        public CoinDozerDropButton(ButtonNode button, ControlNode states, string spinState, Action showNormalCoin,
            Action<CoinDozerDropButton> clicked, string position)
        {
            _states = states;
            _spinState = spinState;
            _showNormalCoin = showNormalCoin;
            _clicked = clicked;
            Position = position;

            button.Clicked += OnClicked;
        }

        /// <summary>The drop position the server knows the button by (DropCoinPosition's value).</summary>
        public string Position { get; }

        private void OnClicked()
        {
            _states.StateMachine.SendEvent(_spinState);
            _showNormalCoin?.Invoke();
            _clicked?.Invoke(this);
        }
    }
}
