/*
 * Binds one scratch field of the scratch-card popup to its scene nodes and passes them, with the
 * event names for its animations, to ScratchItemHolderUiControlBase through overridden properties.
 * InitializeComponents finds scratchField and scratchBtn at the scene root, the state and
 * animation nodes under scratchField, and the prize holder under activeItemStates, then calls the
 * base initializer. Each public helper sends one States constant to one node's state machine,
 * letting callers reset, scratch, auto-scratch, clean, activate and animate the field.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.Model;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [NotUniquePerMoment(18)]
    [DynamicSceneResource("ScratchCard/ScratchCardPopup/scratchField.object")]
    public class WinnerScratchItemHolderUiControl : ScratchItemHolderUiControlBase
    {
        #region Fields

        protected ControlNode _scratchField;
        protected ButtonNode _scratchBtn;
        protected ControlNode _activeItemStates;
        protected SpriteNode _scratchAreaColor;
        protected ControlNode _idleFieldAnim;
        protected ControlNode _collectRewardAnimation;
        protected ContainerNode _itemPrizeHolder;

        #endregion

        /// <summary>
        /// RewardItemHolder is the container under activeItemStates. The other overrides expose
        /// nodes, and the string overrides map the base's animation hooks to States values.
        /// </summary>
        protected override ButtonNode ScratchBtn => _scratchBtn;

        protected override ControlNode ScratchField => _scratchField;

        protected override ControlNode CollectRewardAnimation => _collectRewardAnimation;

        protected override ControlNode ActiveItemStates => _activeItemStates;

        protected override ControlNode IdleFieldAnim => _idleFieldAnim;

        protected override string ScratchAnimState => States.ScratchAnim;

        protected override string ShowAnimState => States.ShowAnim;

        protected override string AutoScratchAnimState => States.AutoScratchAnim;

        protected override string ActivatedState => States.Activated;

        protected override string AnimState => States.Anim;

        public override ContainerNode RewardItemHolder => _itemPrizeHolder;

        public WinnerScratchItemHolderUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
        }

        #region Methods

        /// <summary>
        /// The ScratchField helpers go through the ScratchField property, which returns
        /// _scratchField, so they reach the same node as the field-based helpers below.
        /// </summary>
        public void ScratchField_Default() { ScratchField.StateMachine.SendEvent(States.Default); }
        public void ScratchField_ScratchAnim() { ScratchField.StateMachine.SendEvent(States.ScratchAnim); }
        public void ScratchField_AutoScratchAnim() { ScratchField.StateMachine.SendEvent(States.AutoScratchAnim); }
        public void ScratchField_Cleaned() { ScratchField.StateMachine.SendEvent(States.Cleaned); }
        public void ActiveItemStates_Inactive() { _activeItemStates.StateMachine.SendEvent(States.Inactive); }
        public void ActiveItemStates_Activated() { _activeItemStates.StateMachine.SendEvent(States.Activated); }
        public void IdleFieldAnim_Default() { _idleFieldAnim.StateMachine.SendEvent(States.Default); }
        public void IdleFieldAnim_Anim() { _idleFieldAnim.StateMachine.SendEvent(States.Anim); }
        public void CollectRewardAnimation_Default() { _collectRewardAnimation.StateMachine.SendEvent(States.Default); }
        public void CollectRewardAnimation_ShowAnim() { _collectRewardAnimation.StateMachine.SendEvent(States.ShowAnim); }
        public void ScratchBtn_Up() { _scratchBtn.StateMachine.SendEvent(States.Up); }

        #endregion

        #region Nested types

        /// <summary>
        /// Event names sent as-is. ScratchAnim, ShowAnim, AutoScratchAnim, Activated and Anim are
        /// also passed to the base class through the state-name overrides.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string ScratchAnim = "scratchAnim";
            public const string AutoScratchAnim = "autoScratchAnim";
            public const string Cleaned = "cleaned";
            public const string Inactive = "inactive";
            public const string Activated = "activated";
            public const string Anim = "anim";
            public const string ShowAnim = "showAnim";
            public const string Up = "up";
        }

        #endregion
        /// <summary>
        /// _itemPrizeHolder is looked up only after _activeItemStates is assigned, because it is
        /// searched under that node. The base call comes last so the overridden properties already
        /// point at found nodes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scratchField = _sceneObject.FindById<ControlNode>("scratchField");
            _scratchBtn = _sceneObject.FindById<ButtonNode>("scratchBtn");
            _activeItemStates = _scratchField.FindById<ControlNode>("activeItemStates");
            _scratchAreaColor = _scratchField.FindById<SpriteNode>("scratchAreaColor");
            _idleFieldAnim = _scratchField.FindById<ControlNode>("idleFieldAnim");
            _collectRewardAnimation = _scratchField.FindById<ControlNode>("collectRewardAnimation");
            _itemPrizeHolder = _activeItemStates.FindById<ContainerNode>("itemPrizeHolder");
            base.InitializeComponents();
        }
    }
}
