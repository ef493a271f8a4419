/*
 * Paytable popup that fills a coin prize range from the start-game paytable and plays an arrow
 * sound each time a page is updated.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot340;

public class Slot340DynamicPaytablePopup : DynamicPaytablePopup
{
    private const string CoinPrizeRangeMinObjectName = "txt_From";
    private const string CoinPrizeRangeMaxObjectName = "txt_To";
    private const string ArrowSoundNodeId = "arrow_sound";
    
    private const int MinCashIconIndex = 17;
    private const int MaxCashIconIndex = 31;
    
    private SoundPlayerNode _arrowSoundNode;

    public Slot340DynamicPaytablePopup(ContainerNode node) : base(node)
    {
    }

    public override void PostInitialize(StartGameResponse startGame, SpinResponse spinResponse)
    {
        _arrowSoundNode = _sceneObject.FindById<SoundPlayerNode>(ArrowSoundNodeId);
		               
        var minText = _sceneObject.FindById<AbstractTextRendererNode>(CoinPrizeRangeMinObjectName);
        var maxText = _sceneObject.FindById<AbstractTextRendererNode>(CoinPrizeRangeMaxObjectName);
        
        // The range ends come from the first prize of the paytable entries at MinCashIconIndex and
        // MaxCashIconIndex, so startGame.Paytable must hold at least 32 entries.
        minText.TextRenderer.Text = startGame.Paytable[MinCashIconIndex].Prizes[0].ToCommaSeparatedString();
        maxText.TextRenderer.Text = startGame.Paytable[MaxCashIconIndex].Prizes[0].ToCommaSeparatedString();
    }
    
    protected override void UpdatePage(ControlNode page, int pageNumber)
    {
        base.UpdatePage(page, pageNumber);
        
        // If PostInitialize found no arrow_sound node, or has not run yet, paging stays silent
        // instead of throwing.
        _arrowSoundNode?.PlaySound();
    }
}
