/*
 * Main wild meter view that keeps one counter text per free spins mode. Each text is named
 * counter_ plus that mode's color from WildColorByFsModeId and is found under the main_indicator
 * node. SetWildCounter picks the text for the mode of the current spin response, or of the
 * start-game response before any spin, and writes the count there. A mode id that is not a key in
 * WildColorByFsModeId throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Model;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot332.Wild.View
{
    public class Slot332RisingMainWildMeterController : Slot332MainWildMeterControllerBase
    {
        private readonly IResponseProvider<Slot332StartGameModel> _startModelProvider;
        private readonly IResponseProvider<Slot332MaasSpinModel> _spinModelProvider;
        private readonly IDictionary<int, Lazy<TextRendererNode>> _counterTextByFsModeId = new Dictionary<int, Lazy<TextRendererNode>>();
        
        public Slot332RisingMainWildMeterController(
            IResponseProvider<Slot332MaasSpinModel> spinModelProvider,
            IResponseProvider<Slot332StartGameModel> startModelProvider, 
            ISlotSceneProvider sceneProvider, Slot332WildConfig wildConfig, IFramePulse framePulse, string tag) 
            : base(sceneProvider, framePulse, tag)
        {
            Tag = tag;
            
            Node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"main_indicator"));
            foreach (var fsModeId in wildConfig.WildColorByFsModeId.Keys)
            {
                // Each lambda captures its own loop variable, so each entry finds its own color's
                // text, and the lookup waits until that text is first written.
                _counterTextByFsModeId[fsModeId] = new Lazy<TextRendererNode>(() => 
                    this.Node.Value.FindById<TextRendererNode>($"counter_{wildConfig.WildColorByFsModeId[fsModeId]}"));
            }

            _spinModelProvider = spinModelProvider;
            _startModelProvider = startModelProvider;
        }

        public override void SetWildCounter(int count)
        {
            // For example, with no spin response yet and a start-game mode of 2, the text for mode
            // 2's color is updated.
            var fsModeId = _spinModelProvider.Current?.FreeSpinModeId ??
                           _startModelProvider.Current.FreeSpinModeId;
            _counterTextByFsModeId[fsModeId].Value.TextLineRenderer.Text = count.ToString();
        }
    }
}
