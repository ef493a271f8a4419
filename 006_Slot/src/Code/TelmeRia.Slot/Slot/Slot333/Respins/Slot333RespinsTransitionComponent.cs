/*
 * Handles respins won from a wheel by patching the current spin response in place and refreshing
 * the respin UI. The won respins are added to the response's count, and a WIN_MULTIPLIER feature
 * carrying the wheel multiplier is appended. Sticky icons and the panel are then shown from that
 * patched response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333RespinsTransitionComponent : ListenerSlotComponent, IListener<Slot333Events.RespinsWonFromWheel>
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlot326StickyIconsController _stickyIconsController;
    private readonly ISlot326ReSpinPanelController _respinPanel;

    public Slot333RespinsTransitionComponent(
        IResponseProvider<SpinResponse> responseProvider,
        ISlot326StickyIconsController stickyIconsController,
        ISlot326ReSpinPanelController respinPanel)
    {
        _responseProvider = responseProvider;
        _stickyIconsController = stickyIconsController;
        _respinPanel = respinPanel;
    }

    public void Handle(Slot333Events.RespinsWonFromWheel message)
    {
        // This adds to any respins the response already holds rather than replacing them.
        _responseProvider.Current.ReSpinCount += message.RespinsCount;
        var featureMessage = new FeatureMessage
        {
            TriggerType = "WIN_MULTIPLIER",
            Values = new List<object> { new MultiplierMessageItem { MultiplierValue = message.Multiplier, Won = true } }
        };

        // The feature is added before Show runs, because the Slot333 panel's Show returns early
        // when no WIN_MULTIPLIER feature exists.
        _responseProvider.Current.Features.Add(featureMessage);

        _stickyIconsController.ShowStickyIcons(false);
        _respinPanel.Show();
    }
}
