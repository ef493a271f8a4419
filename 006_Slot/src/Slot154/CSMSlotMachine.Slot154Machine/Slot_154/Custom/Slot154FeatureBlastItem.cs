/*
 * Wraps the feature-blast widgets of the game scene: it finds the container, tooltip and two
 * buttons by id and exposes their clicks and the container's "start" state as plain events. Other
 * classes drive the visuals only by posting named state-machine events through its methods. Load
 * must run before any other member, because every node field stays null until then.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154FeatureBlastItem
    {
        public event Action ButtonClicked;

        public event Action LogoClicked;

        public event Action StartActionDone;

        /// <summary>
        /// The tooltip class compares its own state against these same strings, so renaming them
        /// changes both the posted events and its IsShowed check.
        /// </summary>
        public static readonly string Show = "show";
        public static readonly string Hide = "hide";

        public AbstractNode Root { get; }
        
        private readonly ContainerNode _scene;

        private ControlNode _featureBlastContainer;
        private ControlNode _tooltipFeatureBlast;
        private AbstractButtonNode _logoButton;
        private AbstractButtonNode _featureBlastButton;

        public Slot154FeatureBlastItem(ContainerNode scene)
        {
            _scene = scene;
        }

        public void Load()
        {
            // Initialize must come first because Subscribe attaches handlers to the nodes it
            // finds.
            Initialize();
            Subscribe();
        }

        private void Initialize()
        {
            _featureBlastContainer = _scene.FindById<ControlNode>("featureBlastContainer");

            _tooltipFeatureBlast = _featureBlastContainer.FindById<ControlNode>("tooltipFeatureBlast");

            _logoButton = _featureBlastContainer.FindById<AbstractButtonNode>("logoButton");
            _featureBlastButton = _featureBlastContainer.FindById<AbstractButtonNode>("featureBlastButton");
        }

        private void Subscribe()
        {
            _logoButton.Clicked += () => LogoClicked?.Invoke();
            _featureBlastButton.Clicked += () => ButtonClicked?.Invoke();

            // StartActionDone fires whenever the container's state machine enters "start", which
            // FeatureBlastContainer_Start requests.
            _featureBlastContainer.StateMachine.FindStateById("start").Entered += () => StartActionDone?.Invoke();
        }

        public void FeatureBlastContainer_Active() => _featureBlastContainer.PostStateMachineEvent("active");
        public void FeatureBlastContainer_Start() => _featureBlastContainer.PostStateMachineEvent("start");
        public void FeatureBlastContainer_Inactive() => _featureBlastContainer.PostStateMachineEvent("inactive");

        public void FeatureBlastButton_Disable() => _featureBlastButton.PostStateMachineEvent("disable");
        public void FeatureBlastButton_Up() => _featureBlastButton.PostStateMachineEvent("up");

        /// <summary>
        /// The returned task completes when the tooltip node finishes the transition, so callers
        /// can await the show or hide animation.
        /// </summary>
        public Task ShowTooltipAsync() => _tooltipFeatureBlast.PostStateMachineEventAsync(Show);
        public Task HideTooltipAsync() => _tooltipFeatureBlast.PostStateMachineEventAsync(Hide);
    }
}
