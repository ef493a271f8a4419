/*
 * Finds nudge candidates after a winning spin and hands them to a subclass to animate. Run exits
 * early when every win line is scatter or bonus, or when there are none. Otherwise it reduces the
 * winning icon positions to distinct reel numbers and scans those reels' visible rows for
 * configured nudging icons. FindNudgingItems then builds one nudge record per reel that shows
 * them. Initialize reads the reel and line counts and initializes the icon-operations and freeze
 * collaborators; Deinitialize tears them down before the base.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using TelmeRia.Slot.Slot.Slot109;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using ReelsEngine;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Core.ReelNetAPI.Model;
    using Slots.Common.Utils;
    using Components;
    using EnvironmentComponents;

    public abstract class Slot124NudgingComponent : EnvironmentComponent, IRunnerComponent
    {
        protected readonly IIconOperationsComponent _iconOperationsComponent;
        protected readonly ISlotActionsHelper _freezeComponent;

        protected int _reelCount;
        protected int _lineCount;

        /// <summary>
        /// Icon ids that count as nudging icons; IsNudgingIcon matches against them.
        /// </summary>
        private readonly IList<int> _nudgingIcons;

        #region Abstract members

        protected abstract void ProcessItems(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> nudgingItems);

        #endregion

        #region Properties

        protected virtual ReelEngine ReelEngine => MachineEnvironment.ReelEngine;

        /// <summary>
        /// Null when there is no current response; indexed as [reel][row].
        /// </summary>
        protected virtual List<List<int>> ViewReels => CurrentResponse?.ViewReels;

        protected virtual List<Line> WinLines => CurrentResponse.WinLines;

        /// <summary>
        /// True when there are no win lines or when every line is a scatter or bonus line.
        /// </summary>
        protected virtual bool IsNoWin => WinLines == null || WinLines.Count == 0 || WinLines.All(line => line.IsScatter || line.IsBonus);

        #endregion

        protected Slot124NudgingComponent(IIconOperationsComponent iconOperationsComponent, ISlotActionsHelper freezeComponent, IList<int> nudgingIcons)
        {
            _iconOperationsComponent = iconOperationsComponent;
            _freezeComponent = freezeComponent;

            _nudgingIcons = nudgingIcons;
        }

        public override void Initialize()
        {
            base.Initialize();

            _reelCount = ReelEngine.ReelConfig.ReelCount;
            _lineCount = ReelEngine.ReelConfig.LineCount;

            // Both collaborators depend on the machine environment, so they are initialized only
            // here and not in the constructor.
            _iconOperationsComponent.Initialize(MachineEnvironment);
            _freezeComponent.Initialize(MachineEnvironment.GameScene, MachineEnvironment.SoundsScene);
        }

        public override void Deinitialize()
        {
            _iconOperationsComponent.Deinitialize();
            _freezeComponent.Deinitialize();

            base.Deinitialize();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Returns without touching the awaiter, so the caller is not held when there is
            // nothing to nudge.
            if (IsNoWin)
            {
                return;
            }

            // Each winning icon position becomes its index modulo the reel count; with 5 reels,
            // index 7 maps to reel 2.
            int[] nudgingReels = WinLines
                .SelectMany(item => item.IconsIndexes)
                .Select(icon => icon % _reelCount)
                .Distinct()
                .ToArray();

            IList<Slot124NudgingData> nudgingItems = FindNudgingItems(ViewReels, nudgingReels);

            if (nudgingItems.Count == 0)
            {
                return;
            }

            ProcessItems(awaiter, nudgingItems);
        }

        protected IList<Slot124NudgingData> FindNudgingItems(List<List<int>> viewReels, IEnumerable<int> reels)
        {
            List<Slot124NudgingData> result = new List<Slot124NudgingData>();

            // Reels with no nudging icon add nothing; if a reel shows several different nudging
            // icons, the one in the highest row is kept.
            foreach (int reel in reels)
            {
                int nudgingIconIndex = 0;
                List<int> rows = new List<int>();

                for (int row = 0; row < _lineCount; row++)
                {
                    int icon = viewReels[reel][row];

                    if (IsNudgingIcon(icon))
                    {
                        rows.Add(row);
                        nudgingIconIndex = icon;
                    }
                }

                if (rows.Count != 0)
                {
                    result.Add(GetNudgingData(rows, reel, nudgingIconIndex));
                }
            }

            return result;
        }

        protected virtual bool IsNudgingIcon(int iconIndex)
        {
            return _nudgingIcons.Contains(iconIndex);
        }

        private Slot124NudgingData GetNudgingData(IList<int> rows, int reel, int nudgingIconIndex)
        {
            // Direction is the number of rows not showing the icon, made negative when the icon
            // reaches the bottom row. With 3 rows, icons on rows 1 and 2 give -1, an icon only on
            // row 0 gives 2, and a full column gives 0.
            int direction = _lineCount - rows.Count;

            if (rows.Last() == _lineCount - 1)
            {
                direction *= -1;
            }

            // A full column gives IsMovable false, and the setter marks the item as already
            // corrected.
            return new Slot124NudgingData
            {
                Reel = reel,
                Direction = direction,
                IsMovable = rows.Count != _lineCount,
                IconIndex = nudgingIconIndex
            };
        }
    }
}
