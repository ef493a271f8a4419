/*
 * Jackpot win popup view. InitializeComponents looks up the "page" state node and the
 * "totalWin_text" node; after that, SetState selects the jackpot look by posting an event to the
 * page node, and SetWinAmount shows the amount with comma separators. The popup is laid out full
 * width in portrait.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Popups;

[SlotResource("slot/popups/jackpot/scene.object")]
public class Slot290JackpotPopup : PopupV3Layout<Monosyne.Unit>
{
    protected AbstractNode _popupStateNode;
    protected BitmapTextNode _winBoxTextNode;

    public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.FullWidth;
    public Slot290JackpotPopup(ContainerNode node) : base(node)
    {
    }

    public void SetState(string state)
    {
        _popupStateNode.PostStateMachineEvent( state );
    }

    public void SetWinAmount(long winAmount)
    {
        _winBoxTextNode.TextRenderer.Text = winAmount.ToCommaSeparatedString();
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // Both lookups happen here, so neither setter may be called before initialization.
        _popupStateNode = _sceneObject.FindById<AbstractNode>("page")!;
        _winBoxTextNode  = _sceneObject.FindById<BitmapTextNode>("totalWin_text")!;
    }
}
