/*
 * Picks the animation that plays after a spin when no win line is shown, using the current spin
 * response and the slot state. GetAction checks the cases in a fixed order and hands off to one of
 * three factory methods. Each factory builds its action from the same parts: the response's view
 * reels and win lines, the line model, the reels-lines object and the spin config chosen by
 * GetRegularSpinConfig. The scatter and regular variants use the "repeated" animation name. The
 * auto-spin variant also gets the multi-reel engine.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.Conditions;
using System.Linq;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Slot.Slot414.Actions;
using TelmeRia.Core.Sounds;
using ReelsEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Animations;

namespace TelmeRia.Slot.Slot.Slot414.ActionProviders {
	public class Slot414RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType> {
		private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
		private readonly IReelSoundModel _soundModel;
		private readonly IReelEngine _reelEngine;
		private readonly ILineModelProvider _lineModelProvider;
		private readonly IReelsLinesObject _reelsLinesObject;
		private readonly IGameConfig _gameConfig;
		private readonly ISlotStateProvider _slotState;
		private readonly IGraphicsSlotParams _slotParams;
		/// <summary>
		/// Looked up once in the constructor under the name "IsReSpinsStart", and evaluated again
		/// on every GetAction call.
		/// </summary>
		private readonly ICondition _isRsStart;
		private readonly IMultiReelEngine _multiReelEngine;

		public Slot414RegularSpinNoWinLineActionProvider(
			IResponseProvider<SpinResponse> spinResponseProvider,
			IConditionProvider conditionProvider,
			IReelSoundModel soundModel,
			IReelEngine reelEngine,
			ILineModelProvider lineModelProvider,
			IReelsLinesObject reelsLinesObject,
			IGameConfig gameConfig,
			ISlotStateProvider slotState,
			IGraphicsSlotParams slotParams,
			IReelsLinesObject lineRenderer,
			IMultiReelEngine multiReelEngine) {

			_spinResponseProvider = spinResponseProvider;
			_soundModel = soundModel;
			_reelEngine = reelEngine;
			_lineModelProvider = lineModelProvider;
			_reelsLinesObject = reelsLinesObject;
			_gameConfig = gameConfig;
			_slotState = slotState;
			_slotParams = slotParams;
			_multiReelEngine = multiReelEngine;

			_isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
		}

		public WinLineActionType ActionType => WinLineActionType.NoWinLine;
		/// <summary>
		/// Order decides the result. A scatter response wins over every mode. Free spins and a
		/// re-spin start both get the auto-spin action. Only non-autospin regular spins get the
		/// line action. Example: IsScatter false, IsFreespins false, re-spin condition false,
		/// IsAutospins true gives the auto-spin action from the last return.
		/// </summary>
		public Monosyne.Actions.Interval.AbstractIntervalAction GetAction() {
			// Current is read again on each call and passed to the factory, so the action reflects
			// the response present when GetAction runs.
			if (_spinResponseProvider.Current.IsScatter) {
				return CreateScatterAnimation(_spinResponseProvider.Current, _soundModel);
			}

			if (_slotState.IsFreespins) {
				return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
			}
			if (_isRsStart.IsSatisfied()) {
				return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
			}

			if (!_slotState.IsAutospins) {
				return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
			}

			return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
		}

		/// <summary>
		/// Passes both the win sound and the start-spin sound, and the scatter icon indexes
		/// projected from the graphics params.
		/// </summary>
		private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory) {
			return new Slot367ScatterNoWinLineAction(
				_reelEngine,
				response.ViewReels,
				response.WinLines,
				_lineModelProvider.LineModel,
				_reelsLinesObject,
				GetRegularSpinConfig(),
				"repeated",
				soundModelFactory.GetWinSound(),
				soundModelFactory.GetStartSpinSound(),
				_slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
		}

		/// <summary>
		/// The wild, bonus and scatter icon groups are reduced to plain index lists, which the base
		/// no-win-line action receives alongside the win lines.
		/// </summary>
		private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory) {
			var wildIndexes = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
			var bonusIndexes = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
			var scatterIndexes = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
			
			return new Slot414RegularSpinNoWinLineAction(
				_reelEngine,
				response.ViewReels,
				response.WinLines,
				_lineModelProvider.LineModel,
				_reelsLinesObject,
				GetRegularSpinConfig(),
				"repeated",
				wildIndexes,
				bonusIndexes,
				scatterIndexes,
				soundModelFactory.GetWinSound());

		}
		
		/// <summary>
		/// Passes the multi-reel engine so the action can find the active engine when it runs. The
		/// win sound fills both of the action's sound parameters.
		/// </summary>
		private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory) {
			return new Slot414AutoSpinNoWinLineAction(
				_reelEngine,
				response.ViewReels,
				response.WinLines,
				_lineModelProvider.LineModel,
				_reelsLinesObject,
				GetRegularSpinConfig(),
				soundModelFactory.GetWinSound(),
				soundModelFactory.GetWinSound(),
				_multiReelEngine);
		}

		/// <summary>
		/// Only the autospin flag is checked. Without autospins the regular config is returned, and
		/// with autospins the free-spin config is returned. During free spins with IsAutospins
		/// false, RegularSpinConfig is used.
		/// </summary>
		private ISpinConfig GetRegularSpinConfig() {
			if (!_slotState.IsAutospins) {
				return _gameConfig.RegularSpinConfig;
			}

			return _gameConfig.FreeSpinConfig;
		}
	}
}
