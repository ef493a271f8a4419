/*
 * Builds the reel-stop sequence for a regular spin on the active engine of a multi-reel setup. If
 * the stage is already cancelled or there are no view reels, it stops before building anything.
 * SlotStopActionBuilder runs in series mode. The precog controller's action comes first. Then, for
 * each reel, the builder adds: start anticipation, an optional anticipation delay, a stop on that
 * reel's result column, a fixed delay, an optional wait for the reel to stop, and a stop of all
 * anticipations. A wait for the whole slot to stop follows. The stop sound is faded only outside
 * autospins.
 */
using System;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot367.Features;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot414.ActionProviders {
	public class Slot414RegularStopActionProvider : ISlotActionProvider {
		/// <summary>
		/// AnticipatedReel and Offset are used only by NextReelHasAnticipation, and DelayStop is
		/// the delay added after every reel stop.
		/// </summary>
		private const int AnticipatedReel = 3;
		private const int Offset = 1;
		private const int DelayStop = 500;

		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IMultiReelEngine _reelEngine;
		private readonly ISlotStateProvider _slotStateProvider;
		private readonly IReelSoundModel _soundModel;
		private readonly IAnticipationProvider _anticipationProvider;
		private readonly IAnticipationConfig _anticipationConfig;
		private readonly IStageHolder _stageHolder;
		private readonly Slot367PrecogController _precogController;

		public Slot414RegularStopActionProvider(
				IResponseProvider<SpinResponse> responseProvider,
				IMultiReelEngine reelEngine,
				IReelSoundModel soundModel,
				ISlotStateProvider slotStateProvider,
				IAnticipationProvider anticipationProvider,
				IAnticipationConfig anticipationConfig,
				IStageHolder stageHolder,
				Slot367PrecogController precogController) {
			_responseProvider = responseProvider;
			_reelEngine = reelEngine;
			_soundModel = soundModel;
			_slotStateProvider = slotStateProvider;
			_anticipationProvider = anticipationProvider;
			_anticipationConfig = anticipationConfig;
			_stageHolder = stageHolder;
			_precogController = precogController;
		}

		public AbstractIntervalAction GetAction() {
			return CreateSlotStopAction();
		}

		AbstractIntervalAction CreateSlotStopAction() {
			// The null-conditional covers both a null Current and null ViewReels. Throwing here
			// means no stop action exists for a cancelled stage or an empty response.
			if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested || _responseProvider.Current?.ViewReels == null) {
				throw new OperationCanceledException();
			}
			
			// Takes the first engine flagged Active. When none is active this yields null, and
			// that value goes straight to the builder and the wait step.
			var engine = _reelEngine.ReelEngines.FirstOrDefault(x => x.Active);
			
			// The reel lambda receives each reel index. ViewReels[reelIndex] supplies the column
			// that reel must stop on, and HasAnticipation(reelIndex) decides whether the
			// anticipation delay is inserted.
			var stopActionBuilder = new SlotStopActionBuilder(engine,  _soundModel, BuildType.Series)
				.AddCustom(_precogController.GetAction())
				.AddReelStopSound().AddReelStopAction((rb, reelIndex) =>
				rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
					.AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
					.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
					.AddDelay(DelayStop)
					.AddCustomIf(new WaitForReelStop(engine, reelIndex), () => NextReelHasAnticipation(reelIndex))
					.AddStopAllAnticipations()).AddWaitSlotStop();
			
			// Autospins skip the fade, so the stop sound is only faded for manual spins.
			if(!_slotStateProvider.IsAutospins) stopActionBuilder.AddFadeSlotStopSound();
			return stopActionBuilder.Build();
		}
		
		/// <summary>
		/// Makes the current reel's stop wait only when the next reel is reel 3 and that reel has
		/// anticipation. Example: reelIndex 2 gives nextReel 3, so it waits if anticipation is on
		/// reel 3. reelIndex 3 gives 4, so it never waits.
		/// </summary>
		private bool NextReelHasAnticipation(int reelIndex) {
			var nextReel = reelIndex + Offset;
			return nextReel == AnticipatedReel && _anticipationProvider.HasAnticipation(nextReel);
		}
	}
}
