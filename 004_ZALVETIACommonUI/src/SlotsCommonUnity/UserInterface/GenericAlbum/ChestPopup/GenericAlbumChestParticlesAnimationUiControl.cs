/*
 * Shows and hides the chest particle effect by sending show or hide to the particleStates state
 * machine found in InitializeComponents. OnInitialize hides it, so the effect stays hidden until
 * Show is called.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    #region Resource Settings
    [SceneResource("GenericAlbum/ChestPopup/particleAnimation.object")]
    #endregion

    #region class GenericAlbumChestParticlesAnimationUiControl

    public class GenericAlbumChestParticlesAnimationUiControl : UiControl
    {
        #region Fields
        protected ControlNode _particleStates;
        #endregion
        #region Constructor
        public GenericAlbumChestParticlesAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion

        #region Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Hide relies on _particleStates from InitializeComponents; sending hide here puts the
            // effect in its hidden state whatever state the scene object opens in.
            Hide();
        }

        /// <summary>
        /// Show and Hide are plain aliases of ParticleStates_Show and ParticleStates_Hide.
        /// </summary>
        public void Show()
        {
            ParticleStates_Show();
        }

        public void Hide()
        {
            ParticleStates_Hide();
        }

        public void ParticleStates_Show()
        {
            _particleStates.StateMachine.SendEvent("show");
        }
        public void ParticleStates_Hide()
        {
            _particleStates.StateMachine.SendEvent("hide");
        }
        #endregion


        #region AbstractUiControl members

        protected override void InitializeComponents()
        {
            _particleStates = _sceneObject.FindById<ControlNode>("particleStates");
            base.InitializeComponents();
        }


        #endregion
        #region Supporting classes
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        #endregion
    }

    #endregion
}
