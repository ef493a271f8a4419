/*
 * Draws idle animations for slot 210's tall icons in an extra icons node added under a named
 * container. When a reel stops, it finds runs of tall icons in the view reels and starts each
 * icon's idle state. If any of the three cells an icon covers is part of a win line, the icon is
 * added to the drawable list and wrapped in an IdleIconViewStateController. Win presentation can
 * then hide the icons on a given line and restore them with ResetIcons. Entering the make-request
 * state clears everything. Initialize must run before any reel stops, since it creates the node.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation
{
    internal class Slot210IdleIconsHolderComponent : SlotComponent, IIdleIconsAnimator
    {
        private readonly string _iconsHolderName;
        private readonly ISlot210Helper _helper;
        private readonly List<IdleIconViewStateController> _descriptors;
        private IconsNode _iconsScene;

        public Slot210IdleIconsHolderComponent(ISlot210Helper helper, string iconsHolderName)
        {
            _helper = helper;
            _iconsHolderName = iconsHolderName;
            _descriptors = new List<IdleIconViewStateController>();
        }

        public override void Initialize()
        {
            base.Initialize();
            _iconsScene = new IconsNode(MachineEnvironment.Game) { DrawOrder = 100 };
            MachineEnvironment.SlotScene.FindById<ContainerNode>(_iconsHolderName).AddChild(_iconsScene);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.ReelEngine.ReelStoped += OnReelStoped;
            GameStateMachine.MakeRequest.Entering += ClearIdleIcons;
        }

        public override void Unsubscribe()
        {
            // GameStateMachine may be null at this point, in which case only the reel handler is
            // detached.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Entering -= ClearIdleIcons;
            }

            MachineEnvironment.ReelEngine.ReelStoped -= OnReelStoped;
            base.Unsubscribe();
        }

        /// <summary>
        /// Each controller checks its own cells, so only icons touching winIndexes move off screen.
        /// </summary>
        public void HideIdleAnimationForWinLine(IReadOnlyList<int> winIndexes)
        {
            foreach (var item in _descriptors)
            {
                item.UpdateIcon(winIndexes);
            }
        }

        public void ResetIcons()
        {
            foreach (var item in _descriptors)
            {
                item.ResetIcon();
            }
        }

        private void OnReelStoped(int reelIndex)
        {
            var icons = GetTallIconsOnReel(reelIndex);
            if (icons.Any())
            {
                foreach (var iconPlacement in icons)
                {
                    // A run at the top with fewer than three cells is treated as a tall icon cut
                    // off above the view, so its start line goes negative. Count 2 at row 0 gives
                    // line -1, covering rows -1, 0 and 1; Count 1 gives -2.
                    var line = iconPlacement.Count < 3 && iconPlacement.FirstLine == 0
                        ? iconPlacement.Count - 3
                        : iconPlacement.FirstLine;
                    var iconId = iconPlacement.IconId;
                    // Ids below 26 are raised by 26 before the icon model lookup; for example, 5
                    // becomes 31.
                    if (iconId < 26)
                    {
                        iconId = iconId + 26;
                    }

                    var icon = MachineEnvironment.ReelEngine.IconModel.Icon(iconId, true);
                    icon.Children[0].PostStateMachineEvent("idle");

                    // On reels listed in ShortReels the helper gets the line one lower, while the
                    // cell indexes below still use the unshifted line.
                    var iconLine = Slot210Constants.ShortReels.Contains(reelIndex) ? line - 1 : line;
                    var iconInfo = _helper.GetIconInfo(reelIndex,
                        iconLine,
                        iconId);
                    var iconIndexes = GetIconIndexes(reelIndex, line);
                    if (IsParticipateInWinLines(iconIndexes))
                    {
                        _iconsScene.DrawableIcons.Add(iconInfo);
                        // The controller gets the index of the entry just added (Count - 1) so it
                        // can replace that exact slot later.
                        _descriptors.Add(new IdleIconViewStateController(_iconsScene.DrawableIcons, _iconsScene.DrawableIcons.Count - 1, iconIndexes));
                    }
                }
            }
        }

        /// <summary>
        /// True when any of the icon's cells appears among the icon indexes of the current
        /// response's win lines.
        /// </summary>
        private bool IsParticipateInWinLines(IReadOnlyList<int> iconIndexes)
        {
            var uniqIndexes = CurrentResponse.WinLines.SelectMany(l => l.IconsIndexes).Distinct();
            return iconIndexes.Any(x => uniqIndexes.Contains(x));
        }

        /// <summary>
        /// Cells are numbered row by row: reel + row * ReelCount. With 5 reels, reel 2 and line -1,
        /// this gives -3, 2 and 7.
        /// </summary>
        private IReadOnlyList<int> GetIconIndexes(int reelIndex, int line)
        {
            var result = new List<int>();
            for (var i = 0; i < 3; i++)
            {
                result.Add(reelIndex + ((line + i) * MachineEnvironment.ReelConfig.ReelCount));
            }

            return result;
        }

        /// <summary>
        /// Scans the reel from top to bottom, grouping consecutive equal tall ids into runs. A
        /// non-tall symbol ends a run, and a different tall id starts a new one. For example, [A,
        /// A, x, A] gives (0, A, 2) and (3, A, 1).
        /// </summary>
        private List<IconPlacementDescription> GetTallIconsOnReel(int index)
        {
            var reel = CurrentResponse.ViewReels[index];
            IconPlacementDescription currentIcon = null;
            var icons = new List<IconPlacementDescription>();
            for (var i = 0; i < reel.Count; i++)
            {
                if (Slot210Constants.TallIconsIds.Contains(reel[i]))
                {
                    if (currentIcon == null)
                    {
                        currentIcon = new IconPlacementDescription { FirstLine = i, Count = 1, IconId = reel[i] };
                        icons.Add(currentIcon);
                    }
                    else if (currentIcon.IconId == reel[i])
                    {
                        currentIcon.Count++;
                    }
                    else
                    {
                        currentIcon = new IconPlacementDescription { FirstLine = i, Count = 1, IconId = reel[i] };
                        icons.Add(currentIcon);
                    }
                }
                else
                {
                    currentIcon = null;
                }
            }

            return icons;
        }

        /// <summary>
        /// Controllers are dropped first. Each drawn icon's first child is sent "default" before
        /// the list is emptied, so the next spin starts with no idle icons.
        /// </summary>
        private void ClearIdleIcons()
        {
            _descriptors.Clear();
            if (_iconsScene.DrawableIcons.Any())
            {
                foreach (var iconInfo in _iconsScene.DrawableIcons)
                {
                    iconInfo.Icon.Children[0].PostStateMachineEvent("default");
                }

                _iconsScene.DrawableIcons.Clear();
            }
        }
    }
}
