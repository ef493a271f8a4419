/*
 * Decides whether the book can be used and whether it should open on its own. IsFeatureEnabled is
 * true only when the active state's Id is "Idle", the denomination feature is active and autospins
 * are off. IsBookShouldBeOpenedOnSlotIdleEntered matches the current response's free spin mode id
 * against the configured super, regular and double-multiplier book modes.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
	public class Slot270BookFeatureEnablingDataProvider : IBookFeatureEnablingDataProvider
	{
		private readonly IDenominationFeatureStateProvider _featureStateProvider;
		private readonly ISlotStateProvider _slotStateProvider;
		private readonly IGameStateMachine<SpinResponse> _stateMachine;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly Slot270FreeSpinsModeIdConfig _modeIdConfig;

		public Slot270BookFeatureEnablingDataProvider(IDenominationFeatureStateProvider featureStateProvider,
			ISlotStateProvider slotStateProvider, IGameStateMachine<SpinResponse> stateMachine,
			IResponseProvider<SpinResponse> responseProvider, Slot270FreeSpinsModeIdConfig modeIdConfig)
		{
			_featureStateProvider = featureStateProvider;
			_slotStateProvider = slotStateProvider;
			_stateMachine = stateMachine;
			_responseProvider = responseProvider;
			_modeIdConfig = modeIdConfig;
		}

		public bool IsFeatureEnabled => _stateMachine.GetActiveState().Id == "Idle" &&
			_featureStateProvider.IsDenominationFeatureActive() && !_slotStateProvider.IsAutospins;

		public bool IsBookShouldBeOpenedOnSlotIdleEntered
		{
			get
			{
				// Reads the response current at the time of access, so the answer changes after
				// ChangeResponse rewrites freeSpinModeId.
				var modeId = _responseProvider.Current.freeSpinModeId;

				return _modeIdConfig.BookSuperFreeSpinsModeIdsList.Contains(modeId) ||
					   _modeIdConfig.BookFreeSpinsModeIdsList.Contains(modeId) || _modeIdConfig.DoubleMultiplierModeId == modeId;
			}
		}
	}
}
