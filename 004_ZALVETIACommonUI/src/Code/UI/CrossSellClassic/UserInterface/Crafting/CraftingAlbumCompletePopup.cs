/*
 * Wraps a loaded scene as a completion popup that shows a coin amount and a collect button.
 * InitializeComponents resolves the scene nodes by id. OnInitialize then hooks the button so its
 * clicks are raised as CollectButtonClicked. Callers fill the amount text through
 * SetCoinsAmountText and use AnimationHolder as the node to attach coin animations to.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/FeatureCompletedPopup/scene.object")]
    public class CraftingAlbumCompletePopup : PopupV3Layout<Unit>, ICraftingCollectPopup
    {
        /// <summary>
        /// Up matches the literal sent by CollectBtn_Up, so rename both together if the scene state
        /// changes.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }

        // scene objects holders
        protected MaskTextureNode _movieClip53;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _coinsAmountTxt;
        protected ContainerNode _coinsAnimationHolder;

        public ContainerNode AnimationHolder => _coinsAnimationHolder;

        public event Action CollectButtonClicked;

        public CraftingAlbumCompletePopup(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This needs _collectBtn to be assigned already by InitializeComponents; subscribing
            // before that would dereference null.
            _collectBtn.Clicked += OnCollectButtonClicked;
        }

        private void OnCollectButtonClicked()
        {
            CollectButtonClicked?.Invoke();
        }

        public void SetCoinsAmountText(string coinsAmount)
        {
            _coinsAmountTxt.TextRenderer.Text = coinsAmount;
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every node here is looked up directly under the scene object, so these lookups do
            // not depend on one another's order.
            _movieClip53 = _sceneObject.FindById<MaskTextureNode>("MovieClip53");
            _collectBtn = _sceneObject.FindById<ButtonNode>("collectBtn");
            _coinsAmountTxt = _sceneObject.FindById<BitmapTextNode>("coinsAmountTxt");
            _coinsAnimationHolder = _sceneObject.FindById<ContainerNode>("coinsAnimationHolder");

            base.InitializeComponents();
        }
    }
}
