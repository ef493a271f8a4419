/*
 * Plays wild overlay animations for one reel engine. Start places a wild node on the icon's row
 * and posts animation events to its icon child. Stop moves that child to its default or cycle
 * state. AnimationDuration reads the timing from the matching state-machine state, and
 * Deinitialize detaches the nodes from their parents. Every public entry point acts only for icon
 * indexes found in the wild descriptors. Which icon child is addressed depends on the reel number
 * and on whether regular free spins are running.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot143
{
    internal class Slot143WildActivator : IReelAnimationActivator
    {
        /// <summary>
        /// State name used instead of the name convention whenever the animation number equals
        /// CycleAnimation.
        /// </summary>
        private const string CycleState = "cycle";
        /// <summary>
        /// Sentinel animation number that selects CycleState in Start and AnimationDuration, and
        /// skips repositioning in Start.
        /// </summary>
        private const int CycleAnimation = int.MaxValue;

        private readonly IReelAnimationNameConvention _nameConvention;
        private readonly SlotStateProvider _slotState;

        /// <summary>
        /// Icon descriptors whose IconIndex marks an icon as wild; any other icon index makes every
        /// entry point do nothing.
        /// </summary>
        private readonly IEnumerable<IconDescr> _wildIndexes;
        private readonly Vector2D _symbolSize;
        /// <summary>
        /// One array of wild nodes per reel, indexed by reel number; a null entry means the reel
        /// has no wilds.
        /// </summary>
        private readonly ControlNode[][] _wilds;
        private readonly ContainerNode _animIconHolder;

        public ReelEngine Engine { get; set; }

        public Slot143WildActivator(ControlNode[][] wilds, Vector2D symbolSize,
            ContainerNode animIconHolder, IEnumerable<IconDescr> wildIndexes,
            IReelAnimationNameConvention nameConvention, SlotStateProvider slotState)
        {
            _wilds = wilds;
            _symbolSize = symbolSize;
            _animIconHolder = animIconHolder;
            _wildIndexes = wildIndexes;
            _nameConvention = nameConvention;
            _slotState = slotState;
        }

        /// <summary>
        /// Detaches every wild node from a ContainerNode parent; nodes without such a parent are
        /// left as they are.
        /// </summary>
        public void Deinitialize()
        {
            for (int i = 0; i < _wilds.Length; i++)
            {
                if (_wilds[i] != null)
                {
                    for (int j = 0; j < _wilds[i].Length; j++)
                    {
                        var wildObject = _wilds[i][j];

                        if (wildObject?.Parent is ContainerNode containerNode)
                        {
                            containerNode.RemoveChild(wildObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posts both the generic event and the event suffixed with the icon id, so whichever of
        /// the two states the node defines receives it.
        /// </summary>
        protected void StartWildAnim(ControlNode wildObject, string animName, int iconIndex)
        {
            wildObject.PostStateMachineEvent(animName);
            wildObject.PostStateMachineEvent(animName + "_" + iconIndex);
        }

        // ReelAnimationActivator methods ///////////////////////////////////////////

        public void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (_wildIndexes.Any(p => p.IconIndex == iconIndex))
            {
                // given reel doesn't contain wilds
                if (reelNum >= _wilds.Length || iconIndex <= 0)
                {
                    return;
                }

                if (_wilds[reelNum] == null)
                {
                    return;
                }

                int index = GetWildIndex(_wilds[reelNum], iconIndex);

                var wild = _wilds[reelNum][index];
                if (wild != null)
                {
                    // animation can be cycle or default due to games rules
                    var iconNode = wild.FindById<ControlNode>(_nameConvention.GetIconName(GetIconId(reelNum)));
                    if(iconNode == null)
                    {
                        return;
                    }
                    // An animation number of -1 returns the icon to "default"; any other number
                    // puts it in the cycle state.
                    iconNode.PostStateMachineEvent(animationNum == -1 ? "default" : CycleState);
                }
            }
        }

        /// <summary>
        /// Looks up a state named after the animation, falling back to that name suffixed with the
        /// icon id, and returns the duration of its enter action in milliseconds; it returns 0 for
        /// non-wild icons, reels out of range, or when no state is found.
        /// </summary>
        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (_wildIndexes.Any(p => p.IconIndex == iconIndex))
            {
                int iconId = GetIconId(reelNumber);
                string animationName = animationNumber != CycleAnimation
                    ? _nameConvention.GetStartStateName(animationNumber)
                    : CycleState;

                if (reelNumber >= _wilds.Length)
                {
                    return 0;
                }

                // A reel without its own wilds borrows the first reel that has them, so a duration
                // can still be read from a shared wild object.
                var wildReels = _wilds[reelNumber] ?? _wilds.First(w => w != null);

                if (wildReels is null)
                {
                    return 0;
                }

                // Falls back to the wild node itself when it has no child named for the icon id.
                var iconNode =
                    wildReels[0].FindById<ControlNode>(_nameConvention.GetIconName(iconId)) ?? wildReels[0];

                var state = iconNode?.StateMachine.FindStateById<BaseState>(animationName) ??
                            iconNode?.StateMachine.FindStateById<BaseState>(animationName + "_" + iconId);
                if (state != null)
                {
                    return state.EnterAction.DurationInMilliseconds;
                }

                else
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Shows the wild for a wild icon landing at the given row. It attaches the node if needed,
        /// moves it to the row unless this is a cycle animation, then starts the animation on the
        /// icon child.
        /// </summary>
        public void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (_wildIndexes.Any(p => p.IconIndex == iconIndex))
            {
                // given reel doesn't contain wilds
                if (reelNum >= _wilds.Length || iconIndex <= 0)
                {
                    return;
                }

                string animName = animationNum != CycleAnimation
                    ? _nameConvention.GetStartStateName(animationNum)
                    : CycleState;
                int iconId = GetIconId(reelNum);

                if (_wilds[reelNum] == null)
                {
                    return;
                }

                int index = GetWildIndex(_wilds[reelNum], iconIndex);

                var wild = _wilds[reelNum][index];
                if (wild != null)
                {
                    // A node that is not yet initialized is added to the holder before it is
                    // animated.
                    if (!wild.IsInitialized)
                    {
                        _animIconHolder.AddChild(wild);
                    }

                    if (animationNum != CycleAnimation)
                    {
                        // The row offset is the symbol height times the row, for example 200 * 2 =
                        // 400. X is kept, because the column offset is carried by the node's
                        // Origin.
                        float yPosition = _symbolSize.Y * iconPosition;
                        wild.TransformModel.Position = new Vector2D(wild.TransformModel.Position.X, yPosition);
                    }

                    var iconNode = wild.FindById<ControlNode>(_nameConvention.GetIconName(iconId));
                    if (iconNode != null)
                    {
                        StartWildAnim(iconNode, animName, iconId);
                    }
                }
            }
        }

        /// <summary>
        /// During regular free spins this gives 20 - reel (reel 2 gives 18); otherwise it gives 15
        /// + reel (reel 2 gives 17).
        /// </summary>
        private int GetIconId(int reelNum)
        {
            if (_slotState.IsRegularFreespins)
            {
                return 20 - reelNum;
            }
            
            return 15 + reelNum;
        }

        /// <summary>
        /// Gives slot 0 for positive icon indexes and slot 1 otherwise, clamped to 0 when the reel
        /// has only one node. Start and Stop return early for iconIndex &lt;= 0, so they always get
        /// 0.
        /// </summary>
        private int GetWildIndex(ControlNode[] wilds, int iconIndex)
        {
            var index = iconIndex > 0
                ? 0
                : 1;

            return index >= wilds.Length
                ? 0
                : index;
        }
    }
}
