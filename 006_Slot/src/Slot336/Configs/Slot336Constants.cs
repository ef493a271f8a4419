/*
 * String keys for slot 336: upper-case re-spin type names, lower-case counter states and counter
 * node names, and the holder, controller and processor names for the regular and red re-spin
 * variants.
 */
namespace TelmeRia.Slot.Slot.Slot336.Configs;

public static class Slot336Constants
{
    /// <summary>
    /// Combined re-spin types join the single colours with underscores, in blue, green, red order.
    /// </summary>
    public const string BlueReSpin = "BLUE";
    public const string GreenReSpin = "GREEN";
    public const string RedReSpin = "RED";
    public const string BlueGreenReSpin = "BLUE_GREEN";
    public const string BlueRedReSpin = "BLUE_RED";
    public const string GreenRedReSpin = "GREEN_RED";
    public const string BlueGreenRedReSpin = "BLUE_GREEN_RED";

    /// <summary>
    /// Each counter has a state, plus a node name built from that state and an index suffix.
    /// </summary>
    public const string BlueCounterState = "blue";
    public const string BlueCounterName = "blue_0";

    public const string GreenCounterState = "green";
    public const string GreenCounterName = "green_0";

    public const string RedCounterState = "red";
    public const string RedCounterName = "red_0";

    /// <summary>
    /// The blue-green counter reuses the exact state and node name of the blue counter.
    /// </summary>
    public const string BlueGreenCounterState = "blue";
    public const string BlueGreenCounterName = "blue_0";

    /// <summary>
    /// Two-colour counters have a left node ending in 0 and a right node ending in 1.
    /// </summary>
    public const string RedBlueCounterState = "red_blue";
    public const string RedBlueCounterNameLeft = "red_blue_0";
    public const string RedBlueCounterNameRight = "red_blue_1";

    public const string RedGreenCounterState = "red_green";
    public const string RedGreenCounterNameLeft = "red_green_0";
    public const string RedGreenCounterNameRight = "red_green_1";
    
    /// <summary>
    /// Its value equals RedBlueCounterState.
    /// </summary>
    public const string RedBlueGreenCounterName = "red_blue";
    
    public const string ReSpinRegularStickyHolder = "sticky_holder";
    /// <summary>
    /// Keys built with nameof equal the constant's own name, so renaming a constant changes the key
    /// string.
    /// </summary>
    public const string ReSpinRegularMovement = nameof(ReSpinRegularMovement);
    public const string ReSpinRegularSticky = nameof(ReSpinRegularSticky);
    public const string ReSpinRegularStickyProcessor = nameof(ReSpinRegularStickyProcessor);
    public const string ReSpinRegularFlyHolder = "fly_holder";
    public const string ReSpinRegularFlyController = nameof(ReSpinRegularFlyController);
    /// <summary>
    /// This value is shared with ReSpinRegularUpgradeProcessor.
    /// </summary>
    public const string ReSpinRegularCollectionController = "regular";
    /// <summary>
    /// These three good fortune keys hold the same string, so they cannot be told apart by value.
    /// </summary>
    public const string ReSpinGoodFortuneController = "good_fortune_regular";
    public const string RegularGoodFortuneController = "good_fortune_regular";
    public const string ConditionalGoodFortuneController = "good_fortune_regular";
    public const string ReSpinRegularUpgradeProcessor = "regular";
    public const string GoodFortuneAnimation = "good_fortune_animation";
    public const string GoodFortuneAnimationRs = "good_fortune_animation_respins";

    /// <summary>
    /// This is the red variant of the regular keys, with red suffixes on the holder names.
    /// </summary>
    public const string ReSpinRedStickyHolder = "sticky_holder_red";
    public const string ReSpinRedMovement = nameof(ReSpinRedMovement);
    public const string ReSpinRedSticky = nameof(ReSpinRedSticky);
    public const string ReSpinRedStickyProcessor = nameof(ReSpinRedStickyProcessor);
    public const string ReSpinRedFlyHolder = "fly_holder_red";
    public const string ReSpinRedFlyController = nameof(ReSpinRedFlyController);
    public const string ReSpinRedCollectionController = "red";
    public const string ReSpinRedGoodFortuneController = "good_fortune_red";
    public const string ReSpinRedUpgradeProcessor = "red";
}
