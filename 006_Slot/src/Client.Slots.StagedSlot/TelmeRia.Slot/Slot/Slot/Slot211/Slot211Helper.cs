using TelmeRia.Core.ReelNetAPI;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot211
{
    /// <summary>
    /// Slot 211's scene helper: writes on the multiplier numbers ("number_{0}" under the holder) the multipliers
    /// that the response gives (its WIN_MULTIPLIER feature, in order). A response without them leaves the numbers as they are.
    /// </summary>
    internal class Slot211Helper
    {
        public void UpdateMultipliers(ContainerNode multiplierNumbers, SpinResponse response)
        {
            var multipliers = response.GetMultiplierFeature();
            var numbers = multiplierNumbers.FindAllByPattern<AbstractNode>("number_{0}");
            for (var i = 0; i < multipliers.Count && i < numbers.Count; i++)
            {
                foreach (var text in numbers[i].FindByType<AbstractTextRendererNode>())
                {
                    text.TextRenderer.Text = "x" + multipliers[i].MultiplierValue;
                }
            }
        }
    }
}
