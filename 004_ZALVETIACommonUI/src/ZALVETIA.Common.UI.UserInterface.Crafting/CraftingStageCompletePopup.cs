/*
 * Drives the stage-complete popup of the crafting flow. It finds its child nodes in the loaded
 * scene, passes the collect button's click on to subscribers, and switches the truck artwork and
 * truck caption by sending named events to their state machines. Every other member works on the
 * nodes that InitializeComponents assigns, so that method has to run first. OnInitialize then
 * hooks up the collect button. ShowTrucksStage is the single entry point that picks a matching
 * truck state and caption state for a stage number.
 */
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CompletedCraftPopup/StagePopup.object")]
    public class CraftingStageCompletePopup : PopupV3Layout<Unit>, ICraftingCollectPopup
    {
        /// <summary>
        /// Exposes the coins animation holder so outside code can place coin animations inside the
        /// popup; it stays null until InitializeComponents has assigned it.
        /// </summary>
        public ContainerNode AnimationHolder => _coinsAnimationHolder;

        protected ContainerNode _stagePopup;
        protected ControlNode _trucksStates;
        protected ContainerNode _showBtn;
        protected ControlNode _truckTextHolder;
        protected ContainerNode _formula;
        protected ContainerNode _coinsAnimationHolder;
        protected ButtonNode _collectBtn;
        protected LinearLayoutGroupNode _itemsHolder;

        public event Action CollectButtonClicked;

        public CraftingStageCompletePopup(ContainerNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _collectBtn.Clicked += OnCollectButtonClicked;
        }

        private void OnCollectButtonClicked()
        {
            // The call is null-conditional, so a click with no subscribers does nothing and is not
            // stored for later listeners.
            CollectButtonClicked?.Invoke();
        }

        /// <summary>
        /// Maps a stage number to a truck scene and a caption. Stage 2 gives mexic with twoTrucks,
        /// and 3 gives italy with twoTrucks. Stage 4, and any other value such as 1 or 0, falls
        /// through to japan with threeTrucks.
        /// </summary>
        public void ShowTrucksStage(int stageOrder)
        {
            switch (stageOrder)
            {
                case 2:
                    TrucksStates_Mexic();
                    TruckTextHolder_TwoTrucks();
                    break;
                case 3:
                    TrucksStates_Italy();
                    TruckTextHolder_TwoTrucks();
                    break;
                case 4:
                default:
                    TrucksStates_Japan();
                    TruckTextHolder_ThreeTrucks();
                    break;
            }
        }

        /// <summary>
        /// Lists the event names this popup uses. The methods below send the same strings as
        /// literals, so editing a constant here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Mexic = "mexic";
            public const string Italy = "italy";
            public const string Japan = "japan";
            public const string Up = "up";
            public const string TwoTrucks = "twoTrucks";
            public const string ThreeTrucks = "threeTrucks";
        }

        public void TrucksStates_Mexic()
        {
            _trucksStates.StateMachine.SendEvent("mexic");
        }

        public void TrucksStates_Italy()
        {
            _trucksStates.StateMachine.SendEvent("italy");
        }

        public void TrucksStates_Japan()
        {
            _trucksStates.StateMachine.SendEvent("japan");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        public void TruckTextHolder_TwoTrucks()
        {
            _truckTextHolder.StateMachine.SendEvent("twoTrucks");
        }

        public void TruckTextHolder_ThreeTrucks()
        {
            _truckTextHolder.StateMachine.SendEvent("threeTrucks");
        }

        protected override void InitializeComponents()
        {
            // Lookups are nested. stagePopup is searched from the scene root, and every later node
            // is searched inside it, or inside showBtn or formula. A parent must therefore be
            // assigned before its children are looked up.
            _stagePopup = _sceneObject.FindById<ContainerNode>("stagePopup");
            _trucksStates = _stagePopup.FindById<ControlNode>("trucksStates");
            _showBtn = _stagePopup.FindById<ContainerNode>("showBtn");
            _truckTextHolder = _stagePopup.FindById<ControlNode>("truckTextHolder");
            _formula = _stagePopup.FindById<ContainerNode>("formula");
            _coinsAnimationHolder = _stagePopup.FindById<ContainerNode>("coinsAnimationHolder");
            _collectBtn = _showBtn.FindById<ButtonNode>("collectBtn");
            _itemsHolder = _formula.FindById<LinearLayoutGroupNode>("itemsHolder");
            base.InitializeComponents();
        }
    }
}
