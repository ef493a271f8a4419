/*
 * Wraps the loot lift button widget scene: one state node switches between on, idle animation and
 * off, and a button inside it reports clicks. Callers read IsDisabled, switch the look through the
 * Show and Start methods, and subscribe to OnClicked.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/WidgetButtons/lootLift.object")]
    public class ExtraSetLootLiftButtonUiControl : UiControl
    {
        /// <summary>
        /// Forwards handlers to _lootLiftBtn.Clicked, which requires InitializeComponents to have
        /// assigned the button first.
        /// </summary>
        public event Action OnClicked
        {
            add => _lootLiftBtn.Clicked += value;
            remove => _lootLiftBtn.Clicked -= value;
        }

        #region Protected and private components declarations
        protected ControlNode _lootLiftStates;  // lootLiftOn, lootLiftIdleAnim, lootLiftOff, up
        protected ButtonNode _lootLiftBtn;
        #endregion

        #region Constructors
        public ExtraSetLootLiftButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion

        /// <summary>
        /// Reads the current state of lootLiftStates rather than a stored flag, so the result
        /// follows whatever that state machine holds.
        /// </summary>
        public bool IsDisabled()
        {
            return _lootLiftStates.IsInState("lootLiftOff");
        }

        /// <summary>
        /// Sends lootLiftIdleAnim without checking the current state first.
        /// </summary>
        public void StartIdleAnimation()
        {
            LootLiftStates_LootLiftIdleAnim();
        }

        public void ShowEnabledState()
        {
            LootLiftStates_LootLiftOn();
        }

        public void ShowDisabledState()
        {
            LootLiftStates_LootLiftOff();
        }
        
        #region States methods
        public static class States
        {
            public const string LootLiftOn = "lootLiftOn";
            public const string LootLiftIdleAnim = "lootLiftIdleAnim";
            public const string LootLiftOff = "lootLiftOff";
            public const string Up = "up";
        }

        public void LootLiftStates_LootLiftOn()
        {
            _lootLiftStates.StateMachine.SendEvent("lootLiftOn");
        }
        
        public void LootLiftStates_LootLiftIdleAnim()
        {
            _lootLiftStates.StateMachine.SendEvent("lootLiftIdleAnim");
        }
        
        public void LootLiftStates_LootLiftOff()
        {
            _lootLiftStates.StateMachine.SendEvent("lootLiftOff");
        }
        
        public void LootLiftBtn_Up()
        {
            _lootLiftBtn.StateMachine.SendEvent("up");
        }
        
        #endregion
        
        protected override void InitializeComponents()
        {
            _lootLiftStates = _sceneObject.FindById<ControlNode>("lootLiftStates");
            // The button is searched below lootLiftStates, so the scene must nest it there.
            _lootLiftBtn = _lootLiftStates.FindById<ButtonNode>("lootLiftBtn");

            base.InitializeComponents();
        }
    }
}
