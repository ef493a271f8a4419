using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    /// <summary>
    /// The top panel's menu: a layout of buttons, one per menu item (SETTINGS, ABOUT ...), over the menu's background.
    /// A button is made the first time the top panel asks for it by its name.
    /// </summary>
    public class TopPanelMenuLayout : ITopPanelMenuLayout
    {
        private readonly NinePatchNode _background;
        private readonly Game _game;
        private ContainerNode _layout;

        public TopPanelMenuLayout(NinePatchNode background, Game game, IUiControlFactory controlFactory)
        {
            _background = background;
            _game = game;
        }

        public AbstractNode AsSceneObject => _layout;

        public Task InitializeAsync()
        {
            _layout = new ContainerNode(_game) { Id = "TopPanelMenuLayout" };
            return Task.CompletedTask;
        }

        public ButtonNode GetButtonByName(string buttonName)
        {
            var button = _layout.FindById<ButtonNode>(buttonName) ?? _background?.FindById<ButtonNode>(buttonName);
            if (button == null)
            {
                button = new ButtonNode(_game) { Id = buttonName };
                _layout.AddChild(button);
            }

            return button;
        }

        public void Dispose()
        {
            _layout?.RemoveAllChildren();
        }
    }
}
