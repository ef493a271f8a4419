/*
 * Keeps each win-frame control in one of two holders, keyed by its position string: a static
 * holder and an animated holder. A control is first placed in the static holder, moved to the
 * animated holder while its win animation plays, and moved back afterwards. New controls come from
 * the frame factory, and their position is derived from the key and the reel symbol size.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Factory;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui
{
    public class Slot369WinFrameControlProcessor
    {
        private IReelEngine _reelEngine;
        private ISlot369FrameControlFactory _controlFactory;
        private Slot369WinFrameHolder _winFrameHolder;
        private Slot369AnimWinFrameHolder _animWinFrameHolder;

        public Slot369WinFrameControlProcessor(
            IReelEngine reelEngine, 
            ISlot369FrameControlFactory controlFactory,
            Slot369WinFrameHolder winFrameHolder,
            Slot369AnimWinFrameHolder animWinFrameHolder)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _winFrameHolder = winFrameHolder;
            _animWinFrameHolder = animWinFrameHolder;
        }

        /// <summary>
        /// When the point is already in the static holder, that control is returned and level is
        /// ignored. Otherwise a new control of that level is created, positioned and registered.
        /// </summary>
        public async Task<Slot369WinFrameControl> GetOrPlaceWinControlAsync(string point, int level, CancellationToken token)
        {
            if(_winFrameHolder.Has(point))
            {
                return _winFrameHolder.Get(point);
            }

            // The factory creates the control. It is then placed at the cell computed from the
            // point and stored under that point.
            var control = await _controlFactory.CreateWinFrameAsync(level, token);
            ((AbstractNode)control).TransformModel.Position = ConvertToVector(point);
            _winFrameHolder.Add(point, control);
            
            return control;
        }

        /// <summary>
        /// The point must be in the animated holder. The same control object moves to the static
        /// holder and is removed from the animated one without being disposed.
        /// </summary>
        public void ReplaceWinFrameToStatic(string point)
        {
            var control = _animWinFrameHolder.Get(point);
            _winFrameHolder.Add(point, control);
            _animWinFrameHolder.RemoveNoDispose(point);
        }

        /// <summary>
        /// The point must be in the static holder. The control is moved, not recreated, so its text
        /// and animation state stay as they are.
        /// </summary>
        public void ReplaceWinFrameToAnim(string point)
        {
            var control = _winFrameHolder.Get(point);
            _animWinFrameHolder.Add(point, control);
            _winFrameHolder.RemoveNoDispose(point);
        }

        private Vector2D ConvertToVector(string point)
        {
            var size = _reelEngine.ReelConfig.SymbolSize;
            // The point has the form prefix_x_y, e.g. "p_2_1" with a symbol size of 150 by 120
            // gives (300, 120). A key with fewer parts or with non-numeric parts makes the index
            // or int.Parse throw.
            var parts = point.Split(new[] { '_' }, 3);
            var x = size.X * int.Parse(parts[1]);
            var y = size.Y * int.Parse(parts[2]);

            return new Vector2D(x, y);
        }
    }
}
