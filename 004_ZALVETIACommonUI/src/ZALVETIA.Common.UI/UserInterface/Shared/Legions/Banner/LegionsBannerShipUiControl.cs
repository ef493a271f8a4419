/*
 * Wraps the ship marker scene as a UI control with a score tooltip, a move sound and a click
 * event. InitializeComponents looks up the tooltip, button and sound nodes by id, and reads the
 * tooltip's own children from the tooltip node. OnInitialize forwards the button's Clicked to
 * OnObjectClicked, so it depends on _shipInfoBtn already being found. Every visual change is made
 * by sending one of the States strings as an event to a node's state machine.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Banner
{
    [SceneResource("Legions/Banner/ship.object")]
    public class LegionsBannerShipUiControl : UiControl
    {
        #region States

        /// <summary>
        /// Event names sent to the tooltip, button and sound state machines; Default is sent to
        /// both the tooltip and the sound machine.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string ShowTooltip = "showTooltip";
            public const string Up = "up";
            public const string Play = "play";
        }

        #endregion

        #region Init

        public ContainerNode TooltipBgHolder => _shipTooltipImgHolder;

        protected ControlNode _shipInfoTooltip;

        protected ButtonNode _shipInfoBtn;

        protected ControlNode _moveSound;



        #region Objects

        protected ContainerNode _shipTooltipImgHolder;

        protected BitmapTextNode _text;

        protected SpriteNode _shipTooltipFLagImgHolder;

        #endregion

        public event Action OnObjectClicked;

        #endregion

        public LegionsBannerShipUiControl(ContainerNode node) : base(node) { }

        public void InitTooltipScore(long currentScore)
        {
            // Writes the score into the tooltip's text node through the ToCommaSeparatedString
            // extension.
            _text.TextRenderer.Text = currentScore.ToCommaSeparatedString();
        }

        #region Overrides of UiControl

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda reads OnObjectClicked at click time, so handlers added after
            // initialization still get clicks; with no handlers the null-conditional call does
            // nothing.
            _shipInfoBtn.Clicked += () => OnObjectClicked?.Invoke();
        }

        #endregion
        #region Methods

        public void ShowTooltip()
        {
            ShipInfoTooltip_ShowTooltip();
        }

        public void HideTooltip()
        {
            // Default is sent only while the tooltip is in ShowTooltip, so calling this on a
            // hidden tooltip sends no event.
            if (_shipInfoTooltip.IsInState(States.ShowTooltip))
            {
                ShipInfoTooltip_Default();
            }
        }

        public void ShipInfoTooltip_Default()
        {
            _shipInfoTooltip.StateMachine.SendEvent(States.Default);
        }

        public void ShipInfoTooltip_ShowTooltip()
        {
            _shipInfoTooltip.StateMachine.SendEvent(States.ShowTooltip);
        }

        public void ShipInfoBtn_Up()
        {
            _shipInfoBtn.StateMachine.SendEvent(States.Up);
        }

        public void MoveSound_Default()
        {
            _moveSound.StateMachine.SendEvent(States.Default);
        }

        public void MoveSound_Play()
        {
            _moveSound.StateMachine.SendEvent(States.Play);
        }

        #endregion

        #region Overrides of BaseScreen

        protected override void InitializeComponents()
        {
            // The three top-level nodes come from the scene object; the holder, text and flag
            // sprite are searched under the tooltip node, so the tooltip must be found first.
            _shipInfoTooltip = _sceneObject.FindById<ControlNode>("shipInfoTooltip");
            _shipInfoBtn = _sceneObject.FindById<ButtonNode>("shipInfoBtn");
            _moveSound = _sceneObject.FindById<ControlNode>("moveSound");
            _shipTooltipImgHolder = _shipInfoTooltip.FindById<ContainerNode>("shipTooltipImgHolder");
            _text = _shipInfoTooltip.FindById<BitmapTextNode>("text");
            _shipTooltipFLagImgHolder = _shipInfoTooltip.FindById<SpriteNode>("shipTooltipFLagImgHolder");

            base.InitializeComponents();
        }

        #endregion
    }
}
