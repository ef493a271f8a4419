/*
 * Shows the eggplant, corn and tomato counts in the popup header. Each currency type maps to its
 * text node, every counter starts at zero, and counts are later updated by type.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public class Slot185FarmMarketPopupHeader
    {
        private Dictionary<FarmCurrencyType, AbstractTextRendererNode> _components;

        public Slot185FarmMarketPopupHeader(ControlNode header)
        {
            InitItems(header);
        }

        private void InitItems(ControlNode header)
        {
            _components = new Dictionary<FarmCurrencyType, AbstractTextRendererNode> {
                { FarmCurrencyType.Eggplant, LoadAndInit(header, "num_eggplant", 0) },
                { FarmCurrencyType.Corn,     LoadAndInit(header, "num_corn", 0) },
                { FarmCurrencyType.Tomato,   LoadAndInit(header, "num_tomato", 0) }
            };
        }

        private AbstractTextRendererNode LoadAndInit(ControlNode header, string sceneObjectName, int initialValue)
        {
            var result = header.FindById<AbstractTextRendererNode>(sceneObjectName);
            result.TextRenderer.Text = initialValue.ToString();
            return result;
        }

        public void SetItemQuantity(FarmCurrencyType type, int quantity)
        {
            // Types without a header node, such as Drop, are ignored without error.
            if (_components.ContainsKey(type))
            {
                _components[type].TextRenderer.Text = quantity.ToString();
            }
        }
    }
}
