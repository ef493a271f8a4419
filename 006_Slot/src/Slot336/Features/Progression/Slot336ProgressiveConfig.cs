using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression;

/// <summary>
/// The progression of slot 336: its three chests (blue, green, red: progressives 0 to 2, their holders named by
/// ChestHolderFormat), the icons that fly to each chest, and the delays of the fly and of the chests' activation.
/// The values are those of the machines built on it (Slot400ProgressiveConfig).
/// </summary>
public class Slot336ProgressiveConfig : ISlot237ChestConfig, ISlot336ProgressiveConfig
{
    public int ActivationDelay { get; set; } = 200;
    public string ChestHolderFormat { get; set; } = "coins_holder_{0}";
    public List<int> ProgressiveIcons { get; set; } = Enumerable.Range(16, 124).ToList();
    public Dictionary<int, List<int>> IconsToChestMapping { get; set; } = new()
    {
        { 0, Enumerable.Range(34, 18).Concat(Enumerable.Range(70, 36)).Concat(Enumerable.Range(124, 16)).ToList() },
        { 1, Enumerable.Range(52, 18).Concat(Enumerable.Range(88, 52)).ToList() },
        { 2, Enumerable.Range(16, 18).Concat(Enumerable.Range(70, 18)).Concat(Enumerable.Range(106, 34)).ToList() }
    };
    public IList<int> ChestProgressiveIds { get; set; } = new List<int> { 0, 1, 2 };
    public IList<int> ChestWildIds { get; set; } = new List<int> { 71, 72, 73 };
    public IList<int> ChestWildSubstituteIds { get; set; } = new List<int> { 71, 72, 73 };
    public int DelayBeforeFly { get; set; } = 205;
    public int DelayBeforeSubstitute { get; set; } = 200;
    public string IconAnimationName { get; set; } = "anticipation";
    public string SoundHolderName { get; set; } = "wild_sound";
}
