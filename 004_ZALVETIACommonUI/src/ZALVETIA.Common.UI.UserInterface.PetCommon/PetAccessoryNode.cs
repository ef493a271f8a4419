/*
 * Wraps one scene node as an accessory with a numeric id and toggles its visibility. Each
 * accessory starts hidden because the constructor calls Hide.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon
{
    public class PetAccessoryNode
    {
        private readonly AbstractNode _node;

        public int Id { get; }

        public PetAccessoryNode(int id, AbstractNode node)
        {
            Id = id;
            _node = node;
            Hide();
        }

        public void Show()
        {
            _node.Visible = true;
        }

        public void Hide()
        {
            _node.Visible = false;
        }

        public bool IsVisible() => _node.Visible;
    }
}
