using System.Linq;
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

        /// <summary>Shows on every button what it held (the scatter infos of the response, by button), the chosen one won.</summary>
        public void ShowResultForAllButtons(ScatterResponse responseScatter, int selectedId)
        {
            var scattersOrder = responseScatter.ScatterInfos.Select(info => info.Id).ToArray();
            ShowResult(scattersOrder, selectedId);
        }
    }
}
