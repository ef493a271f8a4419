/*
 * Finds the progressive icons that landed on the free-spin engines in a spin, capped at how many
 * still count toward the goal. Engines are visited in the configured pass order. The allowance,
 * progressiveSize minus currentProgress from the previous response, is spent across them, so later
 * engines only get what earlier ones left. Each hit comes back with its reel engine index and the
 * screen position of that engine's icon holder parent, for the fly animation.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using Slots.Common.API.Model.Machine;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    internal class Slot119ProgressiveParser
    {
        private readonly MultiEngineResponseHolder _responseHolder;
        private readonly MultiReelEngines _multiReelEngines;
        private readonly Slot119ProgressiveStateHelper _progressiveStateHelper;
        private readonly int _progressiveIconId;
        private readonly int[] _enginesPassOrder;

        public Slot119ProgressiveParser(MultiEngineResponseHolder responseHolder, MultiReelEngines multiReelEngines,
            Slot119ProgressiveStateHelper progressiveStateGetter, int progressiveIconId, int[] enginesPassOrder)
        {
            _responseHolder = responseHolder;
            _multiReelEngines = multiReelEngines;
            _progressiveStateHelper = progressiveStateGetter;
            _progressiveIconId = progressiveIconId;
            _enginesPassOrder = enginesPassOrder;
        }

        /// <summary>
        /// Returns null, never an empty list, when the previous response already finished the
        /// progress or no engine yields an icon. Example: size 10 and progress 7 give 3. If the
        /// first engine in pass order shows 2 icons and the next shows 4, the first contributes 2
        /// and the second only its first 1.
        /// </summary>
        public List<IconAnimationInfo> GetProgressiveIcons(SpinResponse current, SpinResponse previous)
        {
            if (_progressiveStateHelper.IsEndOfProgressReached(previous))
            {
                return null;
            }
            ProgressiveState progressiveState = _progressiveStateHelper.GetProgressiveState(previous);
            int toCollect = progressiveState.progressiveSize - progressiveState.currentProgress;

            List<IconAnimationInfo> result = null;
            foreach (int i in _enginesPassOrder)
            {
                // Engines not active for the current response are skipped and spend none of the
                // allowance.
                if (_progressiveStateHelper.IsProgressiveEngineActive(current, i))
                {
                    IconAnimationInfo iconAnimationInfo = GetProgressiveIcons(_responseHolder.SubViewReels[i], i, toCollect);
                    if (iconAnimationInfo != null)
                    {
                        toCollect -= iconAnimationInfo.Icons.Count;
                        if (result == null)
                        {
                            result = new List<IconAnimationInfo>();
                        }
                        result.Add(iconAnimationInfo);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Scans reel by reel (i is the reel, j the row) and keeps matches until the limit runs
        /// out. The limit is a local copy, so the caller subtracts the returned count itself. A
        /// limit of 0 or less yields null.
        /// </summary>
        private IconAnimationInfo GetProgressiveIcons(List<List<int>> viewReels, int engineIndex, int limit)
        {
            List<IconIndex> icons = null;
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    int iconId = viewReels[i][j];
                    if (iconId == _progressiveIconId)
                    {
                        if (limit-- > 0)
                        {
                            if (icons == null)
                            {
                                icons = new List<IconIndex>();
                            }
                            icons.Add(new IconIndex(i, j, iconId));
                        }
                    }
                }
            }
            if (icons == null)
            {
                return null;
            }

            // The holder position is taken from the node's parent transform, not from the node
            // itself.
            AbstractNode holder = _multiReelEngines.ReelEngines[engineIndex].IconRenderObject.Node;
            IconAnimationInfo result = new IconAnimationInfo
            {
                ReelEngineIndex = engineIndex,
                Icons = icons,
                HolderPosition = holder.Parent.TransformModel.Position
            };
            return result;
        }
    }
}
