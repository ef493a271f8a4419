/*
 * Sets up this slot's parameters from Slot370MainConfig. Reel and line counts come from
 * ParamsConfig, the footer is set to the Maas type, and one scatter and one wild descriptor are
 * registered. DefineSlotParams adds a single graphics entry with fixed dimensions and the same
 * scatter and wild descriptors. DefineMapReels maps the whole view onto one engine that stays
 * active in every game mode. The config and condition provider are stored in the constructor
 * because both override hooks read them.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using TelmeRia.Core.Conditions;

namespace  TelmeRia.Slot.Slot.Slot370;

public class Slot370SlotParams : TelmeRia.Slot.MultiEngine.MultiEngineSlotParams
{
	private readonly Slot370MainConfig _config;
	private readonly IConditionProvider _conditionProvider;

	/// <summary>
	/// Width is the reel count and height is the line count, so a config with 5 reels and 3 lines
	/// gives Size(5, 3).
	/// </summary>
	protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

	public Slot370SlotParams(
		Slot370MainConfig config,
		IConditionProvider conditionProvider
	)
		: base(-1, -1)
	{
		_config = config;
		_conditionProvider = conditionProvider;
		UseGlobalProviderFactory = true;
		FooterType = SlotCommon.FooterType.Maas;
		ReelCount = _config.ParamsConfig.ReelCount;
		LineCount = _config.ParamsConfig.LineCount;
		// The scatter and wild descriptors here match the ones in GetSymbolGraphicsSlotParams;
		// change both places together.
		ScatterIcons = new List<IconDescr>
		{
			new IconDescr(1, 1),
		};
		WildIcons = new List<IconDescr>
		{
			new IconDescr(2, 1),
		};
	}

	protected override void DefineSlotParams()
	{
		// Uses literal 5 and 3, not ParamsConfig, so this graphics entry stays 5 by 3 whatever the
		// config says.
		Params.Add(GetSymbolGraphicsSlotParams(5, 3));
	}

	private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
	{
		// BonusIcons is an empty list rather than null, so callers that project it get an empty
		// result instead of an exception.
		return new DefaultGraphicsSlotParams
		{
			ReelCount = reelCount,
			LineCount = lineCount,
			BonusIcons = new List<IconDescr>
			{
			},
			ScatterIcons = new List<IconDescr>
			{
				new IconDescr(1, 1),
			},
			WildIcons = new List<IconDescr>
			{
				new IconDescr(2, 1),
			},
			ResourceConvention = new MultiEngineResourceNameConvention(),
		};
	}

	protected override void DefineMapReels()
	{
		// Both conditions are looked up by string key from the condition provider.
		var isBaseConditionProvider = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IS_BASE_GAME_MODE");
		var isFreeSpinConditionProvider = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IS_FREE_SPIN_MODE");
		
		var baseModeActiveDetectorProvider = new ActivityConditionEngineAdapter(isBaseConditionProvider);
        var freeSpinNoActiveDetectorProvider = new ActivityConditionEngineAdapter(isFreeSpinConditionProvider);
        
        int scatterWinLinesMask = TelmeRia.Shared.Utils.Pow(3, 5);
        
        // Adds one mapping whose rectangle is built from the full view size.
        // AlwaysActiveEngineDetector keeps the engine active in every mode.
        ReelMappings.Add(new TelmeRia.Slot.MultiEngine.MultiEngineReelMapping(
					new Rectangle(ViewReelsSize),
					ViewReelsSize,
					new WinLinesMapping(1, scatterWinLinesMask),
					new AlwaysActiveEngineDetector()));
    }
}
