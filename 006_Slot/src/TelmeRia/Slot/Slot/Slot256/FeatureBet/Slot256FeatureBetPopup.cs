/*
 * Popup offering two choices: the item0 button disables the feature bet and item1 enables it. Each
 * button shows its coin value, and each click raises Selected with false or true.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot256.FeatureBet
{
    [SlotResource("slot/popups/feature_bet/scene.object")]
    public class Slot256FeatureBetPopup : PopupV3Layout<Unit>
    {
        private const string CoinsValueId = "coins_value";
        private ControlNode _sceneNode;
        private AbstractButtonNode _disableButton;
        private AbstractButtonNode _enableButton;
        private AbstractTextRendererNode _disabledValueText;
        private AbstractTextRendererNode _enabledValueText;

        public event Action<bool> Selected;

        public Slot256FeatureBetPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _sceneNode = (ControlNode)_sceneObject;
            // The "show" state is posted as soon as the components initialize.
            _sceneNode.PostStateMachineEvent("show");
            _disableButton = _sceneNode.FindById<AbstractButtonNode>("item0");
            _enableButton = _sceneNode.FindById<AbstractButtonNode>("item1");
            _disabledValueText = _disableButton.FindById<AbstractTextRendererNode>(CoinsValueId);
            _enabledValueText = _enableButton.FindById<AbstractTextRendererNode>(CoinsValueId);

            // The null-conditional call means clicks with no subscriber do nothing.
            _disableButton.Clicked += () => Selected?.Invoke(false);
            _enableButton.Clicked += () => Selected?.Invoke(true);
        }

        public void SetFeatureBetValues(IList<double> values)
        {
            // Extra values beyond the first two are ignored.
            if (values.Count < 2)
                throw new ArgumentException("values count less then required");

            // Invariant culture formats 1.5 as "1.5" in every locale.
            _disabledValueText.TextRenderer.Text = values[0].ToString(CultureInfo.InvariantCulture);
            _enabledValueText.TextRenderer.Text = values[1].ToString(CultureInfo.InvariantCulture);
        }
    }
}
