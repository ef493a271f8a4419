/*
 * Shows one shared anticipation animation per icon across reels for a single-engine machine. The
 * constructor wraps each icon's node and keeps the wrapper. Start adds a render entry for the
 * wrapper at the reel's position and records the icon and reel; Stop removes records and render
 * entries for a reel; AnimationDuration reports how long the start state runs. State events are
 * posted on the wrapper's first child, and only when the first record of an icon appears or its
 * last one is removed. Start and Stop are virtual and the fields are protected, so subclasses can
 * change this flow.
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
    /// <summary>
    /// One live anticipation: the icon that triggered it, the reel it is shown on and the wrapper
    /// node drawn there. The activators' lists store it as a nullable value.
    /// </summary>
    public struct ReelAnticipatorInfo
    {
        public readonly int IconId;
        public readonly int ReelIndex;
        public readonly ControlNode Anticipator;

        public ReelAnticipatorInfo(int iconId, int reelIndex, ControlNode anticipator)
        {
            IconId = iconId;
            ReelIndex = reelIndex;
            Anticipator = anticipator;
        }
    }

    public class ReferenceAnticipatorsActivator : IReelAnimationActivator
    {
        /// <summary>
        /// Maps an icon id to the wrapper returned by Utils.WrapWithReferenceNode; every reel
        /// showing that icon shares the same wrapper.
        /// </summary>
        protected readonly Dictionary<int, ControlNode> _referencedObjects;
        protected readonly List<ReelAnticipatorInfo?> _anticipatorsByReels;
        protected readonly AnimationNameConvention _animationConvention;
        protected readonly IReferenceAnticipatorsRender _render;
        protected readonly Vector2D _offset;

        /// <summary>
        /// Must be set before Start, which reads the symbol width from its config.
        /// </summary>
        public ReelEngine Engine { get; set; }

        public ReferenceAnticipatorsActivator(Dictionary<int, ControlNode> referencedObjects, AnimationNameConvention animationConvention,
            IReferenceAnticipatorsRender render, Vector2D offset)
        {
            _animationConvention = animationConvention;
            _render = render;
            _offset = offset;
            _referencedObjects = new Dictionary<int, ControlNode>();
            _anticipatorsByReels = new List<ReelAnticipatorInfo?>();

            foreach (var pair in referencedObjects)
            {
                var reference = Utils.WrapWithReferenceNode(pair.Value);
                _referencedObjects.Add(pair.Key, reference);
            }
        }

        public void Deinitialize()
        {
        }

        public virtual void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (!_referencedObjects.ContainsKey(iconIndex)) return;
            var anticipator = _referencedObjects[iconIndex];
            // Several reels can show the same wrapper at once. Each reel gets its own render
            // entry, placed at _offset plus reelNum symbol widths along X.
            var reference = new ReferenceAnticipator
            {
                Anticipator = anticipator,
                Position = _offset + new Vector2D(reelNum * Engine.InternalConfig.SymbolSize.X, 0),
                Reel = reelNum
            };
            _render.Anticipators.Add(reference);

            // Example: starting icon 7 on reel 1 and then on reel 3 posts the start state ("show"
            // by default) only for reel 1, because the list is empty then; by the time reel 3
            // starts, a record for icon 7 already exists.
            if (_anticipatorsByReels.All(a => a.HasValue && a.Value.IconId != iconIndex))
            {
                anticipator.Children[0].PostStateMachineEvent(_animationConvention.GetStartStateName());
            }
            _anticipatorsByReels.Add(new ReelAnticipatorInfo(iconIndex, reelNum, anticipator));
        }

        public virtual void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)  // iconIndex is the icon that landed on the reel 
        {
            // The matches are copied with ToList so that records can be removed from
            // _anticipatorsByReels inside the loop; an iconIndex of -1 stops every icon on the
            // reel.
            var anticipators = _anticipatorsByReels.Where(a => a.HasValue && a.Value.ReelIndex == reelNum
                                                                          && (iconIndex == -1 || a.Value.IconId == iconIndex))
                .ToList();

            for (var index = 0; index < anticipators.Count; index++)
            {
                var anticipator = anticipators[index];
                if (anticipator == null) continue;
                // Remove compares the struct fields and drops the first record equal to this one.
                _anticipatorsByReels.Remove(anticipator);
                var indicator = _render.Anticipators.FirstOrDefault(i => i.Anticipator == anticipator.Value.Anticipator &&
                                                                          i.Reel == reelNum);

                if (indicator != null)
                {
                    _render.Anticipators.Remove(indicator);
                }

                // Continuing the example: stopping reel 1 leaves icon 7 recorded on reel 3, so the
                // animation keeps playing; stopping reel 3 afterwards posts the stop state.
                if (_anticipatorsByReels.All(a => a.HasValue && a.Value.IconId != anticipator.Value.IconId))
                {
                    anticipator.Value.Anticipator.Children[0].PostStateMachineEvent(_animationConvention.GetStopStateName());
                }
            }
        }
        
        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Takes the first record for the reel, matching any icon when iconIndex is -1. The
            // method returns 0 when nothing matches or when the start state is absent.
            var anticipator = _anticipatorsByReels.FirstOrDefault(a => a.HasValue && a.Value.ReelIndex == reelNumber && (iconIndex == -1 || a.Value.IconId == iconIndex));
            if (anticipator != null)
            {
                var controlNode = anticipator.Value.Anticipator.Children[0] as ControlNode;
                var animationName = _animationConvention.GetStartStateName();
                if (controlNode.StateMachine.FindStateById(animationName) != null)
                {
                    return controlNode.GetStateActionDuration(animationName);
                }
            }

            return 0;
        }
    }
}
