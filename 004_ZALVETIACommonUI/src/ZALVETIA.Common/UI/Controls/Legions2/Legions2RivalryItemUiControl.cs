/*
 * Controls one ship marker in the race view: it sets the marker's horizontal position, colours the
 * ship red for the current legion and shows or hides a score tooltip. The tooltip calls check the
 * tooltip machine's current state first, so "in" is sent only from "default" and "out" only from
 * "show", and repeated show or hide calls do nothing. The node fields are filled by
 * InitializeComponents and must be set before any other method runs.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [NotUniquePerMoment(5)]
    [SceneResource("Legions2/Race/ship.object")]
    public class Legions2RivalryItemUiControl : UiControl
    {
        public Legions2RivalryItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Marks the item as the current legion by sending "red"; ShipsColourStates_Blue sends the
        /// other colour event.
        /// </summary>
        public void SetCurrentLegionItem()
        {
            ShipsColourStates_Red();
        }

        /// <summary>
        /// Only the X coordinate changes, and Y keeps whatever value the transform already held.
        /// </summary>
        public void SetPosition(Single positionX)
        {
            TransformModel.PositionX = positionX;
        }

        /// <summary>
        /// Skipped while the tooltip is in any state other than default, such as partway through
        /// its animation, so a second call cannot restart the in transition.
        /// </summary>
        public void ShowTooltip()
        {
            if (_tooltipAmountStates.IsInState(States.Default))
            {
                TooltipAmountStates_In();
            }
        }

        public void HideTooltip()
        {
            if (_tooltipAmountStates.IsInState(States.Show))
            {
                TooltipAmountStates_Out();
            }
        }

        /// <summary>
        /// Formats the value with ToCommaSeparatedString before writing it to the tooltip text; it
        /// does not show or hide the tooltip.
        /// </summary>
        public void SetTooltipScoreAmount(Int64 score)
        {
            _textAmount.TextRenderer.Text = score.ToCommaSeparatedString();
        }

        #region FSM

        public static class States
        {
            public const String Blue = "blue";
            public const String Red = "red";

            public const String In = "in";
            public const String Show = "show";
            public const String Out = "out";
            public const String Default = "default";
        }

        public void ShipsColourStates_Blue()
        {
            _shipsColourStates.StateMachine.SendEvent(States.Blue);
        }

        public void ShipsColourStates_Red()
        {
            _shipsColourStates.StateMachine.SendEvent(States.Red);
        }

        public void TooltipAmountStates_In()
        {
            _tooltipAmountStates.StateMachine.SendEvent(States.In);
        }

        public void TooltipAmountStates_Show()
        {
            _tooltipAmountStates.StateMachine.SendEvent(States.Show);
        }

        public void TooltipAmountStates_Out()
        {
            _tooltipAmountStates.StateMachine.SendEvent(States.Out);
        }

        public void TooltipAmountStates_Default()
        {
            _tooltipAmountStates.StateMachine.SendEvent(States.Default);
        }

        #endregion

        #region Fields

        protected ControlNode           _shipsColourStates;
        protected SpriteNode            _sail;

        protected ControlNode           _tooltipAmountStates;
        protected BitmapTextNode        _textAmount;

        #endregion

        #region Initialization

        protected override void InitializeComponents()
        {
            _shipsColourStates = _sceneObject.FindById<ControlNode>("shipsColourStates");
            _sail = _shipsColourStates.FindById<SpriteNode>("sail");

            _tooltipAmountStates = _sceneObject.FindById<ControlNode>("tooltipAmountStates");
            _textAmount = _tooltipAmountStates.FindById<BitmapTextNode>("textAmount");

            base.InitializeComponents();
        }

        #endregion
    }
}
