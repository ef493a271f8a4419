/*
 * Builds the scatter-win animation for every reel engine at once. GetAction hands MultiEngineUtils
 * one ScatterScaleAction factory, which combines the per-engine actions into a parallel action.
 * Each action gets that engine's view reels and win lines from the response holder, and a spin
 * config chosen by the autospin flag. It also gets the win and start-spin sounds, the engine's
 * scatter icon indexes and the scene node holding its animated icons. One engine index reads the
 * reel engines, response holder, game configs and slot params, so those lists must line up.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot276
{
	public class Slot276ScatterWinActionProvider : ISlotActionProvider
	{
		private readonly IMultiEngineResponseHolder _responseHolder;
		private readonly ISlotStateProvider _slotStateProvider;
		private readonly IMultiGameConfig _multiGameConfig;
		private readonly IReelSoundModel _soundModel;
		private readonly IMultiEngineSlotParams _multiSlotParams;
		private readonly ISlotSceneProvider _sceneProvider;
		private readonly IMultiReelEngine _multiReelEngines;

		public Slot276ScatterWinActionProvider(IMultiEngineResponseHolder responseHolder, ISlotStateProvider slotStateProvider, 
			IMultiGameConfig multiGameConfig, IReelSoundModel soundModel, IMultiEngineSlotParams multiSlotParams,
			ISlotSceneProvider sceneProvider, IMultiReelEngine multiReelEngines)
		{
			_responseHolder = responseHolder;
			_slotStateProvider = slotStateProvider;
			_multiGameConfig = multiGameConfig;
			_soundModel = soundModel;
			_multiSlotParams = multiSlotParams;
			_sceneProvider = sceneProvider;
			_multiReelEngines = multiReelEngines;
		}

		public AbstractIntervalAction GetAction()
		{
			return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngines.ReelEngines, CreateScatterScaleAction);
		}

		/// <summary>
		/// i is the engine index; every list below is read with it, so each needs an entry for that
		/// engine.
		/// </summary>
		private AbstractIntervalAction CreateScatterScaleAction(int i)
		{
			return new ScatterScaleAction(
				_multiReelEngines.ReelEngines[i],
				_responseHolder.SubViewReels[i],
				_responseHolder.SubWinLines[i],
				GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[i]),
				"repeated",
				_soundModel.GetWinSound(),
				_soundModel.GetStartSpinSound(),
				_multiSlotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex),
				GetObjectsToScale(i)
			);
		}
		
		private AbstractNode GetObjectsToScale(int engineId)
		{
			// AnimIconHolderName is used as a format string with the engine id as its argument;
			// for example, a format "holder{0}" and engine 1 give "holder1".
			var name = string.Format(_multiSlotParams.Params[engineId].ResourceConvention.AnimIconHolderName, engineId);
			
			return _sceneProvider.SlotScene.FindById<AbstractNode>(name);
		}
		
		private static ISpinConfig GetSpinConfig(ISlotStateProvider slotState, IGameConfig config)
		{
			// During autospins the free-spin config is used, otherwise the regular spin config.
			return slotState.IsAutospins ? config.FreeSpinConfig : config.RegularSpinConfig;
		}
	}
}
