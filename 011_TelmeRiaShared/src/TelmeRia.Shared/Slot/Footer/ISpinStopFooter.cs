/*
 * Declares a footer that drives the spin and stop controls and shows bet, lines, win, balance and
 * spin-mode counters. It raises events for disposal, skip presses and control enabling. The To…
 * methods set the button state, while the Set… methods update values and modes.
 */
namespace TelmeRia.Slot.Footer;

using System;

using TelmeRia.Slot.SlotCommon;

using Monosyne;
using Monosyne.Scene.V3;

using Slots.Common.SlotUi.Footer;

public interface ISpinStopFooter
{
    event Action Disposing;

    event Action OnSkipPressed;

    event Action<bool> OnBigButtonsEnableChanged;

    event Action<bool> ControlsEnabled;

    ISlotFooter SlotFooter { get; }
    bool IsDisposed { get; }
    bool IsFreeSpins { get; }
    bool IsReSpins { get; }
    bool IsAutoSpins { get; }

    /// <summary>
    /// This has the same shape as IPostConstructionWithParameter&lt;ISlotFooter&gt; but does not
    /// declare that interface, so code looking for the interface will not match it.
    /// </summary>
    void PostConstruction(ISlotFooter footer);
    void SetFooterOptions(FooterType footerType);

    void SetFreeSpinMode(bool enable);
    void SetPaysBothWaysEnable(bool enable, bool isNeedHide = false);
    void SetReSpinMode(bool enable);
    void SetAdditionalFreeSpinsMode(bool enable);
    void SetTotalWin(long totalWin);
    void SetInitMultiplierCount(int count);

    void SetAutoSpinMode(bool enable);

    void SetScatterMode(bool enable);
    void SetScatterInfo(string info);

    void SetFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1);

    /// <summary>
    /// Dispose is declared here rather than inherited from IDisposable, so a using statement on
    /// this interface type will not compile.
    /// </summary>
    void Dispose();

    void ToIdleSpin();

    void ToBusySpin();

    void ToIdleStop();

    void ToSkip();

    void DisableSkip();

    void ToBusyStop();

    void SetBet(long bet);

    void SetTotalBet(long totalBet);

    void SetLinesCount(long cnt);

    void SetWin(long win, long freeSpinsAmount = 0);

    void ResetWin();

    void SetBalance(long balance);

    void OnReelsAccelerate();

    bool ShowInfoMessage(string eventName = "show");
    void MoveIndicator(Vector2D offset);
    void ShowChestButtonToolTip();
    void SetUpgradeButtonVisibility(bool isChestButtonEnable);
    void SetUpgradeButtonFreeSpinMode(bool isFreeSpin);
    void EnableControls(bool enable);
}
