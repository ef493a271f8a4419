/*
 * Holds the respin state shared through a single instance that Create returns on every call. It
 * stores a cloning flag, a recovery respin response and a wait action whose Skip follows the
 * TwinkAnimationPlayed setter. IsNeedRunCloning reports whether reel 2 shows icon 15, which
 * requires at least three reels.
 */
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83Utils
{
    public bool IsRunCloning = false;

    public WaitAction TwinkAction { get; }

    public SpinResponse RecoveryReSpin { get; private set; }

    public bool TwinkAnimationPlayed
    {
        set => TwinkAction.Skip = !value;
    }

    static Slot83Utils _instance;

    Slot83Utils()
    {
        TwinkAction = new WaitAction();
    }

    public static Slot83Utils Create()
    {
        return _instance ??= new Slot83Utils();
    }

    public void SetRecoveryReSpin(SpinResponse response)
    {
        RecoveryReSpin = response;
    }

    public void ResetRecoveryReSpin()
    {
        RecoveryReSpin = null;
    }

    public static bool IsNeedRunCloning(SpinResponse current)
    {
        return current.ViewReels[2].Any(t => t == 15);
    }

    public void Clear()
    {
        IsRunCloning = false;
        TwinkAction.Skip = true;
    }
}
