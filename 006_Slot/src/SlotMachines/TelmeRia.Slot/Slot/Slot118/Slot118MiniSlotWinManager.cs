/*
 * Classifies the result of a mini-slot spin and applies a jackpot win. GetWinType checks for a
 * jackpot line first, then for any win lines, then compares the win with five times the total bet.
 * WinJackpot takes the same 1-based engine index and shifts it to the 0-based index that the
 * jackpot panel and paytable use. The footer is looked up lazily on first use.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot118;

internal class Slot118MiniSlotWinManager : SlotComponent
{
    private readonly IJackpotComponent _jpPanelComponent;
    private readonly FooterWithTotalWinComponent _footerComponent;
    private const int MiniSlotWidth = 3;
    /// <summary>
    /// Row index read from each reel column; index 1 is the second row of every viewReels column.
    /// </summary>
    private const int LineOnSlot = 1;
    private const int X5Win = 5;
    /// <summary>
    /// Jackpot icon id per mini-slot, indexed by engine index minus one, so engine 1 uses entry 0.
    /// </summary>
    private readonly int[] _jackpotIcons;
    private FooterWithTotalWinWithoutLines _footer;

    public Slot118DynamicPaytableComponent DynamicPaytable { get; set; }

    /// <summary>
    /// Resolved on first access and cached; the `as` cast yields null if the footer is another
    /// type.
    /// </summary>
    private FooterWithTotalWinWithoutLines Footer => _footer ??= _footerComponent.Footer as FooterWithTotalWinWithoutLines;

    public Slot118MiniSlotWinManager(IJackpotComponent jpPanelComponent, FooterWithTotalWinComponent footerComponent, int[] jackpotIcons)
    {
        _jpPanelComponent = jpPanelComponent;
        _footerComponent = footerComponent;
        _jackpotIcons = jackpotIcons;
    }

    /// <summary>
    /// Requires viewReels to hold at least three columns with at least two rows each. Example with
    /// a total bet of 100: a win of 400 gives Other, and a win of 500 gives X5 because it is not
    /// below 500.
    /// </summary>
    public MiniSlotWinType GetWinType(int engineIndex, SpinResponse response, List<List<int>> viewReels)
    {
        // Index 0 is the main slot and is never classified; this also keeps
        // `_jackpotIcons[engineIndex - 1]` from reading index -1.
        if (engineIndex <= 0)
        {
            return MiniSlotWinType.None;
        }

        var win = true;
        for (var i = 0; i < MiniSlotWidth; i++)
        {
            if (viewReels[i][LineOnSlot] != _jackpotIcons[engineIndex - 1])
            {
                win = false;
                break;
            }
        }
        // The jackpot test runs before the win-line test, so a full jackpot line returns Jackpot
        // even when WinLines is empty.
        if (win)
        {
            return MiniSlotWinType.Jackpot;
        }

        if (!response.WinLines.Any())
        {
            return MiniSlotWinType.None;
        }

        if (response.WinAmount < response.GetTotalBet() * X5Win)
        {
            return MiniSlotWinType.Other;
        }

        return MiniSlotWinType.X5;
    }

    public void WinJackpot(int index)
    {
        Footer.TotalWinText.TextRenderer.Text = GameStateMachine.Stop.CurrentResponse.CollapsingWinAmount.ToCommaSeparatedString();
        // The index is 1-based, as in GetWinType; the panel and paytable take it minus one. The
        // paytable is updated after the reset, so it shows the reset value.
        _jpPanelComponent.ResetJackpotManually(index - 1);
        DynamicPaytable.SetJackpotValue(GetJackpotValue(index - 1));
    }

    /// <summary>
    /// Passes the index through unchanged, so callers must give the 0-based panel index.
    /// </summary>
    public long GetJackpotValue(int index)
    {
        return _jpPanelComponent.GetJackpotValue(index);
    }
}
