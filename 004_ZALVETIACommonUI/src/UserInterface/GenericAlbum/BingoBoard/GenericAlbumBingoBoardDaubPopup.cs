/*
 * Wraps a bingo daub popup scene loaded synchronously from its resource path, exposing the daub
 * button's click, three holder nodes and state machine triggers for the popup animation, the
 * button and its star row. InitializeComponents resolves the nodes by ID before the base
 * initialization runs, and the other members rely on those fields, so they are usable only after
 * it. SetStarRarity picks a star state through a rarity table built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    [SceneResource(
        ResourcePath = SceneResourcePath,
        LoadingType = AsyncStates.Sync
    )]
    public class GenericAlbumBingoBoardDaubPopup : PopupV3Layout<Unit>, IBingoBoardDaubPopup
    {
        /// <summary>
        /// Names of the state machine events; the methods below pass the same literals directly
        /// rather than these constants.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Empty = "empty";
            public const string Up = "up";
            public const string HideStar = "hideStar";
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
        }

        private const string SceneResourcePath = "GenericAlbum/BingoBoard/BingoPegasusPopup.object";


#pragma warning disable 649
        protected ControlNode _popupAnim;
        protected ButtonNode _pegasusBtn;
        protected RenderStatesNode _pegasusAnimationHolder;
        protected ContainerNode _buttonBgHolder;
        protected ContainerNode _pegasusBtnHolder;
        protected ControlNode _stars;

        /// <summary>
        /// Forwards subscriptions to the button's Clicked event, so handlers are stored on the
        /// button itself, and subscribing before InitializeComponents has assigned it would fail on
        /// a null reference.
        /// </summary>
        public event Action DaubClicked
        {
            add => _pegasusBtn.Clicked += value;
            remove => _pegasusBtn.Clicked -= value;
        }

        public ContainerNode BtnBackgroundHolder => _buttonBgHolder;
        public ContainerNode PegasusFlyingHolder => _pegasusAnimationHolder;
        public ContainerNode PegasusBtnHolder => _pegasusBtnHolder;
#pragma warning restore 649

        /// <summary>
        /// Maps rarity values 1 to 5 to the matching star event method.
        /// </summary>
        private readonly Dictionary<int, Action> _rarityLevelStates;

        public GenericAlbumBingoBoardDaubPopup(ContainerNode node) : base(node)
        {
            _rarityLevelStates = new Dictionary<int, Action>
            {
                {1, Stars_1Stars},
                {2, Stars_2Stars},
                {3, Stars_3Stars},
                {4, Stars_4Stars},
                {5, Stars_5Stars},
            };
        }

        /// <summary>
        /// For example, rarity 3 runs Stars_3Stars and sends "3_stars"; any value outside 1 to 5,
        /// such as 0, leaves the stars untouched and sends no hideStar.
        /// </summary>
        public void SetStarRarity(int rarity)
        {
            if (_rarityLevelStates.TryGetValue(rarity, out Action animationAction) && (animationAction != null))
            {
                animationAction();
            }
        }

        /// <summary>
        /// Posts the hide event through the awaitable, cancellable path, unlike PopupAnim_Hide,
        /// which sends the same event synchronously and returns nothing.
        /// </summary>
        public Task HideAsync(CancellationToken cancellationToken)
        {
            return _popupAnim.PostStateMachineEventAsync("hide", cancellationToken);
        }

        public override bool OnNavigateBack()
        {
            return true;
        }

        public void PopupAnim_Show()
        {
            _popupAnim.StateMachine.SendEvent("show");
        }

        public void PopupAnim_Hide()
        {
            _popupAnim.StateMachine.SendEvent("hide");
        }

        public void PopupAnim_Empty()
        {
            _popupAnim.StateMachine.SendEvent("empty");
        }

        public void PegasusBtn_Up()
        {
            _pegasusBtn.StateMachine.SendEvent("up");
        }

        public void Stars_HideStar()
        {
            _stars.StateMachine.SendEvent("hideStar");
        }

        public void Stars_1Stars()
        {
            _stars.StateMachine.SendEvent("1_stars");
        }

        public void Stars_2Stars()
        {
            _stars.StateMachine.SendEvent("2_stars");
        }

        public void Stars_3Stars()
        {
            _stars.StateMachine.SendEvent("3_stars");
        }

        public void Stars_4Stars()
        {
            _stars.StateMachine.SendEvent("4_stars");
        }

        public void Stars_5Stars()
        {
            _stars.StateMachine.SendEvent("5_stars");
        }

        /// <summary>
        /// The button is found inside popupAnim, and the holders and stars inside the button, so
        /// the parent lookups must come first; base initialization runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupAnim = _sceneObject.FindById<ControlNode>("popupAnim");
            _pegasusBtn = _popupAnim.FindById<ButtonNode>("pegasusBtn");
            _pegasusAnimationHolder = _popupAnim.FindById<RenderStatesNode>("pegasusAnimationHolder");
            _buttonBgHolder = _pegasusBtn.FindById<ContainerNode>("buttonBgHolder");
            _pegasusBtnHolder = _pegasusBtn.FindById<ContainerNode>("pegasusBtnHolder");
            _stars = _pegasusBtn.FindById<ControlNode>("stars");

            base.InitializeComponents();
        }
    }
}
