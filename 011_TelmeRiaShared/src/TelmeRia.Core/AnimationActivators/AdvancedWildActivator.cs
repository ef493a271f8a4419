using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>
    /// Plays the wilds of the reels on wild objects put over them (wilds[reel] holds the reel's wild objects): starting a
    /// wild moves its object to the wild's line and plays the animation's state on the wild's icon node, stopping it sends
    /// the node back to its initial state.
    /// </summary>
    public class AdvancedWildActivator : IReelAnimationActivator
    {
        /// <summary>The animation number of the looping animation shown while the win lines play.</summary>
        public const int CycleAnimation = WildActivator.CycleAnimation;
        protected const string CycleState = "cycle";
        protected const string InitState = "init";

        protected readonly ContainerNode[][] _wilds;
        protected readonly IReelAnimationNameConvention _nameConvention;
        protected readonly IEnumerable<IconDescr> _wildIndexes;
        protected readonly Vector2D _symbolSize;
        protected readonly ContainerNode _animIconHolder;

        public AdvancedWildActivator(ContainerNode[][] wilds, IReelAnimationNameConvention nameConvention, IEnumerable<IconDescr> wildIndexes,
            Vector2D symbolSize, ContainerNode animIconHolder)
        {
            _wilds = wilds ?? new ContainerNode[0][];
            _nameConvention = nameConvention;
            _wildIndexes = wildIndexes ?? Enumerable.Empty<IconDescr>();
            _symbolSize = symbolSize;
            _animIconHolder = animIconHolder;
        }

        public ReelEngine Engine { get; set; }

        /// <summary>Whether the wild's icon node is named after the next icon id (the animated wild of a static one).</summary>
        protected virtual bool IsNeedIncrement => true;

        /// <summary>Whether the wild object is moved to the wild's line for the cycle animation too.</summary>
        protected virtual bool IsNeedOffsetAllTime => false;

        public virtual void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (!IsWild(iconIndex) || reelNum >= _wilds.Length || _wilds[reelNum] == null)
            {
                return;
            }

            if (IsNeedIncrement)
            {
                iconIndex++;
            }

            var wildIndex = GetWildIndex(_wilds[reelNum], iconIndex, iconPosition);
            var wild = _wilds[reelNum][wildIndex];
            if (wild == null)
            {
                return;
            }

            if (wild.Parent == null)
            {
                _animIconHolder?.AddChild(wild);
            }

            if (animationNum != CycleAnimation || IsNeedOffsetAllTime)
            {
                wild.TransformModel.Position = new Vector2D(wild.TransformModel.Position.X, _symbolSize.Y * iconPosition);
            }

            wild.Visible = true;
            var iconNode = FindIconNode(wild, iconIndex);
            if (iconNode != null)
            {
                StartWildAnim(iconNode, GetStateName(animationNum), iconIndex);
            }

            OnStarted(reelNum, iconPosition, iconIndex, animationNum);
        }

        public virtual void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (!IsWild(iconIndex) || reelNum >= _wilds.Length || _wilds[reelNum] == null)
            {
                return;
            }

            if (IsNeedIncrement)
            {
                iconIndex++;
            }

            var wild = _wilds[reelNum][GetWildIndex(_wilds[reelNum], iconIndex, iconPosition)];
            var iconNode = wild == null ? null : FindIconNode(wild, iconIndex);
            if (iconNode == null)
            {
                return;
            }

            iconNode.StateMachine.SendEvent(new ParamEvent<string>(InitState));
            OnStoped(reelNum, iconPosition, iconIndex, animationNum);
        }

        public virtual float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (!IsWild(iconIndex) || _wilds.Length == 0)
            {
                return 0;
            }

            if (IsNeedIncrement)
            {
                iconIndex++;
            }

            var reelWilds = reelNumber < _wilds.Length && _wilds[reelNumber] != null ? _wilds[reelNumber] : _wilds.FirstOrDefault(w => w != null);
            var wild = reelWilds?[GetWildIndex(reelWilds, iconIndex, iconPosition)];
            var iconNode = wild == null ? null : FindIconNode(wild, iconIndex);
            if (iconNode == null)
            {
                return 0;
            }

            var stateName = GetStateName(animationNumber);
            var state = iconNode.StateMachine.FindStateById(stateName + "_" + iconIndex) ?? iconNode.StateMachine.FindStateById(stateName);
            return state?.EnterAction?.DurationInMilliseconds ?? 0;
        }

        public virtual void Deinitialize()
        {
            foreach (var wild in _wilds.Where(reel => reel != null).SelectMany(reel => reel).Where(wild => wild != null))
            {
                (wild.Parent as ContainerNode)?.RemoveChild(wild);
            }
        }

        /// <summary>Plays the animation's state, and its state for this icon where the node has one.</summary>
        protected virtual void StartWildAnim(ControlNode wildObject, string animName, int iconIndex)
        {
            wildObject.PostStateMachineEvent(animName);
            wildObject.PostStateMachineEvent(animName + "_" + iconIndex);
        }

        protected virtual void OnStarted(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
        }

        protected virtual void OnStoped(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
        }

        /// <summary>Which of the reel's wild objects shows this icon: the first that has a node for it, else the first.</summary>
        protected virtual int GetWildIndex(ContainerNode[] wilds, int iconIndex, int iconPosition = 0)
        {
            for (var i = 0; i < wilds.Length; i++)
            {
                if (wilds[i] != null && _nameConvention != null && wilds[i].FindById<ControlNode>(_nameConvention.GetIconName(iconIndex)) != null)
                {
                    return i;
                }
            }

            return 0;
        }

        protected bool IsWild(int iconIndex) => _wildIndexes.Any(wild => wild.IconIndex == iconIndex);

        protected string GetStateName(int animationNumber) =>
            animationNumber == CycleAnimation || _nameConvention == null ? CycleState : _nameConvention.GetStartStateName(animationNumber);

        protected ControlNode FindIconNode(ContainerNode wild, int iconIndex) =>
            (_nameConvention == null ? null : wild.FindById<ControlNode>(_nameConvention.GetIconName(iconIndex))) ?? wild as ControlNode;
    }
}
