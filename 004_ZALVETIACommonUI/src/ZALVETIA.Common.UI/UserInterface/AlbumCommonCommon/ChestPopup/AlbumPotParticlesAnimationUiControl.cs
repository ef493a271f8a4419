/*
 * Particle animation control that shows or hides particles by sending show or hide to the
 * particleStates node.
 */
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    [DynamicSceneResource("{RomanRiddle}/PotPopup/particleAnimation.object")]
    public class AlbumPotParticlesAnimationUiControl : UiControl
    {
        protected ControlNode _particleStates;

        public AlbumPotParticlesAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        public void ParticleStates_Show() { _particleStates.StateMachine.SendEvent(States.Show); }
        public void ParticleStates_Hide() { _particleStates.StateMachine.SendEvent(States.Hide); }

        protected override void InitializeComponents()
        {
             // Stays null until this runs, so the two helpers need the components initialized
             // first.
             _particleStates = _sceneObject.FindById<ControlNode>("particleStates");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }
    }
}
