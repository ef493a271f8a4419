using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>
    /// Plays the wild of a reel on that reel's wild node (wilds[reel]): the animation number's state when started, the
    /// cycle state for the looping animation shown while the win lines play, the initial state when stopped.
    /// </summary>
    public class WildActivator : IReelAnimationActivator
    {
        /// <summary>The animation number of the looping animation shown while the win lines play.</summary>
        public const int CycleAnimation = int.MaxValue;
        protected const string CycleState = "cycle";
        protected const string InitState = "init";

        protected readonly ControlNode[] _wilds;
        protected readonly IReelAnimationNameConvention _nameConvention;

        public WildActivator(ControlNode[] wilds, IReelAnimationNameConvention nameConvention)
        {
            _wilds = wilds ?? new ControlNode[0];
            _nameConvention = nameConvention;
        }

        public ReelEngine Engine { get; set; }

        public virtual void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            var wild = GetWild(reelNumber);
            if (wild == null)
            {
                return;
            }

            wild.Visible = true;
            wild.PostStateMachineEvent(GetStateName(animationNumber));
        }

        public virtual void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            GetWild(reelNumber)?.PostStateMachineEvent(InitState);
        }

        public virtual float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            var wild = GetWild(reelNumber) ?? _wilds.FirstOrDefault(w => w != null);
            return wild?.StateMachine.FindStateById(GetStateName(animationNumber))?.EnterAction?.DurationInMilliseconds ?? 0;
        }

        /// <summary>Sends every wild back to its initial state, hidden (its node stays for the next start).</summary>
        public virtual void Deinitialize()
        {
            foreach (var wild in _wilds.Where(wild => wild != null))
            {
                wild.PostStateMachineEvent(InitState);
                wild.Visible = false;
            }
        }

        protected ControlNode GetWild(int reelNumber) => reelNumber >= 0 && reelNumber < _wilds.Length ? _wilds[reelNumber] : null;

        protected string GetStateName(int animationNumber) =>
            animationNumber == CycleAnimation || _nameConvention == null ? CycleState : _nameConvention.GetStartStateName(animationNumber);
    }
}
