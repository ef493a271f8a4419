using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using Symbol = ReelsEngine.Symbol;

namespace TelmeRia.Slot.Slot.Slot286
{
    class Slot286SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot286NudgingConfig _nudgingConfig;
        private readonly Slot286SwitcherConfig _switcherConfig;

        /// <summary>
        /// Width 5 (reels) by height 4 (rows), which matches the `GetParams(4, 5)` engines.
        /// </summary>
        protected override Size ViewReelsSize => new(5,4);

        public Slot286SlotParams(
            IConditionProvider conditionProvider,
            Slot286SwitcherConfig switcherConfig,
            Slot286NudgingConfig nudgingConfig) : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
            _switcherConfig = switcherConfig;
            _nudgingConfig = nudgingConfig;
            // A single-entry list holding the nudging icon with its configured height and width.
            SuperSymbols = CreateSuperSymbols();
            IsCustomFreeSpinsCounter = true;
        }

        protected override void DefineSlotParams()
        {
            // Index order matters: entry i is selected by the reel mapping at the same index in
            // `DefineMapReels`.
            Params.Add(GetParams(4, 5));   //RegularSpin 
            Params.Add(GetParams(4, 5));   //FsRegular
            // Every six-row engine gets its own new super-symbol list rather than a shared one.
            Params.Add(GetNudgingParams(6, 5, CreateSuperSymbols()));
            Params.Add(GetParams(4, 5));

            Params.Add(GetNudgingParams(6, 5, CreateSuperSymbols()));
            Params.Add(GetParams(4, 5));
            Params.Add(GetNudgingParams(6, 5, CreateSuperSymbols()));

            Params.Add(GetNudgingParams(6, 5, CreateSuperSymbols()));
        }

        /// <summary>
        /// `line` becomes `LineCount` and carries the row count (4 or 6), while `reel` is the reel
        /// count.
        /// </summary>
        protected DefaultGraphicsSlotParams GetParams(int line, int reel)
        {
            return new DefaultGraphicsSlotParams()
            {
                LineCount = line,
                ReelCount = reel,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        /// <summary>
        /// Same as `GetParams` but builds `SymbolIconsSlotParams` with the configured low icons and
        /// the given super symbols.
        /// </summary>
        private DefaultGraphicsSlotParams GetNudgingParams(int line, int reel, List<Symbol> super)
        {
            return new SymbolIconsSlotParams()
            {
                LineCount = line,
                ReelCount = reel,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>(),
                LowIcons = _switcherConfig.LowIcons.ToList(),
                SuperSymbols = super,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private List<Symbol> CreateSuperSymbols()
        {
            return new List<Symbol>()
            {
                new Symbol(_nudgingConfig.NudgingIcon, _nudgingConfig.NudgingIconHeight, _nudgingConfig.NudgingIconWidth)               
            };
        }

        /// <summary>
        /// `engineIndex` indexes `Params`, so it must lie inside the eight entries. Engines listed
        /// in `NudgingEngines` get the `Slot124` enumerator. Both branches fill positions with a
        /// random low icon.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (_nudgingConfig.NudgingEngines.Contains(engineIndex))
            {
                return new Slot124SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols,
                    _ => _switcherConfig.LowIcons.RandomElement());
            }

            return new SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols,
                _ => _switcherConfig.LowIcons.RandomElement());
        }

        /// <summary>
        /// Each detector wraps a condition registered under the same key by the condition
        /// registrar. A key missing from the provider cannot be resolved here.
        /// </summary>
        protected override void DefineMapReels()
        {
            var r4X5 = CreateActivityConditionDetector(GetCondition("FreeSpins4x5"));
            var r6X5 = CreateActivityConditionDetector(GetCondition("FreeSpins6x5"));
            var r4X54X5BonusSpins =
                CreateActivityConditionDetector(
                    GetCondition("FreeSpins4x5Progression"));
            var r4X56X5BonusSpins =
                CreateActivityConditionDetector(GetCondition("FreeSpins4x5FreeSpins6x5"));
            var r4X54X5BonusSpinsBonus =
                CreateActivityConditionDetector(
                    GetCondition("FreeSpins4x5FreeSpins4x5Progression"));
            var r6X54X5BonusSpinsBonus =
                CreateActivityConditionDetector(
                    GetCondition("FreeSpins6x5FreeSpins4x5Progression"));
            var r4X56X54X5BonusSpinsBonus =
                CreateActivityConditionDetector(
                    GetCondition("FreeSpins4x5FreeSpins6x5FreeSpins4x5Progression"));

             // The regular engine's detector is built from all seven free-spin detectors.
             var rRegularFeature = new InActivityEngineDetector(r4X5, r6X5, r4X54X5BonusSpins, r4X56X5BonusSpins, r4X54X5BonusSpinsBonus, r6X54X5BonusSpinsBonus, r4X56X54X5BonusSpinsBonus);

            ReelMappings.Add(CreateReelMapping(ViewReelsSize, rRegularFeature));      //RegularSpin 

            ReelMappings.Add(CreateReelMapping(ViewReelsSize, r4X5));                          //FsRegular      
            // Six-row engines use a 5x6 size and the nudging line range. Their positions (2, 4, 6,
            // 7) match the six-row entries in `DefineSlotParams`.
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), r6X5));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, r4X54X5BonusSpins));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), r4X56X5BonusSpins));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, r4X54X5BonusSpinsBonus));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), r6X54X5BonusSpinsBonus));
            ReelMappings.Add(CreateNudgingReelMapping(new Size(5, 6), r4X56X54X5BonusSpinsBonus));
        }

        /// <summary>
        /// Adapts a response condition so it can decide whether an engine is active.
        /// </summary>
        protected IActivityEngineDetector CreateActivityConditionDetector(IResponseCondition<SpinResponse> condition)
        {
            return new ActivityConditionEngineAdapter(condition);
        }

        /// <summary>
        /// The key must be one registered as an `IResponseCondition&lt;SpinResponse&gt;`.
        /// </summary>
        protected IResponseCondition<SpinResponse> GetCondition(string key)
        {
            return _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(key);
        }

        protected MultiEngineReelMapping CreateReelMapping(Size size, IActivityEngineDetector detector)
        {
            return new MultiEngineReelMapping(new Rectangle(0, 0, size.Width, size.Height), size,
                new WinLinesMapping(1, 50),
                detector);
        }

        protected MultiEngineReelMapping CreateNudgingReelMapping(Size size, IActivityEngineDetector detector)
        {
            return new MultiEngineReelMapping(new Rectangle(0, 0, size.Width, size.Height), size,
                new WinLinesMapping(51, 100),
                detector);
        }
    }
}
