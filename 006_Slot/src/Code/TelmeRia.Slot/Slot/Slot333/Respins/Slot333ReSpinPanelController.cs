/*
 * Drives the respin panel in the slot scene: a respin counter text and a multiplier node whose
 * look is chosen by posting a state machine event. Nodes are found by id on first use, the panel
 * from the slot scene and the counter and multiplier inside the panel.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Respin;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333ReSpinPanelController : ISlot326ReSpinPanelController
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    /// <summary>
    /// The lookups are lazy, so construction can happen before the scene exists. The id properties
    /// are read at first access, so subclass overrides apply.
    /// </summary>
    private readonly Lazy<ContainerNode> _panel;
    private readonly Lazy<AbstractTextRendererNode> _counter;
    private readonly Lazy<ControlNode> _multiplier;
    protected virtual string CounterName => "respin_count";
    protected virtual string MultiplierName => "multiplayer";
    protected virtual string MultiplierStateFormat => 
        "{0}x";
    protected virtual string PanelName => "respin_panel";

    public Slot333ReSpinPanelController(
        ISlotSceneProvider slotSceneProvider, 
        IResponseProvider<SpinResponse> responseProvider) 
    { 
        _responseProvider = responseProvider;
        _panel = new(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(PanelName));
        _counter = new(() => _panel.Value.FindById<AbstractTextRendererNode>(CounterName));
        _multiplier = new(() => _panel.Value.FindById<ControlNode>(MultiplierName));
    }
    public void Show() 
    { 
        if (!_responseProvider.Current.IsFeatureExists("WIN_MULTIPLIER")) 
            return;

        // A missing won-multiplier feature falls back to 2.
        int multiplier = _responseProvider.Current.GetWonMultiplierFeature()?.MultiplierValue ?? 2;

        // Only 2, 3 and 4 post an event, e.g. 3 becomes "3x" with the default format; other values
        // leave the node as it was.
        if (multiplier is 2 or 3 or 4) 
        { 
            string stateName = string.Format(MultiplierStateFormat, multiplier);
            // The null check tolerates a missing multiplier node.
            _multiplier.Value?.PostStateMachineEvent(stateName);
        }
    }

    public void UpdateCounter(int value) 
    {
        _counter.Value.TextRenderer.Text = value.ToString();
    } 
    public void Hide() { } 
    public void PlayMultiplier() { } 
}
