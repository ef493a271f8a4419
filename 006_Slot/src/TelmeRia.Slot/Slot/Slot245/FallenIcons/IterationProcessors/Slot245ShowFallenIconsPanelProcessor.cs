using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Shows the prize panel of the iteration's win multiplier before its removed icons are collected.</summary>
    public class Slot245ShowFallenIconsPanelProcessor : Slot245FallenIconsPanelProcessor
    {
        public Slot245ShowFallenIconsPanelProcessor(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override Task ProcessAsync(int multiplier, CancellationToken token) => ShowPanelAsync(multiplier, token);
    }
}
