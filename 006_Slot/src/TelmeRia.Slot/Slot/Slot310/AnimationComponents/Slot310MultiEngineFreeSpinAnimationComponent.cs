using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot310.AnimationComponents
{
    /// <summary>
    /// 310's FreeSpin animation: every reel engine stops on its part of the answer and shows its own win lines; the walk
    /// on the map that follows is the state machine's Walking state (written from Slot310BuilderModule's registration).
    /// </summary>
    public class Slot310MultiEngineFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
    }
}
