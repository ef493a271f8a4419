/*
 * Creates one Slot293FrameUiControl per line on demand inside the scene's jackpot_holder_ nodes
 * and caches it by line id. Show and Hide calls are forwarded to the cached control. Unload and
 * Dispose empty the holders and the cache, so later loads create fresh controls.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    public class Slot293JackpotFrameController : IJackpotFrameController, IDisposable
    {
        private readonly ISlotUiControlFactory _factory;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Lazy<IList<ControlNode>> _frameHolders;

        private readonly IDictionary<int, Slot293FrameUiControl> _frames = new Dictionary<int, Slot293FrameUiControl>();

        public Slot293JackpotFrameController ( ISlotSceneProvider scene, ISlotUiControlFactory factory, IGraphicsSlotParams slotParams )
        {
            _factory = factory;
            _slotParams = slotParams;
            // The holder lookup runs on first use rather than at construction; line i uses the
            // holder at list index i.
            _frameHolders = new Lazy<IList<ControlNode>>(() => scene.SlotScene.FindAllByPattern<ControlNode>("jackpot_holder_{0}", 0));
        }

        public async Task LoadFramesAsync(int lineId, int jackpotId, CancellationToken token)
        {
            // Loading depends only on the line, because the level is chosen later in Show through
            // the frame's state event.
            if (_frames.ContainsKey(lineId)) return;

            var control = await _factory.CreateAndInitializeAsync<Slot293FrameUiControl>(_frameHolders.Value[lineId]).WithCancellation(token);
            _frames.Add(lineId, control);
        }

        public void Show(int lineId, int jackpotId, bool isNew)
        {
            // Lines that were never loaded are ignored.
            if (_frames.ContainsKey(lineId))
            {
                // isNew true becomes idle false, which posts the show_text state; otherwise the
                // show_loop state is posted.
                _frames[lineId].Show(jackpotId, !isNew);
            }
        }

        public void Hide(int lineId)
        {
            if (_frames.ContainsKey(lineId))
            {
                _frames[lineId].Hide();
            }
        }

        public void Unload()
        {
            // Walks holders 0 to LineCount-1 from the slot params, which forces the holder lookup
            // even if no frame was loaded.
            for (var i = 0; i < _slotParams.LineCount; i++)
            {
                _frameHolders.Value[i].RemoveAllChildren();
            }

            // Emptying the cache keeps it in step with the emptied holders, so LoadFramesAsync
            // creates new controls next time.
            _frames.Clear();
        }

        public void Dispose()
        {
            Unload();
        }
    }
}
