/*
 * Shows an external bonus game reward in a big holder with an icon area and two text lines, and
 * switches between a regular and a pocket look. InitializeComponents finds contentStates and then
 * the icon holder and both line nodes inside it. OnInitialize gathers the two line nodes, in
 * order, into TextLines, the list required by IExternalBonusGameBigIcon. State changes go through
 * the contentStates state machine using the event names in States.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
    [SceneResource("UnifiedBenefitIcons/BigRewardHolders/externalBonusGameHolder.object")]
    public class ExternalBonusGameBigRewardIconHolderUiControl : LayoutElementUiControl, IIconPocketStates, IExternalBonusGameBigIcon
    {
        /// <summary>
        /// Holds line1 at index 0 and line2 at index 1. It stays null until OnInitialize runs.
        /// </summary>
        public List<BitmapTextNode> TextLines { get; private set; }

        protected ControlNode _contentStates;
        protected LinearLayoutGroupNode _iconHolder;
        
        protected BitmapTextNode _externalBonusGame_line1;
        protected BitmapTextNode _externalBonusGame_line2;

        public ExternalBonusGameBigRewardIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// The list captures whatever the two line fields reference when this runs, so it relies on
        /// InitializeComponents having assigned them first. Reassigning the fields later would not
        /// update the list.
        /// </summary>
        protected override void OnInitialize()
        {
            TextLines = new List<BitmapTextNode>
            {
                _externalBonusGame_line1,
                _externalBonusGame_line2
            };
        }
        
        public void SetIcon(LayoutElementUiControlBase icon)
        {
            _iconHolder.AddLayoutElementAsChild(icon);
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
            _externalBonusGame_line1 = _contentStates.FindById<BitmapTextNode>("externalBonusGame_line1");
            _externalBonusGame_line2 = _contentStates.FindById<BitmapTextNode>("externalBonusGame_line2");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Regular = "regular";
            public const string Pocket = "pocket";
        }
    }
}
