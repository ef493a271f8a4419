/*
 * Configures a five-engine layout: a regular 5x3 engine, three 5x1 respin engines that each cover
 * one row of the 5x3 view, and a 5x3 anim engine. `DefineSlotParams` and `DefineMapReels` add
 * entries in the same order, so index i in `Params` describes the same engine as index i in
 * `ReelMappings`. The three respin mappings share one activity detector instance. The regular
 * engine takes its detector from an overridable factory, and the anim engine always counts as
 * active. Only the anim mapping gets a real `WinLinesMapping`; all the others use
 * `WinLinesMapping.Wrong`.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Monosyne.Tools.Pool;
using Monosyne.Utils;
using ReelsEngine.Win;

namespace TelmeRia.Slot.Slot.Slot137
{
    internal class Slot137SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        protected override Monosyne.Size ViewReelsSize => new Monosyne.Size(5, 3);

        public Slot137SlotParams()
	        : base(4, 
		        5, 3)
        {
	        FooterType = FooterType.Free;
            // Bonus icons are empty both here and in every per-engine parameter set.
            BonusIcons = new List<global::ReelsEngine.IconDescr>();
        }

        /// <inheritdoc />
        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
	        // The order of these five entries must match the order of the reel mappings. Engine
	        // index 0 is regular, 1 to 3 are respins and 4 is anim.
	        Params.Add(GetDefaultGraphicsSlotParam(rowsCount:3));//regular engine
	        Params.Add(GetDefaultGraphicsSlotParam(rowsCount:1));//respins
	        Params.Add(GetDefaultGraphicsSlotParam(rowsCount:1));//respins
	        Params.Add(GetDefaultGraphicsSlotParam(rowsCount:1));//respins
	        Params.Add(GetDefaultGraphicsSlotParam(rowsCount:3));//anim
        }

        /// <summary>
        /// Every engine gets 5 reels and a `LineCount` equal to its row count. The scatter and wild
        /// descriptors are identical across engines.
        /// </summary>
        protected DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
        {
	        return new DefaultGraphicsSlotParams
	        {
		        ReelCount = 5,
		        LineCount = rowsCount,
		        ScatterIcons = new List<global::ReelsEngine.IconDescr> { new global::ReelsEngine.IconDescr(1, 1) },
		        WildIcons = new List<global::ReelsEngine.IconDescr> { new global::ReelsEngine.IconDescr(2, 1) },
		        BonusIcons = new List<global::ReelsEngine.IconDescr>(),
		        ResourceConvention = new MultiEngineResourceNameConvention()
	        };
        }

		protected override void DefineMapReels()
		{
			// Created once so that all three respin mappings below receive the same detector
			// instance.
			IActivityEngineDetector respinsActivityDetector = CreateRespinActivityDetector();
			//regular engine
			ReelMappings.Add(new MultiEngineReelMapping(
				new Monosyne.Rectangle(0, 0, 5, 3),
				ViewReelsSize,
				WinLinesMapping.Wrong,
				CreateRegularActivityDetector()));
			
			//respins reels
			ReelMappings.Add(new MultiEngineReelMapping(
				new Monosyne.Rectangle(0, 0, 5, 1),
				ViewReelsSize,
				WinLinesMapping.Wrong,
				respinsActivityDetector));
			// `Rectangle(0, 1, 5, 1)` selects the middle row of the 5x3 view. The next mapping
			// selects row 2, so each respin engine owns exactly one view row.
			ReelMappings.Add(new MultiEngineReelMapping(
				new Monosyne.Rectangle(0, 1, 5, 1),
				ViewReelsSize,
				WinLinesMapping.Wrong,
				respinsActivityDetector));
			ReelMappings.Add(new MultiEngineReelMapping(
				new Monosyne.Rectangle(0, 2, 5, 1),
				ViewReelsSize,
				WinLinesMapping.Wrong,
				respinsActivityDetector));

			//anim engine
			ReelMappings.Add(new MultiEngineReelMapping(
				new Monosyne.Rectangle(0, 0, 5, 3),
				ViewReelsSize,
				new WinLinesMapping(0, 50),
				new AlwaysActiveEngineDetector()));
		}

        /// <summary>
        /// These are virtual factories, so a subclass can swap the detectors without redefining the
        /// mappings.
        /// </summary>
        protected virtual IActivityEngineDetector CreateRegularActivityDetector() => new ReSpinsInactivityEngineDetector();

        protected virtual IActivityEngineDetector CreateRespinActivityDetector() => new ReSpinsActivityEngineDetector();
    }
}
