/*
 * Controls the store area, which has a big store button in the simple layout and a small store
 * button next to a deal button in the double layout. The look of the store button is one of four
 * rotation states, picked from a sale flag and a stored bonus-ready flag that are combined as bit
 * flags. Events go to whichever button state node matches the current layout. The timer and ribbon
 * holders are exposed so other controls can be placed inside them.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// The scene path contains a placeholder, so the scene file is chosen when the resource loads.
    /// </summary>
    [DynamicSceneResource("LobbyCustomization/Top/storeAndDeal{Portrait}.object")]
    public class StoreAndDealUiControl : UiControl
    {
        /// <summary>
        /// Read only by SetStoreButtonRotation. SetBonusReady alone changes nothing on screen until
        /// rotation is set again.
        /// </summary>
        private bool _isBonusReady;

        public static class States
        {
            public const string Simple = "simple";
            public const string Double = "double";
            
            public const string Up = "up";
            
            public const string Store = "store";
            public const string SaleRotation = "saleRotation";
            public const string BonusReadyRotation = "bonusReadyRotation";
            public const string SaleAndBonusRotation = "saleAndBonusRotation";
        }

        /// <summary>
        /// Picks the small button's states when the layout node is in the double state and the big
        /// button's otherwise. It is evaluated on each use, so the layout must be set before
        /// rotation for events to reach the visible button.
        /// </summary>
        private ControlNode ButtonStates => _storeStates.IsInState(States.Double) ? _smallBtnStates : _bigBtnStates;

        public ContainerNode TimerHolder => _timerHolder;
        public ContainerNode RibbonHolder => _ribbonHolder;

        /// <summary>
        /// One handler is attached to both store buttons, so it fires from whichever layout is
        /// showing.
        /// </summary>
        public event Action BuyButtonClick
        {
            add
            {
                _smallStoreBtn.Clicked += value;
                _bigStoreBtn.Clicked += value;
            }
            remove
            {
                _smallStoreBtn.Clicked -= value;
                _bigStoreBtn.Clicked -= value;
            }
        }

        public event Action DealButtonClick
        {
            add => _dealBtn.Clicked += value;
            remove => _dealBtn.Clicked -= value;
        }

        /// <summary>
        /// Bit flags let the sale and bonus-ready flags be OR-ed into one value. Store is 0, and
        /// SaleAndBonusRotation is 3, which covers both bits.
        /// </summary>
        [Flags]
        private enum StoreButtonStates
        {
            Store = 0,
            SaleRotation = 1 << 0,
            BonusReadyRotation = 1 << 1,
            SaleAndBonusRotation = SaleRotation | BonusReadyRotation
        }

        public StoreAndDealUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetBonusReady(bool isBonusReady)
        {
            _isBonusReady = isBonusReady;
        }
        
        /// <summary>
        /// For example, with isSale true and bonus ready, the value is 1 | 2 = 3, which maps to
        /// saleAndBonusRotation; with both false it stays Store.
        /// </summary>
        public void SetStoreButtonRotation(bool isSale)
        {
            var state = StoreButtonStates.Store;
            if (isSale)
            {
                state |= StoreButtonStates.SaleRotation;
            }

            if (_isBonusReady)
            {
                state |= StoreButtonStates.BonusReadyRotation;
            }
            UpdateButtonState(state);
        }

        private void UpdateButtonState(StoreButtonStates state)
        {
            switch (state)
            {
                case StoreButtonStates.Store:
                    ButtonStates.PostStateMachineEvent(States.Store);
                    break;
                case StoreButtonStates.SaleRotation:
                    ButtonStates.PostStateMachineEvent(States.SaleRotation);
                    break;
                case StoreButtonStates.BonusReadyRotation:
                    ButtonStates.PostStateMachineEvent(States.BonusReadyRotation);
                    break;
                case StoreButtonStates.SaleAndBonusRotation:
                    ButtonStates.PostStateMachineEvent(States.SaleAndBonusRotation);
                    break;
                // Any value outside the four named ones falls back to the plain store state.
                default:
                    ButtonStates.PostStateMachineEvent(States.Store);
                    break;
            }
        }

        #region States methods
        public void StoreStates_Simple() { _storeStates.StateMachine.SendEvent("simple"); }
        public void StoreStates_Double() { _storeStates.StateMachine.SendEvent("double"); }
        public void BigStoreBtn_Up() { _bigStoreBtn.StateMachine.SendEvent("up"); }
        public void BigBtnStates_Store() { _bigBtnStates.StateMachine.SendEvent("store"); }
        public void BigBtnStates_SaleRotation() { _bigBtnStates.StateMachine.SendEvent("saleRotation"); }
        public void BigBtnStates_BonusReadyRotation() { _bigBtnStates.StateMachine.SendEvent("bonusReadyRotation"); }
        public void BigBtnStates_SaleAndBonusRotation() { _bigBtnStates.StateMachine.SendEvent("saleAndBonusRotation"); }
        
        public void SmallStoreBtn_Up() { _smallStoreBtn.StateMachine.SendEvent("up"); }
        public void SmallBtnStates_Store() { _smallBtnStates.StateMachine.SendEvent("store"); }
        public void SmallBtnStates_SaleRotation() { _smallBtnStates.StateMachine.SendEvent("saleRotation"); }
        public void SmallBtnStates_BonusReadyRotation() { _smallBtnStates.StateMachine.SendEvent("bonusReadyRotation"); }
        public void SmallBtnStates_SaleAndBonusRotation() { _smallBtnStates.StateMachine.SendEvent("saleAndBonusRotation"); }
        
        
        public void DealBtn_Up() { _dealBtn.StateMachine.SendEvent("up"); }

        #endregion
        
        protected ControlNode _storeStates;
        protected ControlNode _ribbonHolder;
        protected ButtonNode _bigStoreBtn;
        protected ButtonNode _smallStoreBtn;
        protected ButtonNode _dealBtn;
        protected ControlNode _bigBtnStates;
        protected ControlNode _smallBtnStates;
        protected ContainerNode _timerHolder;
        

        /// <summary>
        /// Child buttons are searched inside storeStates, and each button's state node and the
        /// timer holder are searched inside their buttons, so the order of these lookups matters.
        /// </summary>
        protected override void InitializeComponents()
        {
            _storeStates = _sceneObject.FindById<ControlNode>("storeStates");
            _ribbonHolder = _sceneObject.FindById<ControlNode>("ribbonHolder");
            _bigStoreBtn = _storeStates.FindById<ButtonNode>("bigStoreBtn");
            _smallStoreBtn = _storeStates.FindById<ButtonNode>("smallStoreBtn");
            _dealBtn  = _storeStates.FindById<ButtonNode>("dealBtn");
            _bigBtnStates = _bigStoreBtn.FindById<ControlNode>("bigBtnStates");
            _smallBtnStates = _smallStoreBtn.FindById<ControlNode>("smallBtnStates");
            _timerHolder = _dealBtn.FindById<ContainerNode>("timerHolder");
            base.InitializeComponents();
        }        
    }
}
