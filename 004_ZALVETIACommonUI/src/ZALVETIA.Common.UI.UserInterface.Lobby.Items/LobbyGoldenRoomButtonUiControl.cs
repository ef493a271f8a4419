/*
 * Lobby button that opens the golden room. Initialization finds the GoldenRoomButton node in the
 * scene and subscribes to its click. SetData stores the bound model and sends the enabled or
 * disabled event. A click then passes this control to the model's OnClick callback.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items
{
    /// <summary>
    /// The lobby item that opens the golden room.
    /// </summary>
    [SceneResource("Lobby/GoldenRoom/goldenRoomButton.object")]
    public class LobbyGoldenRoomButtonUiControl : LobbyUiControl, IDataView<GoldenRoomButtonModel>
    {
        public static class States
        {
            /// <summary>
            /// These strings are sent as events to the button's state machine.
            /// </summary>
            public const string Enabled = "enabled";
            public const string Disabled = "disabled";
        }

        private GoldenRoomButtonModel _model;

        protected ButtonNode _goldenRoomButton;

        public LobbyGoldenRoomButtonUiControl(ContainerNode root) : base(root)
        {
        }

        public override AbstractNode Container => _sceneObject;

        public ButtonNode Button => _goldenRoomButton;

        public void SetData(GoldenRoomButtonModel model)
        {
            _model = model;

            // The state is sent again on every call, so binding a new model updates the button.
            if (_model.GoldenRoomEnabled)
            {
                GoldenRoomButton_Enabled();
            }
            else
            {
                GoldenRoomButton_Disabled();
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _goldenRoomButton.Clicked += OnClicked;
        }

        private void OnClicked()
        {
            // Before SetData runs, or when the model has no OnClick, a click does nothing.
            _model?.OnClick?.Invoke(this);
        }

        public void GoldenRoomButton_Enabled() => _goldenRoomButton.StateMachine.SendEvent(States.Enabled);
        public void GoldenRoomButton_Disabled() => _goldenRoomButton.StateMachine.SendEvent(States.Disabled);

        protected override void InitializeComponents()
        {
            // OnInitialize and SetData both use this node, so the scene needs a button with this
            // id.
            _goldenRoomButton = _sceneObject.FindById<ButtonNode>("GoldenRoomButton");
            base.InitializeComponents();
        }
    }
}
