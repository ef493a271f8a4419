/*
 * Supplies the frame control for a grid point, creating one only once. A cached control is
 * returned from the frame holder when one exists. Otherwise the factory creates a control, it is
 * placed at the pixel position computed from the point string and the reel symbol size, and it is
 * registered in the holder, which also adds it to the scene.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Factory;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using Monosyne;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Processor
{
    public class Slot369FrameItemProcessor
    {
        readonly IReelEngine _reelEngine;
        readonly ISlot369FrameControlFactory _controlFactory;
        readonly Slot369FrameHolder _frameHolder;

        public Slot369FrameItemProcessor(IReelEngine reelEngine,
                                        ISlot369FrameControlFactory controlFactory,
                                        Slot369FrameHolder frameHolder)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _frameHolder = frameHolder;
        }

        /// <summary>
        /// An existing control is returned as it is and is not repositioned, so a point maps to one
        /// control until the holder removes it.
        /// </summary>
        public async Task<Slot369FrameControl> GetOrPlaceControlAsync(string point, CancellationToken token)
        {
            if (_frameHolder.Has(point))
            {
                return _frameHolder.Get(point);
            }

            var control = await _controlFactory.CreateFrameAsync(token);
            control.TransformModel.Position = ConvertToVector(point);
            _frameHolder.Add(point, control);
            return control;
        }

        private Vector2D ConvertToVector(string point)
        {
            var symbolSize = _reelEngine.ReelConfig.SymbolSize;
            // Splitting into at most 3 parts ignores the prefix and reads the column and row. With
            // "P_2_1" and a symbol size of (200, 150), the result is (400, 150).
            var parts = point.Split(new[] { '_' }, 3);
            var i = symbolSize.X * int.Parse(parts[1]);
            var j = symbolSize.Y * int.Parse(parts[2]);
            return new Vector2D(i, j);
        }
    }
}
