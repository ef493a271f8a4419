/*
 * Dims a configured set of icons while sticky cells cover part, but not all, of the reel grid, and
 * restores them once no respins remain. Initialize caches the first child node of each icon and
 * dims at once if the restart response already calls for it. Run then switches state, and
 * _isIconsDimmed keeps each event from being posted twice. Subclasses can replace both conditions.
 */
using TelmeRia.Slot.Components;
using ReelsEngine;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190DimmedIconsComponent : SlotComponent, IRunnerComponent
    {
        private readonly IList<ControlNode> _iconObjects = new List<ControlNode>();
        private readonly IList<int> _iconIds;

        /// <summary>
        /// Example: 3 lines by 5 reels gives 15 cells.
        /// </summary>
        private int TotalCellsCount =>
            MachineEnvironment.ReelEngine.ReelConfig.LineCount * MachineEnvironment.ReelEngine.ReelConfig.ReelCount;

        private bool _isIconsDimmed;
        private IIconModel _iconModel;

        public Slot190DimmedIconsComponent(IList<int> iconIds)
        {
            _iconIds = iconIds;
        }

        public override void Initialize()
        {
            base.Initialize();

            _iconModel = MachineEnvironment.ReelEngine.IconModel;

            foreach (var id in _iconIds)
            {
                _iconObjects.Add((ControlNode)_iconModel.Icon(id, false).Children.First());
            }

            if (IsNeedDim(MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse))
            {
                DimIcons(true);
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // If the icons are already dimmed, the else branch can still restore them when the
            // response needs dimming but has no respins left.
            if (IsNeedDim(CurrentResponse) && !_isIconsDimmed)
            {
                DimIcons(true);
            }
            else if (IsNeedReturn && _isIconsDimmed)
            {
                DimIcons(false);
            }
        }

        protected virtual bool IsNeedDim(SpinResponse response)
        {
            // With 15 cells, 4 sticky indexes dim the icons, while 0 or 15 do not.
            return response.StickyIndexes.Any() && response.StickyIndexes.Count < TotalCellsCount;
        }

        protected virtual bool IsNeedReturn => CurrentResponse.ReSpinCount == 0;

        private void DimIcons(bool value)
        {
            _isIconsDimmed = value;

            foreach (var icon in _iconObjects)
            {
                icon.PostStateMachineEvent(value ? "dimmed" : "default");
            }
        }
    }
}
