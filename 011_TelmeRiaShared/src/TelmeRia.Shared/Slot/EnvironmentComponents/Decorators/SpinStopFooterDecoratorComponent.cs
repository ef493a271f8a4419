/*
 * Lets slot components drive the machine environment's footer. Mode switches, spin button states,
 * bet, win, balance, counters and events all forward to MachineEnvironment.Footer, which is read
 * anew at each call. TotalWinText and SetActiveFreeSpinsTexts additionally need that footer to
 * implement IFooterWithTotalWin. Every other member works without it.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.SlotUi.Footer;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>
    /// The slot's footer as a service: every call goes to the machine environment's footer (a footer with a total
    /// win text answers the total win calls).
    /// </summary>
    public class SpinStopFooterDecoratorComponent : SlotComponent, ISpinStopFooter, IFooterWithTotalWin
    {
        /// <summary>
        /// Read per call, so calls follow a replaced footer, while handlers added earlier stay on
        /// the footer they were added to.
        /// </summary>
        private SpinStopFooter Footer => MachineEnvironment.Footer;

        /// <summary>
        /// The cast runs only when TotalWinText or SetActiveFreeSpinsTexts is used. A footer
        /// without IFooterWithTotalWin makes those two throw InvalidCastException, while the rest
        /// keep working.
        /// </summary>
        private IFooterWithTotalWin FooterWithTotalWin => (IFooterWithTotalWin)MachineEnvironment.Footer;

        /// <summary>
        /// Add and remove both go to the current footer; unsubscribe before that footer is
        /// replaced, or the removal reaches a different object.
        /// </summary>
        public event Action Disposing { add => Footer.Disposing += value; remove => Footer.Disposing -= value; }
        public event Action OnSkipPressed { add => Footer.OnSkipPressed += value; remove => Footer.OnSkipPressed -= value; }
        public event Action<bool> OnBigButtonsEnableChanged { add => Footer.OnBigButtonsEnableChanged += value; remove => Footer.OnBigButtonsEnableChanged -= value; }
        public event Action<bool> ControlsEnabled { add => Footer.ControlsEnabled += value; remove => Footer.ControlsEnabled -= value; }
        public ISlotFooter SlotFooter => Footer.SlotFooter;
        public bool IsDisposed => Footer.IsDisposed;
        public bool IsFreeSpins => Footer.IsFreeSpins;
        public bool IsReSpins => Footer.IsReSpins;
        public bool IsAutoSpins => Footer.IsAutoSpins;
        /// <summary>
        /// Hands the given slot footer on to the environment's footer; this component keeps no
        /// reference to it.
        /// </summary>
        public void PostConstruction(ISlotFooter footer) => Footer.PostConstruction(footer);
        public void SetFooterOptions(FooterType footerType) => Footer.SetFooterOptions(footerType);
        public void SetFreeSpinMode(bool enable) => Footer.SetFreeSpinMode(enable);
        public void SetPaysBothWaysEnable(bool enable, bool isNeedHide = false) => Footer.SetPaysBothWaysEnable(enable, isNeedHide);
        public void SetReSpinMode(bool enable) => Footer.SetReSpinMode(enable);
        public void SetAdditionalFreeSpinsMode(bool enable) => Footer.SetAdditionalFreeSpinsMode(enable);
        public void SetTotalWin(long totalWin) => Footer.SetTotalWin(totalWin);
        public void SetInitMultiplierCount(int count) => Footer.SetInitMultiplierCount(count);
        public void SetAutoSpinMode(bool enable) => Footer.SetAutoSpinMode(enable);
        public void SetScatterMode(bool enable) => Footer.SetScatterMode(enable);
        public void SetScatterInfo(string info) => Footer.SetScatterInfo(info);
        /// <summary>
        /// The defaults declared here, multiplier 1 and freeSpinsAmount 0 below, apply when the
        /// call is made through this class; through an interface, that interface's defaults apply.
        /// Example: SetFreeSpinsCounter(3, 10) on this class sends (3, 10, 1).
        /// </summary>
        public void SetFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1) => Footer.SetFreeSpinsCounter(counter, totalFreeSpins, increasingFreeSpinMultiplier);
        /// <summary>
        /// Explicit implementation, reachable only through an ISpinStopFooter reference. It
        /// disposes the environment's footer, not this component, so every holder of that footer is
        /// affected.
        /// </summary>
        void ISpinStopFooter.Dispose() => Footer.Dispose();
        /// <summary>
        /// Each of these button state calls moves the shared footer's state; the order they are
        /// called in is decided by the caller.
        /// </summary>
        public void ToIdleSpin() => Footer.ToIdleSpin();
        public void ToBusySpin() => Footer.ToBusySpin();
        public void ToIdleStop() => Footer.ToIdleStop();
        public void ToSkip() => Footer.ToSkip();
        public void DisableSkip() => Footer.DisableSkip();
        public void ToBusyStop() => Footer.ToBusyStop();
        public void SetBet(long bet) => Footer.SetBet(bet);
        public void SetTotalBet(long totalBet) => Footer.SetTotalBet(totalBet);
        public void SetLinesCount(long cnt) => Footer.SetLinesCount(cnt);
        /// <summary>
        /// SetWin(win) alone, called on this class, sends freeSpinsAmount 0.
        /// </summary>
        public void SetWin(long win, long freeSpinsAmount = 0) => Footer.SetWin(win, freeSpinsAmount);
        public void ResetWin() => Footer.ResetWin();
        public void SetBalance(long balance) => Footer.SetBalance(balance);
        public void OnReelsAccelerate() => Footer.OnReelsAccelerate();
        /// <summary>
        /// Returns the footer's own result unchanged, and passes "show" when no event name is
        /// given.
        /// </summary>
        public bool ShowInfoMessage(string eventName = "show") => Footer.ShowInfoMessage(eventName);
        public void MoveIndicator(Vector2D offset) => Footer.MoveIndicator(offset);
        public void ShowChestButtonToolTip() => Footer.ShowChestButtonToolTip();
        public void SetUpgradeButtonVisibility(bool isChestButtonEnable) => Footer.SetUpgradeButtonVisibility(isChestButtonEnable);
        public void SetUpgradeButtonFreeSpinMode(bool isFreeSpin) => Footer.SetUpgradeButtonFreeSpinMode(isFreeSpin);
        public void EnableControls(bool enable) => Footer.EnableControls(enable);

        /// <summary>
        /// Each access repeats the cast, so it throws for a footer without a total win text.
        /// </summary>
        public AbstractTextRendererNode TotalWinText => FooterWithTotalWin.TotalWinText;
        public void SetActiveFreeSpinsTexts(bool enable) => FooterWithTotalWin.SetActiveFreeSpinsTexts(enable);
    }
}
