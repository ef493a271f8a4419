/*
 * Cash-icon controller whose items carry the "coins" state nodes of both the small and the big
 * form of the icon. EnableIcons sets every item to the same flag, and each item then posts
 * "active" or "inactive" to its nodes.
 */
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot256.CashIcon
{
    public class Slot256CashIconController : CashIconsController<Slot256CashIconItem>
    {
        private readonly IIconModel _iconModel;

        public Slot256CashIconController(IIconModel iconModel)
        {
            _iconModel = iconModel;
        }

        protected override Slot256CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode>  text, double price, string prefix)
        {
            // The lookup goes through the model given to the constructor; the iconModel argument
            // is not read.
            var smallIcon = _iconModel.Icon(iconId, false);
            var bigIcon = _iconModel.Icon(iconId, true);
            // Index 0 is the small icon's node and index 1 the big icon's.
            var stateNodes = new[]
            {
                smallIcon.FindById<ControlNode>("coins"),
                bigIcon.FindById<ControlNode>("coins")
            };
            return new Slot256CashIconItem(iconId, text, stateNodes, price, prefix);
        }

        public void EnableIcons(bool value)
        {
            // Applies to every item created so far. Items created later keep their own flag.
            foreach (var icon in Icons)
            {
                icon.IsEnabled = value;
            }
        }
    }

    public class Slot256CashIconItem : CashIconItem
    {
        /// <summary>
        /// Starts false, but no state is posted to the nodes until the setter first runs.
        /// </summary>
        private bool _isEnabled;
        private readonly IList<ControlNode> _stateNodes;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // The setter posts the state on every assignment, even when the value is
                // unchanged.
                _isEnabled = value;
                SetNodesState();
            }
        }

        public Slot256CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, IList<ControlNode> stateNodes, double price, string prefix)
            : base(iconId, texts, price, prefix)
        {
            _stateNodes = stateNodes;
        }

        private void SetNodesState()
        {
            var state = _isEnabled ? "active" : "inactive";
            foreach (var node in _stateNodes)
            {
                // Null entries in the node list are skipped.
                node?.PostStateMachineEvent(state);
            }
        }
    }
}
