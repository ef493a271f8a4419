using System;
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model.Promotions.Types;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// Represents a UI control for the XP bar version 2 ribbon.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/xpBarRibbon.object", AsyncStates.None)]
    public class XpBarV2RibbonUiControl : UiControl
    {
        /// <summary>
        /// Occurs on clicked
        /// </summary>
        public event Action<string> Clicked;
        
        /// <summary>
        /// Cached states for UI
        /// </summary>
        private List<string> _activePromotions = new List<string>();

        /// <summary>
        /// Current promotion to show
        /// </summary>
        private string _currentState;

        /// <summary>
        /// Max bet state
        /// </summary>
        private bool _isMaxBetActive;

        protected ControlNode _ribbonStates;
        protected ControlNode _promoRibbonStates;
        protected ButtonNode _ribbonBtn;
        protected ContainerNode _double_xp;

        public XpBarV2RibbonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Special case to handle promos tweaks
        /// </summary>
        private bool IsOnePromoAndMaxBetInactive => _activePromotions.Count == 1 && _activePromotions.First() == PromotionsGroupState.MaxBetRush.String() && !_isMaxBetActive;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _ribbonBtn.Clicked += OnClicked;
        }

        public void UpdatePromotions(PromotionsGroupInfo promotionsGroupInfo)
        {
            _activePromotions = promotionsGroupInfo.Promotions.Select(p => p.String()).ToList();

            UpdateStates();
        }

        public void RemovePromotion(string promotion)
        {
            if (!_activePromotions.Remove(promotion))
            {
                return;
            }

            UpdateStates();
        }

        public void Show()
        {
            UpdateStates();
        }

        public void Hide()
        {
            RibbonStates_Hide();
        }

        public void SetMaxBetState(bool isActive)
        {
            _isMaxBetActive = isActive;
            UpdateStates();
        }
        
        private void UpdateStates()
        {
            if (_activePromotions.IsNullOrEmpty() || IsOnePromoAndMaxBetInactive)
            {
                RibbonStates_Empty();
                return;
            }

            _currentState = _activePromotions.First();
            _promoRibbonStates.PostStateMachineEvent(_currentState);
            RibbonStates_Show();
        }
        
        private void OnClicked()
        {
            Clicked?.Invoke(_currentState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _ribbonBtn.Clicked -= OnClicked;
            }

            base.Dispose(disposing);
        }

        #region States

        /// <summary>
        ///     `empty` state the default state, thus the ribbon is neither shown.
        ///
        ///     `show` state occurs when the XP bar perks ribbon is shown.
        ///
        ///     `hide` state-It occurs when the XP bar perks ribbon hides/stops being displayed.
        ///
        ///     `free_xp` state occurs when the buyXPCoins promotion lands and the ribbon to be shown.
        ///
        ///     `max_bet` state occurs when the buyMaxBet promotion lands and the ribbon to be shown.
        ///
        ///     `double_xp` state occurs when the doubleXP promotion lands and the ribbon to be shown.
        ///
        ///     `triple_xp` state occurs when the tripleXP promotion lands and the ribbon to be shown.
        ///
        ///     `level_bonus` state occurs when the doubleLevelBonus promotion lands and the ribbon to be shown.
        ///
        ///     `up` state left to user clicks on ribbon.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string FreeXp = "free_xp";
            public const string MaxBet = "max_bet";
            public const string DoubleXp = "double_xp";
            public const string TripleXp = "triple_xp";
            public const string LevelBonus = "level_bonus";
            public const string Up = "up";
        }
        #endregion

        /// <summary>
        ///     `empty` state the default state, thus the ribbon is neither shown.
        ///
        ///
        /// </summary>
        public void RibbonStates_Empty()
        {
            _ribbonStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        ///     `show` state occurs when the XP bar perks ribbon is shown.
        ///
        ///
        /// </summary>
        public void RibbonStates_Show()
        {
            _ribbonStates.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        ///     `hide` state-It occurs when the XP bar perks ribbon hides/stops being displayed.
        ///
        /// </summary>
        public void RibbonStates_Hide()
        {
            _ribbonStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        ///     `free_xp` state occurs when the buyXPCoins promotion lands and the ribbon to be shown.
        ///
        ///
        /// </summary>
        public void PromoRibbonStates_FreeXp()
        {
            _promoRibbonStates.StateMachine.SendEvent(States.FreeXp);
        }

        /// <summary>
        ///     `max_bet` state occurs when the buyMaxBet promotion lands and the ribbon to be shown.
        ///
        ///
        /// </summary>
        public void PromoRibbonStates_MaxBet()
        {
            _promoRibbonStates.StateMachine.SendEvent(States.MaxBet);
        }

        /// <summary>
        ///     `double_xp` state occurs when the doubleXP promotion lands and the ribbon to be shown.
        ///
        ///
        /// </summary>
        public void PromoRibbonStates_DoubleXp()
        {
            _promoRibbonStates.StateMachine.SendEvent(States.DoubleXp);
        }

        /// <summary>
        ///     `triple_xp` state occurs when the tripleXP promotion lands and the ribbon to be shown.
        ///
        ///
        /// </summary>
        public void PromoRibbonStates_TripleXp()
        {
            _promoRibbonStates.StateMachine.SendEvent(States.TripleXp);
        }

        /// <summary>
        ///     `level_bonus` state occurs when the doubleLevelBonus promotion lands and the ribbon to be shown.
        ///
        /// </summary>
        public void PromoRibbonStates_LevelBonus()
        {
            _promoRibbonStates.StateMachine.SendEvent(States.LevelBonus);
        }

        /// <summary>
        ///     `up` state left to user clicks on ribbon.
        /// </summary>
        public void RibbonBtn_Up()
        {
            _ribbonBtn.StateMachine.SendEvent(States.Up);
        }
        protected override void InitializeComponents()
        {
            _ribbonStates = _sceneObject.FindById<ControlNode>("ribbonStates");
            _promoRibbonStates = _ribbonStates.FindById<ControlNode>("promoRibbonStates");
            _ribbonBtn = _ribbonStates.FindById<ButtonNode>("ribbonBtn");
            _double_xp = _promoRibbonStates.FindById<ContainerNode>("double_xp");
            base.InitializeComponents();
        }
    }
}
