/*
 * Switches the slot's background mode by posting one state name to the background holder and the
 * reel backdrop, then mapping that name through config to the jackpot panel to enable.
 */
using System;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot340;

public class Slot340BackgroundController : IFrenzyBackgroundController
{
    private readonly IActiveJackpotPanelController _jackpotPanelController;
    private readonly Slot340BackgroundConfig _config;
    private readonly Lazy<ControlNode> _backgroundNode;
    private readonly Lazy<ControlNode> _reelsNode;
    
    
    public Slot340BackgroundController(
        IActiveJackpotPanelController jackpotPanelController,
        ISlotSceneProvider slotSceneProvider,
        Slot340BackgroundConfig config)
    {
        _jackpotPanelController = jackpotPanelController;
        _config = config;
        // Both node lookups run on the first access to Value rather than in the constructor, and
        // the found node, or null, is cached for later calls.
        _backgroundNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(config.BackgroundHolder));
        _reelsNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("reel_bg"));
    }
    
    
    public void ChangeBackground(string state)
    {
        _backgroundNode.Value?.PostStateMachineEvent(state);
        _reelsNode.Value?.PostStateMachineEvent(state);

        // The state name doubles as the key into the mode-to-panel mapping.
        var panelId = _config.ModesToJackpotPanelsMapping[state];
        _jackpotPanelController.EnablePanel(panelId);
    }
}
