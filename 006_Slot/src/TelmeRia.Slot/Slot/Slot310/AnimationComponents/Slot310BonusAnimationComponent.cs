using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot310.AnimationComponents
{
    /// <summary>
    /// 310's bonus spin: its reel engines stop on their parts of the answer and show their lines, as every multi-engine
    /// machine's (written from Slot310BuilderModule's registration as the BonusAnimationComponent).
    /// </summary>
    public class Slot310BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
    }
}
