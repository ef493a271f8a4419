/*
 * Sets up multi-engine slot parameters from the regular config's slot size. It produces two
 * identical graphics parameter sets and two full-size reel mappings. Each mapping gets an activity
 * detector built from the "IsFreeSpins" condition, which must already be registered with the
 * condition provider before DefineMapReels runs.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using TelmeRia.Slot.Slot.Slot141.Engine;
namespace TelmeRia.Slot.Slot.Slot282
{
    public class Slot282SlotParams : MultiEngineSlotParams
    {
        private readonly Slot282RegularConfig _regularConfig;
        private readonly IConditionProvider _conditionProvider;

        public Slot282SlotParams(Slot282RegularConfig regularConfig, IConditionProvider conditionProvider) : base(-1, -1)
        {
              
            _regularConfig = regularConfig;
            _conditionProvider = conditionProvider;
            // The outer list copies an empty list, so ScatterIcons starts empty; the inner
            // capacity of 2 does not carry over.
            ScatterIcons = new List<ReelsEngine.IconDescr>(new List<ReelsEngine.IconDescr>(2));
            
        }

        protected override Size ViewReelsSize => _regularConfig.SlotSize.ToMonosyneSize();
        
        /// <summary>
        /// Adds two identical entries, so the count matches the two reel mappings added in
        /// DefineMapReels.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
        }

        protected override void DefineMapReels()
        {
            // The first mapping gets a detector that wraps the free-spins detector, and the second
            // uses the free-spins detector directly. Mapping order follows the order of these Add
            // calls.
            var regularDetector = CreateActivityConditionDetector(GetCondition("IsFreeSpins"));
            var emptyDetector = new InActivityEngineDetector(regularDetector);
            
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, emptyDetector));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, regularDetector));
        }
        
        /// <summary>
        /// Width becomes the reel count and Height the line count, so a 5×3 size gives 5 reels of 3
        /// lines.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(Size size)
        {
            return new DefaultGraphicsSlotParams
            {
                LineCount = size.Height,
                ReelCount = size.Width,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private MultiEngineReelMapping CreateReelMapping(Size size, IActivityEngineDetector detector)
        {
            // Each mapping covers the whole view from the origin, so both mappings share the same
            // area.
            return new MultiEngineReelMapping(new Rectangle(0,0,size.Width, size.Height), size, new WinLinesMapping(1, 50), detector);
        }

        /// <summary>
        /// Fails to find anything unless the key was registered earlier, for example by the
        /// registrar's "IsFreeSpins" entry.
        /// </summary>
        private IResponseCondition<SpinResponse> GetCondition(string key)
        {
            return _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(key);
        }

        private IActivityEngineDetector CreateActivityConditionDetector(IResponseCondition<SpinResponse> condition)
        {
            return new ActivityConditionEngineAdapter(condition);
        }       
    }
}
