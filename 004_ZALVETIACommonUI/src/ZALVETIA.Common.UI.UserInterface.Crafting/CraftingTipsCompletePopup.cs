/*
 * Drives the tips popup shown when a craft completes. It finds its nodes in the scene, fills in
 * the dish name, craft image and prize entries, passes collect clicks on to subscribers, and plays
 * the outro through the tipsPopupStates state machine. Every node is looked up under
 * tipsPopupStates, so InitializeComponents must run before any setter is used. Callers fill the
 * popup through the setters and then await PlayOutroAnimationAsync to play it out.
 */
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Crafting.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Crafting.Store;
using Monosyne.Ext;
using Slots.Common.StagesBase;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CompletedCraftPopup/TipsPopup.object")]
    public class CraftingTipsCompletePopup : PopupV3Layout<Unit>, ICraftingCompletePopup
    {
        /// <summary>
        /// These three holders let outside code place coin animations, a customer picture and the
        /// crafted item inside the popup.
        /// </summary>
        public ContainerNode AnimationHolder => _coinsAnimationHolder;
        public ContainerNode CustomerHolder => _customerPlaceholder;
        public ContainerNode CraftHolder => _craftHolder;

        protected ControlNode _tipsPopupStates;
        protected RenderStatesNode _craftHolder;
        protected ButtonNode _collectTipsBtn;
        protected RenderStatesNode _formula;
        protected RenderStatesNode _customerPlaceholder;
        protected BitmapTextNode _dishTypeTxt;
        protected ContainerNode _coinsAnimationHolder;
        protected LinearLayoutGroupNode _itemsHolder;

        public event Action CollectButtonClicked;

        public CraftingTipsCompletePopup(ContainerNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _collectTipsBtn.Clicked += OnCollectButtonClicked;
        }

        private void OnCollectButtonClicked()
        {
            // The call is null-conditional, so a click with no subscribers does nothing.
            CollectButtonClicked?.Invoke();
        }

        public void SetCookingPrize(string cookingPoints)
        {
        }

        public void SetNameText(string name)
        {
            // Writes the name straight into the bitmap text renderer, replacing whatever text it
            // showed before.
            _dishTypeTxt.TextRenderer.Text = name;
        }
        public void SetImage(WebImageNode win)
        {
            // The web image is handed to the craft holder as its single child.
            _craftHolder.SetSingleChild(win);
        }

        /// <summary>
        /// TipsPopupStates_Outro sends the same event and returns at once. This method instead
        /// returns the task from posting "outro", so callers can await the transition and cancel it
        /// with the token.
        /// </summary>
        public Task PlayOutroAnimationAsync(CancellationToken token)
        {
            return _tipsPopupStates.PostStateMachineEventAsync("outro", token);
        }

        public void HideExtraRewardControl()
        {
        }

        /// <summary>
        /// Each call adds both elements to the linear layout, cp prize first, so their order in the
        /// layout follows the argument order.
        /// </summary>
        public void SetCraftingPrizes(TextLayoutElementUiControl cpPrize, TextLayoutElementUiControl tipsPrize)
        {
                _itemsHolder.AddLayoutElementAsChild(cpPrize);
                _itemsHolder.AddLayoutElementAsChild(tipsPrize);
        }

        /// <summary>
        /// Event names for this popup's states. The methods below send matching string literals
        /// rather than these constants.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
        }

        public void TipsPopupStates_Empty()
        {
            _tipsPopupStates.StateMachine.SendEvent("empty");
        }

        public void TipsPopupStates_Intro()
        {
            _tipsPopupStates.StateMachine.SendEvent("intro");
        }

        public void TipsPopupStates_Outro()
        {
            _tipsPopupStates.StateMachine.SendEvent("outro");
        }

        public void CollectTipsBtn_Up()
        {
            _collectTipsBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _tipsPopupStates = _sceneObject.FindById<ControlNode>("tipsPopupStates");
            // Every other node is searched inside tipsPopupStates, and itemsHolder is searched
            // inside formula, so tipsPopupStates and formula must be assigned first.
            _craftHolder = _tipsPopupStates.FindById<RenderStatesNode>("craftHolder");
            _collectTipsBtn = _tipsPopupStates.FindById<ButtonNode>("collectTipsBtn");
            _formula = _tipsPopupStates.FindById<RenderStatesNode>("formula");
            _customerPlaceholder = _tipsPopupStates.FindById<RenderStatesNode>("customerPlaceholder");
            _dishTypeTxt = _tipsPopupStates.FindById<BitmapTextNode>("dishTypeTxt");
            _coinsAnimationHolder = _tipsPopupStates.FindById<ContainerNode>("coinsAnimationHolder");
            _itemsHolder = _formula.FindById<LinearLayoutGroupNode>("itemsHolder");
            base.InitializeComponents();
        }
    }
}
