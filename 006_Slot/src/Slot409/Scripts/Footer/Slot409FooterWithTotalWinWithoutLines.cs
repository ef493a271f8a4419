/*
 * Footer with a single win field and no lines, which shows the accumulated total win kept in the
 * total-win controller during free spins. SetTotalWin stores a total in that controller, SetWin
 * reads it back once free spins are past their start, and ResetWin clears it only outside free
 * spins. The free-spin counter is off, and the auto-spin button uses a fast-spin button view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot383.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot409.Footer
{
  public class Slot409FooterWithTotalWinWithoutLines : FooterWithFsModeConfiguration
  {
    public override bool IsFreeSpinCounterEnabled => false;
    
    private readonly ICondition _isFsStartCondition;
    private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
    private readonly IConditionProvider _conditionProvider;
    private readonly string _winBoxText;
    private readonly string _noWinBoxText;
    
    public Slot409FooterWithTotalWinWithoutLines(bool autoSpinEnabled, IEventAggregator eventAggregator,
      IFaceliftFeatureChecker faceliftFeatureChecker, IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IConditionProvider conditionProvider,
      string winBoxText, string noWinBoxText)
      : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
    {
      _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
      _conditionProvider = conditionProvider;
      _winBoxText = winBoxText;
      _noWinBoxText = noWinBoxText;
      _isFsStartCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
    }

    protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
    {
      return new Slot383FastSpinButtonView(button, _eventAggregator, _conditionProvider);
    }

    public override void SetWin(long win, long freeSpinsAmount = 0)
    {
      // Once free spins are past their start, the win argument is ignored and the stored total is
      // shown instead. Example: a total of 12500 is shown comma-separated, while a total of 0
      // shows the no-win text.
      if (IsFreeSpins && !_isFsStartCondition.IsSatisfied())
      {
        SlotFooter.WinText.TextRenderer.Text = _footerFreeSpinsTotalWinController.CurrentTotalWin == 0
          ? _noWinBoxText
          : _footerFreeSpinsTotalWinController.CurrentTotalWin.ToCommaSeparatedString();
        return;
      }

      // This point is reached outside free spins and on the free-spin start spin, where the given
      // win is shown and FixTextScale is applied.
      SetActiveFreeSpinsTexts(IsFreeSpins);
      SlotFooter.WinText.TextRenderer.Text = win == 0 ? _noWinBoxText : win.ToCommaSeparatedString();
      SlotFooter.WinText.FixTextScale();
    }

    public override void ResetWin()
    {
      if (SlotFooter?.WinText == null)
      {
        return;
      }

      // In the base game the total is reset together with the text; in free spins a non-zero total
      // is left on screen untouched.
      if (!IsFreeSpins)
      {
        SlotFooter.WinText.TextRenderer.Text = _winBoxText;
        _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
      }
      else if (_footerFreeSpinsTotalWinController.CurrentTotalWin == 0)
      {
        SlotFooter.WinText.TextRenderer.Text = _noWinBoxText;
      }
    }

    public override void SetFreeSpinMode(bool enable)
    {
      // Only stores the flag; none of the texts change here.
      _isInFreeSpin = enable;
    }

    public override void SetTotalWin(long win)
    {
      if (SlotFooter?.WinText == null)
      {
        return;
      }

      // The total is stored before the text is set, so a later SetWin during free spins shows this
      // same value.
      _footerFreeSpinsTotalWinController.CurrentTotalWin = win;
      SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
      SlotFooter.WinText.FixTextScale();
    }
  }
}
