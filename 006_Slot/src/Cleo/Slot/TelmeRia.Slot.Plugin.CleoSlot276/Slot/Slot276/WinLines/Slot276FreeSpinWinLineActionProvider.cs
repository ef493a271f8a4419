/*
 * Supplies the win-line action used in free spins, as marked by ActionType. GetAction builds one
 * FreeSpinScaleAction per engine and combines them in parallel through MultiEngineUtils. Each gets
 * that engine's sub win lines and view reels and the win sound. It also gets the scene node found
 * by formatting the engine's AnimIconHolderName with its index. Unlike the scatter provider, it
 * always passes the free-spin config and does not check autospins.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
	public class Slot276FreeSpinWinLineActionProvider : ISlotActionProvider<WinLineActionType>
	{
		private readonly IMultiEngineResponseHolder _responseHolder;
		private readonly IMultiReelEngine _multiReelEngines;
		private readonly IMultiGameConfig _multiGameConfig;
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly IReelSoundModel _soundModel;
		private readonly IMultiEngineSlotParams _multiSlotParams;

		/// <summary>
		/// Marks this provider as the FreeSpin variant among win-line action providers.
		/// </summary>
		public WinLineActionType ActionType => WinLineActionType.FreeSpin;

		public Slot276FreeSpinWinLineActionProvider(IMultiEngineResponseHolder responseHolder, IMultiReelEngine multiReelEngines, IMultiGameConfig multiGameConfig,
			ISlotSceneProvider slotSceneProvider, IReelSoundModel soundModel, IMultiEngineSlotParams multiSlotParams)
		{
			_responseHolder = responseHolder;
			_multiReelEngines = multiReelEngines;
			_multiGameConfig = multiGameConfig;
			_slotSceneProvider = slotSceneProvider;
			_soundModel = soundModel;
			_multiSlotParams = multiSlotParams;
		}

		public AbstractIntervalAction GetAction()
		{
			// index is the engine index, applied alike to the reel engines, response holder lists,
			// game configs and slot params.
			return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngines.ReelEngines, index => new FreeSpinScaleAction(_multiReelEngines.ReelEngines[index],  _responseHolder.SubWinLines[index], _responseHolder.SubViewReels[index],
				_multiGameConfig.GameConfigs[index].FreeSpinConfig, _soundModel.GetWinSound(), GetObjectsToScale(index)));
		}

		private AbstractNode GetObjectsToScale(int engineId)
		{
			// The holder name is the format string with the engine id as its only argument.
			var name = string.Format(_multiSlotParams.Params[engineId].ResourceConvention.AnimIconHolderName, engineId);
			return _slotSceneProvider.SlotScene.FindById<AbstractNode>(name);
		}
	}
}
