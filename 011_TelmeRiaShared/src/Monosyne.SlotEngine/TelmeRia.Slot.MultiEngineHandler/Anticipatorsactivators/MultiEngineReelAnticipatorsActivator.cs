/*
 * Drives per-reel anticipation animations for a multi-engine machine, where each icon owns a
 * separate scene node for each reel. Start places a render entry for the reel's node at the slot
 * offset shifted by whole symbol widths, and records the icon and reel in _anticipatorsByReels.
 * Stop removes matching records and render entries, and AnimationDuration reads the start state's
 * length from a recorded node. The start and stop events are posted only at the edges: when no
 * other record holds the icon yet, and when the last record for it is gone. Engine must be set
 * before Start runs.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    internal class MultiEngineReelAnticipatorsActivator : IReelAnimationActivator
    {
        /// <summary>
        /// Maps an icon id to its nodes; Start uses the position in the list as the reel index.
        /// </summary>
        private readonly Dictionary<int, List<ControlNode>> _referencedObjects;
        /// <summary>
        /// Live anticipations, one record for each Start call that passed its lookups; Stop removes
        /// them.
        /// </summary>
        private readonly List<ReelAnticipatorInfo?> _anticipatorsByReels;
        private readonly AnimationNameConvention _animationConvention;
        private readonly IReferenceAnticipatorsRender _render;
        private readonly Vector2D _offset;

        public ReelEngine Engine { get; set; }

        public MultiEngineReelAnticipatorsActivator(Dictionary<int, List<ControlNode>> referencedObjects, AnimationNameConvention animationConvention,
            IReferenceAnticipatorsRender render, Vector2D offset)
        {
            _animationConvention = animationConvention;
            _render = render;
            _offset = offset;
            _referencedObjects = new Dictionary<int, List<ControlNode>>();
            _anticipatorsByReels = new List<ReelAnticipatorInfo?>();

            foreach (var pair in referencedObjects)
            {
                foreach (var node in pair.Value)
                {
                    // The wrapping result is not kept, so the stored lists hold the original nodes
                    // and events are posted on them directly.
                    Utils.WrapWithReferenceNode(node);
                }

                _referencedObjects.Add(pair.Key, pair.Value);
            }
        }

        public void Deinitialize()
        {
        }

        public void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (!_referencedObjects.TryGetValue(iconIndex, out var anticipators)) return;
            // A reel beyond the end of the icon's list has no node, so nothing is shown.
            if (anticipators.Count <= reelNum) return;
            var anticipator = anticipators.ElementAt(reelNum);
            // Example: with an offset of (100, 50) and a symbol width of 200, reel 2 is drawn at
            // (100 + 2 * 200, 50) = (500, 50).
            var reference = new ReferenceAnticipator
            {
                Anticipator = anticipator,
                Position = _offset + new Vector2D(reelNum * Engine.InternalConfig.SymbolSize.X, 0),
                Reel = reelNum
            };
            _render.Anticipators.Add(reference);

            // All is true on an empty list, so the first Start posts the start event; a later
            // Start for an icon already recorded on another reel does not.
            if (_anticipatorsByReels.All(a => a.HasValue && a.Value.IconId != iconIndex))
            {
                anticipator.PostStateMachineEvent(_animationConvention.GetStartStateName());
            }

            _anticipatorsByReels.Add(new ReelAnticipatorInfo(iconIndex, reelNum, anticipator));
        }

        public void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum) // iconIndex is the icon that landed on the reel 
        {
            // An iconIndex of -1 matches every record on the reel.
            var anticipators = _anticipatorsByReels.Where(a => a.HasValue && a.Value.ReelIndex == reelNum
                                                                          && (iconIndex == -1 || a.Value.IconId == iconIndex))
                .ToList();

            for (var index = 0; index < anticipators.Count; index++)
            {
                var anticipator = anticipators[index];
                if (anticipator == null) continue;
                _anticipatorsByReels.Remove(anticipator);
                var indicator = _render.Anticipators.FirstOrDefault(i => i.Anticipator == anticipator.Value.Anticipator &&
                                                                          i.Reel == reelNum);

                if (indicator != null)
                {
                    _render.Anticipators.Remove(indicator);
                }

                // The stop event goes out only once no record for this icon remains on any reel.
                if (_anticipatorsByReels.All(a => a.HasValue && a.Value.IconId != anticipator.Value.IconId))
                {
                    anticipator.Value.Anticipator.PostStateMachineEvent(_animationConvention.GetStopStateName());
                }
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Returns 0 when no record matches or when the node's state machine lacks the start
            // state.
            var anticipator = _anticipatorsByReels.FirstOrDefault(a => a.HasValue && a.Value.ReelIndex == reelNumber && (iconIndex == -1 || a.Value.IconId == iconIndex));
            if (anticipator != null)
            {
                var controlNode = anticipator.Value.Anticipator;
                var animationName = _animationConvention.GetStartStateName();
                if (controlNode.StateMachine.FindStateById(animationName) != null)
                {
                    return controlNode.GetStateActionDuration(animationName);
                }
            }

            return 0;
        }
    }

    internal class MultiEngineReferenceAnticipatorDto : ReferenceAnticipatorDto
    {
        /// <summary>
        /// Selects which engine's config supplies the reel count when the activators are built.
        /// </summary>
        public int EngineIndex;
    }
}
