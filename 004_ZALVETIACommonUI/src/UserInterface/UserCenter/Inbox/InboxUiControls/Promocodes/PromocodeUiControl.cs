/*
 * Scroll item that shows one promocode: a percentage, a trimmed bonus name and a claim button. The
 * claim button's click goes through the base class into ApplyClicked. The button's look is
 * switched by sending state-machine events to it.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    [DynamicSceneResource("{UserInbox}/InboxPopup/speacialCoupon.object", AsyncStates.FullyLoaded)]
    [NotUniquePerMoment(maxCount: 2)]
    public class PromocodeUiControl : BasePromocodeUiControl, IPromocodeUiControl
    {
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
        
        protected BitmapTextNode _promoCodePersentTxt;
        protected BitmapTextNode _userNameTxt;
        protected ButtonNode _btnClaim;

        public PromocodeUiControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This dereferences _btnClaim, so it depends on InitializeComponents having already
            // resolved the node.
            _btnClaim.Clicked += OnButtonClicked;
        }

        public void SetPercentValue(ushort value)
        {
            // A ushort means the shown value is a whole number from 0 to 65535, rendered with no
            // percent sign or padding.
            _promoCodePersentTxt.TextRenderer.Text = value.ToString();
        }

        public void SetTrimmedPromocodeBonusName(string name)
        {
            _userNameTxt.SetTrimmedText(name, 0, "...");
        }

        public void DisableApplyButton()
        {
            BtnClaim_Dis();
        }
        
        /// <summary>
        /// These send literal strings equal to the States constants, so changing a constant does
        /// not change what is sent.
        /// </summary>
        public void BtnClaim_Up () { _btnClaim.StateMachine.SendEvent("up"); }
        
        public void BtnClaim_Dis () { _btnClaim.StateMachine.SendEvent("dis"); }
        
        /// <summary>
        /// Node lookups by id must match the names in the scene object; the fields are filled
        /// before the base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _promoCodePersentTxt = _sceneObject.FindById<BitmapTextNode>("PromoCodePersentTxt");
            _userNameTxt = _sceneObject.FindById<BitmapTextNode>("UserNameTxt");
            _btnClaim = _sceneObject.FindById<ButtonNode>("btnClaim");
            base.InitializeComponents();
        }
    }
}
