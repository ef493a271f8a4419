/*
 * Holds the text control for the bonus purchase popup content. OnInitializeAsync creates the
 * control through the factory, bound to the controller's dispose token. Dim switches its text
 * colour and OnDispose releases it.
 */
using System;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus;

public class Slot376BuyBonusTextController : ControllerBase, IBuyBonusContentItemHolder
{
    private readonly ISlotUiControlFactory _controlFactory;
    private Slot376BuyBonusTextUiControl _node;

    public ContainerNode Node => _node;

    public Slot376BuyBonusTextController(ISlotUiControlFactory controlFactory)
    {
        _controlFactory = controlFactory;
    }

    protected override async Task OnInitializeAsync()
    {
        // A cancelled creation is swallowed and leaves _node null, so Dim needs a completed
        // initialization, while OnDispose checks for null.
        try
        {
            _node = await _controlFactory.CreateAndInitializeAsync<Slot376BuyBonusTextUiControl>(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    public void Dim() => _node.TextColor_Dim();

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        _node?.Dispose();
    }
}
