/*
 * Controls the rooftop guest completion popup, built on PalaceChapterCompletionPopupBase. It
 * resolves the scene's nodes and exposes holders where callers place the character animation, the
 * flying coins and the reward formula. The collect button is routed to the base close request.
 * Close plays the hide state and only then lets the base class close.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.Common.Sound;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using System;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [SceneResource("Palace/CompletePopups/guestPopup.object")]
    public class PalaceRooftopGuestPopupUiControl : PalaceChapterCompletionPopupBase
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";

            public const string Up = "up";
        }

        #region Nodes

        protected ControlNode _popup;
        protected ButtonNode _collectBtn;
        protected SpriteNode _clio_spot;
        protected ContainerNode _spineAnimationHolder;
        protected RenderStatesNode _rewards;
        protected SpriteNode _text_clio;
        protected SpriteNode _d_2;
        protected SpriteNode _o;
        protected SpriteNode _n_2;
        protected SpriteNode _g_2;
        protected SpriteNode _excl;
        protected ContainerNode _coinsAnimationHolder;
        protected LinearLayoutGroupNode _prizeLine;

        #endregion

        public ContainerNode CharacterHolder => _spineAnimationHolder;

        /// <summary>
        /// Supplies this scene's coins holder for the base class's FlyingCoinsAnimationHolder.
        /// </summary>
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;

        public LinearLayoutGroupNode RewardFormulaHolder => _prizeLine;

        public PalaceRooftopGuestPopupUiControl(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Collect calls FireClosePopupRequested rather than Close.
            _collectBtn.Clicked += FireClosePopupRequested;
        }

        /// <summary>
        /// Awaiting the hide transition before base.Close lets the animation finish first. Any
        /// exception, including one from the transition, is swallowed, because an async void method
        /// would otherwise rethrow it on the synchronization context. In that case base.Close is
        /// skipped.
        /// </summary>
        public override async void Close()
        {
            try
            {
                await _popup.PostStateMachineEventAsync("hide");
                base.Close();
            }
            catch (Exception )
            {
            }

        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _clio_spot = _popup.FindById<SpriteNode>("clio_spot");
            _spineAnimationHolder = _popup.FindById<ContainerNode>("spineAnimationHolder");
            _rewards = _popup.FindById<RenderStatesNode>("rewards");
            _text_clio = _popup.FindById<SpriteNode>("text_clio");
            _d_2 = _popup.FindById<SpriteNode>("d_2");
            _o = _popup.FindById<SpriteNode>("o");
            _n_2 = _popup.FindById<SpriteNode>("n_2");
            _g_2 = _popup.FindById<SpriteNode>("g_2");
            _excl = _popup.FindById<SpriteNode>("excl");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            // prizeLine lives under rewards, so rewards has to be resolved first.
            _prizeLine = _rewards.FindById<LinearLayoutGroupNode>("prizeLine");

            base.InitializeComponents();
        }
    }
}
