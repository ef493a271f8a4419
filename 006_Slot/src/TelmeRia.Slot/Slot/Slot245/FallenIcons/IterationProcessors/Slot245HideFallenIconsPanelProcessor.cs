using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Hides the prize panel of the iteration's win multiplier once its removed icons are collected.</summary>
    public class Slot245HideFallenIconsPanelProcessor : Slot245FallenIconsPanelProcessor
    {
        public Slot245HideFallenIconsPanelProcessor(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override Task ProcessAsync(int multiplier, CancellationToken token) => HidePanelAsync(multiplier, token);
    }
}
