/*
 * Adapts the shared ordinary nudging behaviour to a multi-engine slot. On every access it picks
 * the reel engine and view reels of the current mode when that mode is a nudging engine, and
 * otherwise those of the first configured nudging engine. The base class receives the single
 * configured nudging icon id and a fixed win line over icon positions 0 to 4. After the base
 * processes the nudging items, a nudging sound from the sound scene is played. ReInitEngine runs
 * the component's deinitialize step and then its initialize step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot124;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot286.Nudging
{
    public class Slot286OrdinaryNudgingComponent : Slot124OrdinaryNudgingComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot286NudgingConfig _nudgingConfig;
        private readonly Lazy<SoundPlayerNode> _nudgingSound;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ISlotSwitcher _slotSwitcher;

        public Slot286OrdinaryNudgingComponent(ISlotSwitcher slotSwitcher,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            ISlotSceneProvider slotSceneProvider,
            IIconOperationsComponent iconOperationsComponent,
            ISlotActionsHelper freezeComponent,
            Slot286NudgingConfig nudgingConfig)
            : base(iconOperationsComponent,
                freezeComponent,
                new List<int>() { nudgingConfig.NudgingIcon })
        {
            _slotSwitcher = slotSwitcher;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _nudgingConfig = nudgingConfig;
            // The sound node is looked up on first use, not during construction.
            _nudgingSound = new Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(slotSceneProvider.SoundScene
                .FindById<AbstractNode>("nudging_sound")));
        }

        /// <summary>
        /// It is never assigned, so it keeps the default value false.
        /// </summary>
        protected override bool IsNoWin { get; }

        /// <summary>
        /// It is evaluated on each read, so a mode change is picked up the next time the base reads
        /// it.
        /// </summary>
        protected override ReelEngine ReelEngine
        {
            get
            {
                if (_nudgingConfig.NudgingEngines.Contains(_slotSwitcher.CurrentMode))
                {
                    return _multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode];
                }
                else
                {
                    return _multiReelEngine.ReelEngines[_nudgingConfig.NudgingEngines.First()];
                }
            }
        }

        protected override List<List<int>> ViewReels
        {
            get
            {
                if (_nudgingConfig.NudgingEngines.Contains(_slotSwitcher.CurrentMode))
                {
                    // SubViewReels is indexed by mode, just like ReelEngines, so the reels match
                    // the chosen engine.
                    return _responseHolder.SubViewReels[_slotSwitcher.CurrentMode];
                }
                else
                {
                    return _responseHolder.SubViewReels[_nudgingConfig.NudgingEngines.First()];
                }
            }
        }

        /// <summary>
        /// A new single-line list is built on every read. The line covers icon indexes 0 through 4.
        /// </summary>
        protected override List<Line> WinLines 
        { get =>
            new List<Line>()
            {
                new Line()
                {
                    IconsIndexes = new List<int>() { 0,1,2,3,4}
                }
            };
        }

        /// <summary>
        /// The casts call the SlotComponent&lt;SpinResult&gt; lifecycle methods. Deinitialize must
        /// run before Initialize.
        /// </summary>
        public void ReInitEngine()
        {
            ((SlotComponent<SpinResult>)this).Deinitialize();
            ((SlotComponent<SpinResult>)this).Initialize();
        }

        protected override void ProcessItems(Awaiter<bool> awaiter,
            IEnumerable<Slot124NudgingData> nudgingItems)
        {
            base.ProcessItems(awaiter, nudgingItems);
            // The sound starts after the base processing call has returned.
            TelmeRia.Shared.Utils.PlaySound(_nudgingSound.Value);
        }
    }
}
