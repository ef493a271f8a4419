/*
 * Shows a coin reward in a big holder made of an icon area, a reward name and a value, with a
 * regular and a pocket look. InitializeComponents finds contentStates in the scene object and the
 * other nodes inside it. Callers add the icon, set the texts and switch the look. The state
 * setters from IIconPocketStates forward to methods that send the names in States as events to the
 * contentStates state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
    [NotUniquePerMoment(notUniquePerMomentCount: 3)]
    [SceneResource("UnifiedBenefitIcons/BigRewardHolders/rewardCoins.object")]
    public class CoinBigRewardIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
    {
        protected ControlNode _contentStates;
        protected LinearLayoutGroupNode _iconHolder;
        protected MultilineBitmapTextNode _rewardName;
        protected BitmapTextNode _value;
        
        public CoinBigRewardIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Appends to the linear layout group on every call; earlier icons are not removed here.
        /// </summary>
        public void SetIcon(LayoutElementUiControlBase icon)
        {
            _iconHolder.AddLayoutElementAsChild(icon);
        }
        
        /// <summary>
        /// Uppercases with the current culture. A null name passes through as null text.
        /// </summary>
        public void SetName(string name)
        {
            _rewardName.TextBlockRenderer.Text = name?.ToUpper();
        }

        /// <summary>
        /// Unlike the name, the value is written unchanged, and it goes through the single-line
        /// renderer.
        /// </summary>
        public void SetValue(string value)
        {
            _value.TextLineRenderer.Text = value;
        }

        public void SetPocketState()
        {
            ContentStates_Pocket();
        }

        public void SetRegularState()
        {
            ContentStates_Regular();
        }

        public void ContentStates_Regular()
        {
            _contentStates.StateMachine.SendEvent(States.Regular);
        }

        public void ContentStates_Pocket()
        {
            _contentStates.StateMachine.SendEvent(States.Pocket);
        }
        
        protected override void InitializeComponents()
        {
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
            _rewardName = _contentStates.FindById<MultilineBitmapTextNode>("rewardName");
            _value = _contentStates.FindById<BitmapTextNode>("value");

            base.InitializeComponents();
        }
        
        public static class States
        {
            public const string Regular = "regular";
            public const string Pocket = "pocket";
        }
    }
}
