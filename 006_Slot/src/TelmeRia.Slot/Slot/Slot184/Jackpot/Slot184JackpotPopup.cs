/*
 * Skippable jackpot popup that restyles itself per jackpot. SetTitle builds a title_N event and
 * posts it to the title node and to every state node under the back and skip buttons. All three
 * lookups happen in InitializeComponents, so SetTitle must be called after it.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot184.Jackpot
{
    class Slot184JackpotPopup : InnerJackpotPopupWithSkipV3
    {
        private ControlNode _jackpotTitle;
        private IReadOnlyList<ControlNode> _skipButtonStates;
        private IReadOnlyList<ControlNode> _backButtonStates;

        public Slot184JackpotPopup(ContainerNode node) 
            : base(node)
        {
        }

        protected override void InitializeComponents() 
        {
            base.InitializeComponents();

            _jackpotTitle = _sceneObject.FindById<ControlNode>("jackpot");
            _backButtonStates = BackButton.FindByType<ControlNode>();
            _skipButtonStates = _sceneObject.FindById<AbstractNode>("skip_button").FindByType<ControlNode>();
        }
        
        /// <summary>
        /// Slot184JackpotComponent passes panel index plus one, so the first jackpot posts title_1.
        /// </summary>
        public void SetTitle(int titleId)
        {
            var stateId = $"title_{titleId}";

            _backButtonStates.ForEach(state => state.PostStateMachineEvent(stateId));
            _skipButtonStates.ForEach(state => state.PostStateMachineEvent(stateId));
            
            _jackpotTitle.PostStateMachineEvent(stateId);
        }
    }
}
