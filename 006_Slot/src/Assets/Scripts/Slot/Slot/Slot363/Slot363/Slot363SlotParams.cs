/*
 * Sets up the reel engines of this slot on top of the Slot286 setup. It appends one 3x3 engine
 * parameter set, picks a symbol enumerator for each engine, supplies its own multi-line provider
 * and binds nine reel mappings to free-spin conditions looked up by name. Engines listed in the
 * nudging config get the nudging enumerator, and four of the mappings use a Size(5, 6) nudging
 * layout. The constructor stores the configs so the overrides can read them later.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot363.Icons;
using TelmeRia.Slot.Slot.Slot363.WinLines;
using Monosyne;
using Monosyne.Ext.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot363
{
    internal class Slot363SlotParams : Slot286.Slot286SlotParams
    {
        private readonly Slot286SwitcherConfig _switcherConfig;
        private readonly Slot286NudgingConfig _nudgingConfig;
        private readonly Slot363Config _config;

        public Slot363SlotParams(
            IConditionProvider conditionProvider,
            Slot286SwitcherConfig switcherConfig,
            Slot286NudgingConfig nudgingConfig,
            Slot363Config config)
            : base(conditionProvider, switcherConfig, nudgingConfig)
        {
            _switcherConfig = switcherConfig;
            _nudgingConfig = nudgingConfig;
            _config = config;

            // Set after the base constructor has run, so this is the value that holds once
            // construction ends.
            IsCustomFreeSpinsCounter = false;
        }

        protected override ReelsEngine.IIconEnumerator CreateIconEnumerator(
            int engineIndex,
            int slotColumns,
            int slotRows)
        {
            // The enumerator type depends only on whether engineIndex appears in NudgingEngines.
            // Both kinds receive the engine's super symbols, the config and a filler that ignores
            // its int argument and returns a random entry of LowIcons on each call.
            if (_nudgingConfig.NudgingEngines.Contains(engineIndex))
            {
                return new Slot363NudgingSymbolEnumerator(
                    slotColumns,
                    slotRows,
                    Params[engineIndex].SuperSymbols,
                    i => _switcherConfig.LowIcons.RandomElement(),
                    _config);
            }

            return new Slot363SymbolEnumerator(
                slotColumns,
                slotRows,
                Params[engineIndex].SuperSymbols,
                i => _switcherConfig.LowIcons.RandomElement(),
                _config);
        }
        
        protected override void DefineSlotParams()
        {
            base.DefineSlotParams();
            // Added after the base parameters, so the 3x3 set takes the next index in Params,
            // which CreateIconEnumerator reads by engine index.
            Params.Add(GetParams(3, 3));
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot363MultiLineProvider(Params);
        }

        protected override void DefineMapReels()
        {
            // Each condition is looked up by name and wrapped in an activity detector. The same
            // detector instances are shared between the inactivity detector below and the
            // mappings.
            var freeSpins4X5Condition = CreateActivityConditionDetector(GetCondition("FreeSpins4x5"));
            var freeSpins6X5Condition = CreateActivityConditionDetector(GetCondition("FreeSpins6x5"));
            var freeSpins4X5ProgressionCondition = CreateActivityConditionDetector(GetCondition("FreeSpins4x5Progression"));
            var freeSpins4X5With6X5FreeSpinsCondition = CreateActivityConditionDetector(GetCondition("FreeSpins4x5FreeSpins6x5"));
            var freeSpins4X5With4X5FreeSpinsCondition = CreateActivityConditionDetector(GetCondition("FreeSpins4x5FreeSpins4x5Progression"));
            var freeSpins6X5With4X5FreeSpinsCondition = CreateActivityConditionDetector(GetCondition("FreeSpins6x5FreeSpins4x5Progression"));
            var freeSpins4X5With6X5And4X5FreeSpinsCondition = CreateActivityConditionDetector(GetCondition("FreeSpins4x5FreeSpins6x5FreeSpins4x5Progression"));
            var goldenFreeSpinsCondition = CreateActivityConditionDetector(GetCondition("FreeSpins3x3"));

            // Built from all eight conditions above and used only for the first mapping, which has
            // the view reel size.
            var rainbowBonusInactiveDetector = new InActivityEngineDetector(
                    freeSpins4X5Condition,
                    freeSpins6X5Condition,
                    freeSpins4X5ProgressionCondition,
                    freeSpins4X5With6X5FreeSpinsCondition,
                    freeSpins4X5With4X5FreeSpinsCondition,
                    freeSpins6X5With4X5FreeSpinsCondition,
                    freeSpins4X5With6X5And4X5FreeSpinsCondition,
                    goldenFreeSpinsCondition
                );

            ReelMappings.Add(CreateReelMapping(ViewReelsSize, rainbowBonusInactiveDetector));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, freeSpins4X5Condition));
            // Every condition whose name contains 6x5 gets a Size(5, 6) nudging mapping. Every
            // other condition except FreeSpins3x3 uses ViewReelsSize.
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), freeSpins6X5Condition));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, freeSpins4X5ProgressionCondition));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), freeSpins4X5With6X5FreeSpinsCondition));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, freeSpins4X5With4X5FreeSpinsCondition));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), freeSpins6X5With4X5FreeSpinsCondition));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), freeSpins4X5With6X5And4X5FreeSpinsCondition));
            // The ninth mapping covers a 3x3 rectangle at the origin, passes WinLinesMapping.Wrong
            // and is tied to the FreeSpins3x3 condition.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 3, 3), new Size(3, 3), WinLinesMapping.Wrong, goldenFreeSpinsCondition));
        }
    }
}
