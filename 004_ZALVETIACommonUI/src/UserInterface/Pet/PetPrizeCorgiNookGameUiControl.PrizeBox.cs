/*
 * Wraps one prize box. On construction it subscribes to the box button and forwards each click,
 * with its fixed box number, to the callback from the owning control. It animates by posting its
 * own state name to the pick-prize state machine that all boxes share. HideGift,
 * DisableClickOnPrizeBox and Dispose each detach the click handler.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Buttons;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    public partial class PetPrizeCorgiNookGameUiControl
    {
        private class PrizeBox : IDisposable
        {
            /// <summary>
            /// Shared with every other box; _state selects which pick animation this box triggers.
            /// </summary>
            private readonly ControlNode _pickPrizeStates;
            private readonly string _state;
            private readonly ButtonNode _boxButton;
            private readonly Action<int> _onBoxClick;
            private readonly ControlNode _giftState;
            /// <summary>
            /// The number reported on click, 1-based as set by the owner.
            /// </summary>
            private readonly int _boxIndex;

            public PrizeBox(ControlNode pickPrizeStates
                , string state
                , ButtonNode boxButton
                , Action<int> onBoxClick
                , ControlNode giftState
                , int boxIndex)
            {
                _pickPrizeStates = pickPrizeStates;
                _state = state;
                _boxButton = boxButton;
                _onBoxClick = onBoxClick;
                _giftState = giftState;
                _boxIndex = boxIndex;

                _boxButton.Clicked += OnBoxClicked;
            }

            private void OnBoxClicked()
            {
                // A null callback makes clicks do nothing.
                _onBoxClick?.Invoke(_boxIndex);
            }

            public Task StartAnimationPickPrize(CancellationToken cancellationToken)
            {
                return _pickPrizeStates.PostStateMachineEventAsync(_state, cancellationToken);
            }
            
            public void HideGift()
            {
                // Empties the gift first, then stops further clicks on this box.
                _giftState.PostStateMachineEvent(PetPrizeCorgiNookGameUiControl.States.Empty);
                DisableClickOnPrizeBox();
            }
            
            public void DisableClickOnPrizeBox()
            {
                _boxButton.Clicked -= OnBoxClicked;
            }

            public void Dispose()
            {
                _boxButton.Clicked -= OnBoxClicked;
            }
        }

    }
}
