using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components.Scatter.Selector;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot66
{
    public class Slot66ScatterSelectorPopup : ScatterSelectorPopup
    {
        public Slot66ScatterSelectorPopup(ContainerNode node)
            : base(node)
        {
        }
    }
}
