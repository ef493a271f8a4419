/*
 * Wraps the crafting main page background scene object: it either places a loaded web image into a
 * holder container or switches the content to a not-found state, and it drives a separate dimmer
 * state machine. InitializeComponents finds every node through the backgroundContent control, and
 * all other members depend on those fields, so it has to run first. The holder container is also
 * exposed so other code can reach it.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/MainPage/background.object")]
    public class CraftingMainPageBackgroundUiControl : UiControl, IBackgroundUiControl
    {
        #region Automatic code generation

        #region Fields declaration

        protected ControlNode _backgroundContent;
        protected ContainerNode _backgroundImgHolder;
        protected SpriteNode _backgroundImgNotFound;
        protected ControlNode _dimmerStates;

        #endregion Fields declaration

        #region Constructors

        /// <summary>
        /// Returns the same holder node that SetBackgroundImage adds images to; it is null until
        /// InitializeComponents has run.
        /// </summary>
        public ContainerNode BackgroundImgHolder
        {
            get
            {
                return _backgroundImgHolder;
            }
        }

        public CraftingMainPageBackgroundUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// A null image sends notFound and adds nothing; a non-null image sends found first and is
        /// then added as a child of the holder.
        /// </summary>
        internal void SetBackgroundImage(WebImageNode imgNode)
        {
            if(imgNode != null)
            {
                BackgroundContent_Found();
                _backgroundImgHolder.AddChild(imgNode);
            }
            else
            {
                BackgroundContent_NotFound();
            }
        }

        #endregion Constructors

        #region States

        /// <summary>
        /// These strings match the events sent below: Found and NotFound go to the
        /// backgroundContent machine, and the dimmer ones go to dimmerStates.
        /// </summary>
        public static class States
        {
            public const string Found = "found";
            public const string NotFound = "notFound";
            public const string Empty = "empty";
            public const string ShowDimmer = "showDimmer";
            public const string StaticDimmer = "staticDimmer";
            public const string OutroDimmer = "outroDimmer";
        }
        #endregion States

        #region State management methods

        ///<summary>
        ///Change backgroundContent state to found
        ///</summary>
        public void BackgroundContent_Found()
        {
            _backgroundContent.StateMachine.SendEvent("found");
        }

        ///<summary>
        ///Change backgroundContent state to notFound
        ///</summary>
        public void BackgroundContent_NotFound()
        {
            _backgroundContent.StateMachine.SendEvent("notFound");
        }

        ///<summary>
        ///Change dimmerStates state to empty
        ///</summary>
        public void DimmerStates_Empty()
        {
            // Each dimmer method only sends its event name; the resulting transition is decided by
            // the dimmerStates state machine.
            _dimmerStates.StateMachine.SendEvent("empty");
        }

        ///<summary>
        ///Change dimmerStates state to showDimmer
        ///</summary>
        public void DimmerStates_ShowDimmer()
        {
            _dimmerStates.StateMachine.SendEvent("showDimmer");
        }

        ///<summary>
        ///Change dimmerStates state to staticDimmer
        ///</summary>
        public void DimmerStates_StaticDimmer()
        {
            _dimmerStates.StateMachine.SendEvent("staticDimmer");
        }

        ///<summary>
        ///Change dimmerStates state to outroDimmer
        ///</summary>
        public void DimmerStates_OutroDimmer()
        {
            _dimmerStates.StateMachine.SendEvent("outroDimmer");
        }

        #endregion State management methods

        #region Initialization

        protected override void InitializeComponents()
        {
            // backgroundContent must be found first, since the image holder, the not-found sprite
            // and the dimmer control are all searched within it before base initialization runs.
            _backgroundContent = _sceneObject.FindById<ControlNode>("backgroundContent");
            _backgroundImgHolder = _backgroundContent.FindById<ContainerNode>("backgroundImgHolder");
            _backgroundImgNotFound = _backgroundContent.FindById<SpriteNode>("backgroundImgNotFound");
            _dimmerStates = _backgroundContent.FindById<ControlNode>("dimmerStates");
            base.InitializeComponents();
        }
        #endregion Initialization
        #endregion Automatic code generation
    }
}
