/*
 * A compact reward icon. It meets the base contract by routing Show and Hide to events on one
 * state-machine node, adding the icon to a linear layout holder and writing the value text, while
 * SetName has no effect. The nodes are found in InitializeComponents, which must run before any
 * override is used.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Popups
{
    [NotUniquePerMoment(10)]
    [SceneResource("QuestCenter/RewardPopups/rewardCompact.object")]
    public class QuestCenterRewardIconCompactUiControl : QuestCenterRewardIconUiControlBase
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        }

        protected ControlNode _rewardAnimStates;
        protected LinearLayoutGroupNode _iconHolder;
        protected BitmapTextNode _value;

        public QuestCenterRewardIconCompactUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #region public overriden methods

        public override void Show()
        {
            RewardAnimStates_Show();
        }

        public override void Hide()
        {
            RewardAnimStates_Hide();
        }

        /// <summary>
        /// Appends the icon as a new layout child. Nothing here removes an earlier icon, so each
        /// call adds another.
        /// </summary>
        public override void SetIcon(LayoutElementUiControlBase icon)
        {
            _iconHolder.AddLayoutElementAsChild(icon);
        }

        /// <summary>
        /// The compact form displays no name, and the argument is discarded.
        /// </summary>
        public override void SetName(string name)
        {
        }

        public override void SetValue(string value)
        {
            _value.TextRenderer.Text = value;
        }

        #endregion

        #region protected methods

        protected override void InitializeComponents()
        {
            _rewardAnimStates = _sceneObject.FindById<ControlNode>("rewardAnimStates");
            // The icon holder and the value label are looked up inside the animation state node.
            _iconHolder = _rewardAnimStates.FindById<LinearLayoutGroupNode>("iconHolder");
            _value = _rewardAnimStates.FindById<BitmapTextNode>("value");

            base.InitializeComponents();
        }

        #endregion

        #region Delegated parts

        #region node _rewardAnimStates

        public void RewardAnimStates_Empty() => _rewardAnimStates.StateMachine.SendEvent("empty");
        public void RewardAnimStates_Show() => _rewardAnimStates.StateMachine.SendEvent("show");
        public void RewardAnimStates_Static() => _rewardAnimStates.StateMachine.SendEvent("static");
        public void RewardAnimStates_Hide() => _rewardAnimStates.StateMachine.SendEvent("hide");

        #endregion

        #endregion
    }
}
