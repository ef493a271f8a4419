/*
 * Shows a user's level and coin balance in editable fields and passes the edited values to a
 * subscriber. FillContent stores the starting values in a new UserInfoModel, fills both fields and
 * subscribes the apply handler. On apply, each field that parses replaces the matching value in
 * the model, NeedApplyChanges receives the model, and the popup closes with true.
 * InitializeComponents must have run first, because FillContent uses the nodes it finds.
 */
using System;
using Monosyne.Scene.Widgets;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ServiceFeatureChecker
{
    [Slots.Common.Scene.Resources.SceneResource("Dev/Popups/Service/userInfoPopup.object", Slots.Common.Scene.Resources.AsyncStates.NeedOpenAsync)]
    public class ServiceUserInfoPopup : PopupV3<bool>
    {
        protected WidgetNode _userInfoPopup;
        protected ButtonNode _closeBtn;
        protected BitmapTextEditNode _levelTxt;
        protected BitmapTextEditNode _balanceTxt;
        protected ButtonNode _applyButton;
        protected BitmapTextNode _btnName;

        /// <summary>
        /// Created anew by each FillContent call; the apply handler writes the parsed values into
        /// it.
        /// </summary>
        private UserInfoModel _userInfoModel;

        public event Action<UserInfoModel> NeedApplyChanges;
        
        public ServiceUserInfoPopup(ContainerNode node) : base(node)
        {
        }
        
        public void FillContent(int currentLevel, long currentCoins)
        {
            _userInfoModel = new UserInfoModel(currentLevel, currentCoins);
            _levelTxt.TextLineRenderer.Text = currentLevel.ToString();
            _balanceTxt.TextLineRenderer.Text = currentCoins.ToString();
            _applyButton.Clicked += OnApplyButtonOnClicked;
        }

        private void OnApplyButtonOnClicked()
        {
            // Text that does not parse, such as "abc" or an empty field, leaves NewBalance
            // untouched, so that field's change is skipped while the other field is still applied.
            if (long.TryParse(_balanceTxt.TextLineRenderer.Text, out var balance))
            {
                _userInfoModel.NewBalance = balance;
            }
            
            if (int.TryParse(_levelTxt.TextLineRenderer.Text, out var level))
            {
                _userInfoModel.NewLevel = level;
            }
            // Subscribers receive the model before Close(true) runs, so they see the popup still
            // open.
            NeedApplyChanges?.Invoke(_userInfoModel);
            Close(true);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void ApplyButton_Up()
        {
            _applyButton.StateMachine.SendEvent(States.Up);
        }

        public void ApplyButton_Dis()
        {
            _applyButton.StateMachine.SendEvent(States.Dis);
        }

        protected override void InitializeComponents()
        {
            _userInfoPopup = _sceneObject.FindById<WidgetNode>("userInfoPopup");
            _closeBtn = _userInfoPopup.FindById<ButtonNode>("CloseBtn");
            _levelTxt = _userInfoPopup.FindById<BitmapTextEditNode>("levelTxt");
            _balanceTxt = _userInfoPopup.FindById<BitmapTextEditNode>("balanceTxt");
            _applyButton = _userInfoPopup.FindById<ButtonNode>("ApplyButton");
            _btnName = _applyButton.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
