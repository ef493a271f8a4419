/*
 * Shows the free-spins total in the footer with any bonus win included. It replaces the base
 * handler for the start of general free spins with its own, and it detaches that handler again on
 * unsubscribe.
 */
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot313.ExtraBonus;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot313;

internal class Slot313TotalWinAnimationComponent : TotalWinAnimationComponent
{
    private readonly Slot313BonusEndedComponent _bonusEndedComponent;
    public Slot313TotalWinAnimationComponent(
        Slot313BonusEndedComponent bonusEndedComponent,
        FooterComponent footerComponent,
        IFaceliftFeatureChecker faceliftFeatureChecker) : base(footerComponent, faceliftFeatureChecker)
    {
        _bonusEndedComponent = bonusEndedComponent;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The base handler is swapped for the bonus-aware one after base initialization. Otherwise
        // both handlers could write the total text.
        _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
        _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpinsWithBonus;
    }

    public override void Unsubscribe()
    {
        // The slot state may be unset, for example if Initialize never ran, so it is guarded
        // before detaching.
        if (_slotState != null)
        {
            _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpinsWithBonus;
        }

        base.Unsubscribe();
    }

    private void OnStartGeneralFreeSpinsWithBonus(SpinResponse? spinResponse)
    {
        // Nothing is shown if there is no response or no footer.
        if (spinResponse == null || Footer == null)
        {
            return;
        }
        // Example: a bonus win of 1500 plus free spins of 200 shows 1700, formatted by
        // ToCommaSeparatedString.
        Footer.TotalWinText.TextRenderer.Text = 
            (_bonusEndedComponent.BonusWinAmount + spinResponse.FreeSpinsAmount).ToCommaSeparatedString();
        Footer.SetActiveFreeSpinsTexts(true);
    }
}
