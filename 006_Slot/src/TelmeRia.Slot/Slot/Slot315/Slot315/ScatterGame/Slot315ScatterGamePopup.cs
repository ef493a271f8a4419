/*
 * Scatter choice popup with at least three option buttons. InitializeComponents finds the buttons
 * by the "item_{0}" pattern and the labels on the first three. Initialize fills those labels and
 * creates a fresh completion source. WaitUserChoiceAsync hooks the clicks, awaits the first one or
 * a cancellation, then dims every button and plays "win" on the chosen one before returning its
 * index. The required order is InitializeComponents, then Initialize, then WaitUserChoiceAsync.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Renderers;

namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    [SlotResource("slot/popups/scatter/scene.object")]
    public class Slot315ScatterGamePopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Completed with the clicked button's index, or cancelled by the token or by CancelPopup.
        /// </summary>
        private TaskCompletionSource<int> _waitToken;

        /// <summary>
        /// Latch set by the first accepted click.
        /// </summary>
        private bool _isSelected;

        private TextRendererNode _text0;
        private TextRendererNode _text1;
        private TextRendererNode _text2;
        private TextRendererNode _text3;

        private IList<ButtonNode> _buttons;

        public Slot315ScatterGamePopup(ContainerNode node)
            : base(node)
        {
        }

        public void Initialize(Slot315ScatterGamePopupDto popupDto)
        {
            _text0.TextLineRenderer.Text = popupDto.FreeSpinsCount.ToString();
            _text1.TextLineRenderer.Text = popupDto.SuperSpinsCount.ToString();
            _text2.TextLineRenderer.Text = popupDto.CoinsPrizeMin.ToCommaSeparatedString();
            _text3.TextLineRenderer.Text = popupDto.CoinsPrizeMax.ToCommaSeparatedString();

            // A new source per Initialize call; a previous one is left as it was.
            _waitToken = new TaskCompletionSource<int>();
        }

        public async Task<int> WaitUserChoiceAsync(CancellationToken token)
        {
            for (var i = 0; i < _buttons.Count; i++)
            {
                // A per-iteration copy, so each handler reports its own button index rather than
                // the final loop value.
                var id = i;

                _buttons[i].Clicked += () => OnButtonClicked(id);
            }

            // Checked before registering, so an already cancelled token fails fast.
            token.ThrowIfCancellationRequested();

            int choice;
            // The registration is disposed after the wait, so a later cancellation no longer
            // touches the completed source.
            using (token.Register(() => _waitToken.TrySetCanceled()))
            {
                choice = await _waitToken.Task;
            }

            // The same token is passed to the win animation.
            await ShowChoiceAsync(choice, token);

            return choice;
        }

        private void OnButtonClicked(int id)
        {
            // Prevents re-clicks
            if (_isSelected)
            {
                return;
            }

            // If the source was already cancelled, TrySetResult has no effect, but the latch is
            // still set.
            _waitToken.TrySetResult(id);
            _isSelected = true;
        }

        private Task ShowChoiceAsync(int choice, CancellationToken token)
        {
            foreach (var button in _buttons)
            {
                button.PostStateMachineEvent("dim");
            }

            // Returns the task of the chosen button's "win" event, so the caller waits for that
            // animation.
            return _buttons[choice].PostStateMachineEventAsync("win", token);
        }

        public void CancelPopup()
        {
            // Null-safe for calls made before Initialize.
            _waitToken?.TrySetCanceled();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            var container = _sceneObject as ContainerNode;

            // Indexes 0 to 2 are read below, so fewer than three matches throws here.
            _buttons = container.FindAllByPattern<ButtonNode>("item_{0}");
            _text0 = _buttons[0].FindById<TextRendererNode>("win_text");
            _text1 = _buttons[1].FindById<TextRendererNode>("win_text");
            // The third button carries both prize labels, the minimum and the maximum.
            _text2 = _buttons[2].FindById<TextRendererNode>("prize_min");
            _text3 = _buttons[2].FindById<TextRendererNode>("prize_max");

            _sceneObject.PostStateMachineEvent("show");
        }
    }
}
