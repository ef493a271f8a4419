/*
 * Hosts a general educational popup with a bool result. Component initialization finds an image
 * placeholder and a close button. BackgroundHolder hands out the placeholder so other code can
 * attach content to it, and CloseBtn_Up puts the button's state machine into its up state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using JetBrains.Annotations;

namespace ZALVETIA.Common.UI.UserInterface.EducationalJourney
{
    [SceneResource("EducationalJourney/generalPopup/scene.object")]
    public class EducationalJourneyGeneralPopup : PopupV3Layout<bool>
    {
        #region Constructor

        public EducationalJourneyGeneralPopup([NotNull] ContainerNode node) : base(node)
        {
        }
        #endregion
        #region Nodes

        protected ContainerNode _imagePlaceholder;
        protected ButtonNode _closeBtn;

        #endregion

        #region State Names

        public static class States
        {
            public const string Up = "up";
        }

        #endregion

        #region Public Properties
        public ContainerNode BackgroundHolder { get { return _imagePlaceholder; } }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Sends the literal "up", which matches States.Up; change both together.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        #endregion

        #region Initialize

        protected override void InitializeComponents()
        {
            _imagePlaceholder = _sceneObject.FindById<ContainerNode>("imagePlaceholder");
            // The scene id is capitalized here, unlike the field name, and must match the scene
            // exactly.
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
        #endregion
    }
}
