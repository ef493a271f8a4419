/*
 * Supplies the free spin win-line animation for this slot by overriding BuildFreeSpinLineAction to
 * build a Slot137FreeSpinLineAction from the response's win lines and the injected reel engine,
 * line renderer and sound model.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions.Interval;
namespace TelmeRia.Slot.Slot.Slot311.Actions.Component
{
	internal class Slot311FreeSpinAnimationComponent : FreeSpinAnimationComponent
	{
		private readonly IReelsLinesObject _reelsLinesObject;

		private readonly IReelSoundModel _soundModel;

		private readonly ILineModelProvider _lineModelProvider;

		private readonly IReelEngine _reelEngine;

		public Slot311FreeSpinAnimationComponent(IReelsLinesObject reelsLinesObject, ILineModelProvider lineModelProvider, IReelEngine reelEngine, IReelSoundModel soundModel)
		{
			_reelsLinesObject = reelsLinesObject;
			_lineModelProvider = lineModelProvider;
			_reelEngine = reelEngine;
			_soundModel = soundModel;
		}

		protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
		{
			// The line model and the win sound are fetched on each call rather than at
			// construction, so the action uses whatever the providers hold at that moment.
			return new Slot137FreeSpinLineAction(_reelEngine, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, spinConfig, _soundModel.GetWinSound());
		}
	}
}
