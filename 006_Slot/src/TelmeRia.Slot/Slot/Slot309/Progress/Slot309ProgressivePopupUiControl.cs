/*
 * Popup layout for the progressive feature, loaded from the respin progression scene resource.
 * Every operation finds a named node in the scene object by id, such as character state machines,
 * jackpot texts, highlights, the close button and the page, and then posts a state machine event
 * or sets text. The per-item ids are inserted into the node names.
 */
namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UserInterface;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Helpers;
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Utils;
    using global::Core.Utils;

    [SlotResource("slot/popups/respin_progression/scene.object")]
    public class Slot309ProgressivePopupUiControl : PopupV3Layout<Unit>
    {
        private const string AverageBetNode = "average_bet";

        private const string CloseBtnNode = "close_btn_container";
        private const string CloseBtnChildNode = "close_btn";

        /// <summary>
        /// For example, id 3 resolves to "character_3_sm". The text and highlight lookups follow
        /// the same pattern.
        /// </summary>
        private AbstractNode GetCharacterObjectById(int id)
        {
            return _sceneObject.FindById<AbstractNode>($"character_{id}_sm");
        }

        private BitmapTextNode GetCharacterJackpotById(int id)
        {
            return _sceneObject.FindById<BitmapTextNode>($"jp_txt_{id}");
        }

        public Slot309ProgressivePopupUiControl(ContainerNode node) : base(node)
        {
        }

        public void SetItemState(int id, string stateName)
        {
            var characterObject = GetCharacterObjectById(id);
            // Ids without a matching character node are ignored. The same applies to jackpot texts
            // in SetItemJackpotValue.
            characterObject?.PostStateMachineEvent(stateName);
        }

        public void SetItemJackpotValue(int id, long value)
        {
            var jackpot = GetCharacterJackpotById(id);
            if (jackpot != null)
            {
                jackpot.TextLineRenderer.Text = value.ToShortenedStringEx();
            }
        }

        public void SetAverageBet(string betText)
        {
            _sceneObject.FindById<AbstractTextRendererNode>(AverageBetNode).TextRenderer.Text = betText;
        }

        public void SetCloseButtonAppearance(bool show)
        {
            _sceneObject.FindById<ControlNode>(CloseBtnNode).PostStateMachineEvent(show ? "show" : "default");
        }

        public async Task WaitCloseButtonPress(CancellationToken token)
        {
            var closeBtnChildNode = _sceneObject.FindById<AbstractButtonNode>(CloseBtnChildNode);
            try
            {
                // This completes on the first click of the inner button, and the handler is
                // removed afterwards. Cancellation is swallowed.
                await TaskUtils.FromEvent(e => closeBtnChildNode.Clicked += e, e => closeBtnChildNode.Clicked -= e, token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // The popup closes whether the button was pressed or the wait was cancelled.
                Close();
            }
        }

        public Task SetItemStateAsync(int id, string stateName, CancellationToken token)
        {
            return GetCharacterObjectById(id).PostStateMachineEventAsync(stateName, token);
        }

        public Task ShowWinTopJackpotAnimationAsync(CancellationToken token)
        {
            return _sceneObject.FindById<ControlNode>("page").PostStateMachineEventAsync("win", token);
        }

        public void RunRandomCharacterAnimation(int id)
        {
            // Plays the highlight on one character. This is called repeatedly during the
            // random-choice cycle.
            _sceneObject.FindById<ControlNode>($"highLight_{id}").PostStateMachineEvent("anim");
        }
    }
}
