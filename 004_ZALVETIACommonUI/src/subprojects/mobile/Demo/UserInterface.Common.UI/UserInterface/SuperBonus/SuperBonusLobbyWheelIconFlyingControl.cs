/*
 * Plays the flying wheel icon animation for the bonus button. ShowBonusButtonAnimationAsync waits
 * for the icon to move to the centre, then starts the spin without waiting for it.
 * ResetAnimationState sends the state machine back to empty so the animation can play again.
 * InitializeComponents finds the state node and the roulette sprite beneath it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.SuperBonus;
using ZALVETIA.Common.UI.UserInterface.Popups;


namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [SceneResource("SuperBonus/WheelFooterIcon/animLobby.object")]
    public class SuperBonusLobbyWheelIconFlyingControl : PopupV3Layout<Unit>, IBonusButtonAnimationControl
    {
          #region States

        public static class States
        {
            public const string Empty = "empty";
            public const string AnimToCenter = "animToCenter";
            public const string AnimSpin = "animSpin";
        }

        #endregion
        
        protected ControlNode _wheelIconStates;
        protected SpriteNode _roulette;
        
        public SuperBonusLobbyWheelIconFlyingControl(ContainerNode node) : base(node)
        {
        }
        
        /// <summary>
        /// The returned task completes once the move to centre finishes. The spin is only started,
        /// not awaited, so callers should not expect it to be over. If the token cancels the first
        /// step, the spin is never sent.
        /// </summary>
        public async Task ShowBonusButtonAnimationAsync(CancellationToken cancellationTokenToken)
        {
           await _wheelIconStates.PostStateMachineEventAsync("animToCenter", cancellationTokenToken );
           WheelIconStates_AnimSpin();
        }

        public void ResetAnimationState()
        {
           WheelIconStates_Empty();
        }
        
        #region StateMachine Methods

        public void WheelIconStates_Empty()
        {
            _wheelIconStates.StateMachine.SendEvent(States.Empty);
        }
        public void WheelIconStates_AnimToCenter()
        {
            _wheelIconStates.StateMachine.SendEvent(States.AnimToCenter);
        }
        public void WheelIconStates_AnimSpin()
        {
            _wheelIconStates.StateMachine.SendEvent(States.AnimSpin);
        }
        #endregion

        #region public components initialization

        protected override void InitializeComponents()
        {
            // The roulette sprite is looked up under wheelIconStates, so it must be a child of
            // that node in the scene object.
            _wheelIconStates = _sceneObject.FindById<ControlNode>("wheelIconStates");
            _roulette = _wheelIconStates.FindById<SpriteNode>("roulette");
            base.InitializeComponents();
        }
        #endregion
    }
}
