/*
 * Shows one trigger row from the "contentRowHow.object" scene: a trigger name, a score formatted
 * by ToCommaSeparatedString, and three container holders that callers fill with the panel
 * background, trigger icon and feature icon images. InitializeComponents resolves every node by id
 * under the "statesRow" control before it calls base, so the setters, the holder accessors and the
 * show and hide calls work only after that lookup has run. Showing and hiding the row sends "show"
 * or "hide" events to the statesRow state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen
{
    [NotUniquePerMoment(12)]
    [SceneResource("Tournaments/Popup/contentRowHow.object")]
    public class TournamentsHowToTriggerUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        public TournamentsHowToTriggerUiControl(BoundsLayoutElementNode node) 
            : base(node)
        { }

        /// <summary>
        /// Replaces the score text each time it is called; the text comes from the extension's
        /// formatting of the raw long value.
        /// </summary>
        public void SetTriggerScore(long score)
        {
            _scorePointHow.TextRenderer.Text = score.ToCommaSeparatedString();
        }

        public void SetTriggerName(string triggerName)
        {
            _textHow.TextRenderer.Text = triggerName;
        }

        /// <summary>
        /// Has the same effect as StatesRow_Show.
        /// </summary>
        public void ShowIntroAnimation()
        {
            StatesRow_Show();
        }

        public void StatesRow_Show()
        {
            _statesRow.StateMachine.SendEvent(States.Show);
        }

        public void StatesRow_Hide()
        {
            _statesRow.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// These fields stay null until InitializeComponents fills them from the scene object.
        /// </summary>
        protected ControlNode _statesRow;
        protected RenderStatesNode _panel;
        protected BitmapTextNode _textHow;
        protected RenderStatesNode _iconTrigger;
        protected RenderStatesNode _icon;
        protected BitmapTextNode _scorePointHow;
        protected ContainerNode _panelHolder;
        protected ContainerNode _iconHowHolder;
        protected ContainerNode _iconSPHowHolder;

        /// <summary>
        /// The holder accessors do not map by matching names: FeatureIconHolder is the holder
        /// inside the "icon" node, and TriggerIconHolder is the one inside "iconTrigger".
        /// </summary>
        public ContainerNode FeatureIconHolder => _iconSPHowHolder;

        public ContainerNode TriggerIconHolder => _iconHowHolder;

        public ContainerNode PanelBackgroundHolder => _panelHolder;

        /// <summary>
        /// Parents are resolved before their children because each holder is looked up on an
        /// already found node: panelHolder under panel, iconHowHolder under iconTrigger,
        /// iconSPHowHolder under icon.
        /// </summary>
        protected override void InitializeComponents()
        {
            _statesRow = _sceneObject.FindById<ControlNode>("statesRow");
            _panel = _statesRow.FindById<RenderStatesNode>("panel");
            _textHow = _statesRow.FindById<BitmapTextNode>("textHow");
            _iconTrigger = _statesRow.FindById<RenderStatesNode>("iconTrigger");
            _icon = _statesRow.FindById<RenderStatesNode>("icon");
            _scorePointHow = _statesRow.FindById<BitmapTextNode>("scorePointHow");
            _panelHolder = _panel.FindById<ContainerNode>("panelHolder");
            _iconHowHolder = _iconTrigger.FindById<ContainerNode>("iconHowHolder");
            _iconSPHowHolder = _icon.FindById<ContainerNode>("iconSPHowHolder");

            base.InitializeComponents();
        }
    }
}
