/*
 * Drives one frame's scene object by posting named state machine events built from the frame id.
 * For example, Win(2) posts "win_2" and JackpotAsync(1, 0, token) posts "jackpot_1_0".
 * InitializeComponents must run before any other method, because it sets the root node that every
 * method posts through. It also collects the amount text nodes, which the win methods overwrite
 * before posting.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot308.Frames
{
    [NotUniquePerMoment(30)]
    [SlotResource("slot/frames/scene.object")]
    class Slot308FrameUiControl : UiControl
    {
        ControlNode _root;
        IReadOnlyList<BitmapTextNode> _texts;

        public Slot308FrameUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)(object)_sceneObject;
            // Every node with this id is kept, and the win methods write the same amount into each
            // of them.
            _texts = _root.FindAllById<BitmapTextNode>("txt_value");
        }

        public void Static(int frameId)
        {
            _root.PostStateMachineEvent($"static_{frameId}");
        }

        public void Show(int frameId)
        {
            _root.PostStateMachineEvent($"show_{frameId}");
        }

        public Task ShowAsync(int frameId, CancellationToken token)
        {
            return _root.PostStateMachineEventAsync($"show_{frameId}", token);
        }

        public void Win(int frameId)
        {
            _root.PostStateMachineEvent($"win_{frameId}");
        }

        public Task WinAsync(int frameId, string value, CancellationToken token)
        {
            // The amount is written before the event is posted, so the win state shows the new
            // value rather than the previous one.
            _texts.ForEach(x => x.TextLineRenderer.Text = value);
            return _root.PostStateMachineEventAsync($"win_{frameId}", token);
        }

        /// <summary>
        /// Takes no frame id: every frame posts the same "big_win" event.
        /// </summary>
        public Task InstantWinAsync(string value, CancellationToken token)
        {
            _texts.ForEach(x => x.TextLineRenderer.Text = value);
            return _root.PostStateMachineEventAsync("big_win",  token);
        }

        public Task JackpotAsync(int frameId, int level, CancellationToken token)
        {
            return _root.PostStateMachineEventAsync($"jackpot_{frameId}_{level}", token);
        }

        public void Hide()
        {
            // "default" is the event used to leave any shown, win or jackpot state.
            _root.PostStateMachineEvent("default");
        }
    }
}
