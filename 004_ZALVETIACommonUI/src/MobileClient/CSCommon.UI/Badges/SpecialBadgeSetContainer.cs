/*
 * Lays out a set of special badges in five holder nodes found under a "Challenges" node and passes
 * them to the base set container through BadgeHolders. The holder fields are assigned in
 * InitializeComponents before the base call, so the base already sees them.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    [SceneResource("ChallengeShowroom/ShowroomPopup/SpecialBadgesScene.object")]
    public class SpecialBadgeSetContainer : BadgeSetContainer
    {
        public const int CountBadgesInSet = 5;
        
        #region scene components
        protected ControlNode _challenges;
        protected ControlNode _holder1;
        protected ControlNode _holder2;
        protected ControlNode _holder3;
        protected ControlNode _holder4;
        protected ControlNode _holder5;
        
        /// <summary>
        /// A new array is built on each read, in order Holder1 to Holder5, so index 0 is Holder1.
        /// </summary>
        protected override IReadOnlyList<ControlNode> BadgeHolders => new[]
        {
            _holder1, _holder2, _holder3, _holder4, _holder5
        };
        #endregion
        public SpecialBadgeSetContainer(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// The empty override means this set does no badge-count check of its own.
        /// </summary>
        protected override void ValidateBadgesCount(int badgesCount) { }

        #region scene components init & states managment
        protected override void InitializeComponents()
        {
            _challenges = _sceneObject.FindById<ControlNode>("Challenges");
            _holder1 = _challenges.FindById<ControlNode>("Holder1");
            _holder2 = _challenges.FindById<ControlNode>("Holder2");
            _holder3 = _challenges.FindById<ControlNode>("Holder3");
            _holder4 = _challenges.FindById<ControlNode>("Holder4");
            _holder5 = _challenges.FindById<ControlNode>("Holder5");
            base.InitializeComponents();
        }
        #endregion
    }
}
