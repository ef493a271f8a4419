/*
 * Places windmill icon controls on the reel grid, at most one per point string. A point already in
 * the shared holder returns its existing control. Otherwise a new control is created through the
 * UI control factory, moved to its grid position and registered in the holder.
 */
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon {
    public class Slot369WindMillIconProcessor {
        
        private IReelEngine _reelEngine;
        private ISlotUiControlFactory _controlFactory;
        private Slot369WindMillHolder _holder;

        public Slot369WindMillIconProcessor(
            IReelEngine reelEngine,
            ISlotUiControlFactory controlFactory,
            Slot369WindMillHolder holder
        ) {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _holder = holder;
        }

        public async Task<Slot369WindMillControl> GetOrPlaceControlsAsync(string point, CancellationToken token) {
            if (_holder.Has(point)) {
                return _holder.Get(point);
            }
            
            // Creation takes the cancellation token, and the holder is updated only after creation
            // has returned a control.
            var control = await CreateWindMillAsync(token);
            control.TransformModel.Position = ConvertToVector(point);
            _holder.Add(point, control);
            return control;
        }
        
        private Task<Slot369WindMillControl> CreateWindMillAsync(CancellationToken token) {
            return _controlFactory.CreateAndInitializeAsync<Slot369WindMillControl>(token).WithCancellation(token);
        }
        
        /// <summary>
        /// Scales the column and row indices by the reel symbol size, e.g. "a_2_1" with a symbol
        /// size of (100, 120) gives (200, 120).
        /// </summary>
        private Vector2D ConvertToVector(string point)
        {
            var symbolScaleByColumn = _reelEngine.ReelConfig.SymbolSize;
            string[] splitted = point.Split(new char[] {'_'}, 3);
            var posX = symbolScaleByColumn.X * int.Parse(splitted[1]);
            var posY = symbolScaleByColumn.Y * int.Parse(splitted[2]);
            return new Vector2D(posX, posY);
        }
    }
}
