/*
 * Sets up the reel layouts for one regular view and four free-spin views, each sized from
 * configuration. DefineSlotParams registers graphics parameters for each size, and DefineMapReels
 * registers a reel mapping for each size in the same order: regular first, then 5x3, 5x4, 5x5 and
 * 5x6. Each free-spin mapping is tied to a detector built from a named spin-response condition.
 * The regular mapping uses a detector combined from all four free-spin detectors. All five
 * mappings share the win-line settings of the regular configuration.
 */
using Monosyne;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot273 {
    internal class Slot273SlotParams : MultiEngineSlotParams {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot273FreeSpinsConfig _freespinConfig;
        private readonly Slot273RegularConfig _regularConfig;

        /// <summary>
        /// The regular view size comes from the regular configuration, converted to the engine's
        /// Size type. It is used both for the first graphics entry and for the first reel mapping.
        /// </summary>
        protected override Size ViewReelsSize => _regularConfig.ViewReelsSize.ToMonosyneSize();

        public Slot273SlotParams(
            Slot273RegularConfig regularConfig,
            Slot273FreeSpinsConfig freespinConfig,
            IConditionProvider conditionProvider
        ) : base(-1, -1) {
            _regularConfig = regularConfig;
            _freespinConfig = freespinConfig;
            _conditionProvider = conditionProvider;

            // These two flags are set after the base constructor has run, so they override
            // whatever values it assigns.
            IsCustomFreeSpinsCounter = true;
            UseGlobalProviderFactory = true;
        }

        protected override void DefineSlotParams() {
            // Entries are added regular first, then in ascending free-spin height. DefineMapReels
            // adds its mappings in the same order.
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x3.ToMonosyneSize()));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x4.ToMonosyneSize()));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x5.ToMonosyneSize()));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x6.ToMonosyneSize()));
        }

        /// <summary>
        /// Width becomes the reel count and height becomes the line count. For example, a size of
        /// width 5 and height 3 yields ReelCount 5 and LineCount 3.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(Size size) {
            return new DefaultGraphicsSlotParams {
                LineCount = size.Height,
                ReelCount = size.Width,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels() {
            var freeSpins5x3 = CreateActivityConditionDetector(
                                    GetCondition("IsFreeSpins5x3"));
            var freeSpins5x4 = CreateActivityConditionDetector(
                                    GetCondition("IsFreeSpins5x4"));
            var freeSpins5x5 = CreateActivityConditionDetector(
                                    GetCondition("IsFreeSpins5x5"));
            var freeSpins5x6 = CreateActivityConditionDetector(
                                    GetCondition("IsFreeSpins5x6"));

            // The regular mapping's detector is built from all four free-spin detectors rather
            // than from a condition of its own.
            var isAnyFreespin = new InActivityEngineDetector(
                freeSpins5x3, freeSpins5x4, freeSpins5x5, freeSpins5x6);

            ReelMappings.Add(CreateReelMapping(ViewReelsSize, isAnyFreespin));

            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x3.ToMonosyneSize(), freeSpins5x3));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x4.ToMonosyneSize(), freeSpins5x4));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x5.ToMonosyneSize(), freeSpins5x5));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x6.ToMonosyneSize(), freeSpins5x6));
        }

        /// <summary>
        /// No line model is built here; callers receive null.
        /// </summary>
        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory) {
            return null;
        }

        /// <summary>
        /// The mapped region is a rectangle at the origin that covers the whole size. Every
        /// mapping, including the free-spin ones, takes its starting index and maximum win-line
        /// count from the regular configuration.
        /// </summary>
        private MultiEngineReelMapping CreateReelMapping(Size size, IActivityEngineDetector detector) {
            return new MultiEngineReelMapping(
                new Rectangle(0, 0, size.Width, size.Height),
                size,
                new WinLinesMapping(_regularConfig.SequentialStartingIndex, _regularConfig.MaxWinLinesCount),
                detector);
        }

        /// <summary>
        /// Looks up a spin-response condition by key. The keys used are the four IsFreeSpins names
        /// in DefineMapReels.
        /// </summary>
        private Core.Conditions.IResponseCondition<Core.ReelNetAPI.SpinResponse> GetCondition(string key)
            => _conditionProvider.GetCondition<Core.Conditions.IResponseCondition<Core.ReelNetAPI.SpinResponse>>(key);

        private IActivityEngineDetector CreateActivityConditionDetector(Core.Conditions.IResponseCondition<Core.ReelNetAPI.SpinResponse> condition) {
            return new ActivityConditionEngineAdapter(condition);
        }
    }
}
