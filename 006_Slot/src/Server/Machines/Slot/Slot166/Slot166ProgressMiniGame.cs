/*
 * Runs the Slot166 progress minigame as a ProgressBonus. It builds the round popup through the
 * machine's UI factory, shows it through the event aggregator, and turns the popup's
 * MiniGameResult into a ProgressBonusResult with the total win and boost. InitializeData must run
 * before RunAsync because it supplies the factory.
 */
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Slot.Slot166.Progress;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;


namespace TelmeRia.Slot.Slot.Slot166.Progress
{
	internal class Slot166ProgressMiniGame : ProgressBonus
	{
		private const string MiniGameScenePath = "slot/popups/progress_minigame/round/scene.object";

		private readonly Slot166BoostComponent _boostComponent;
		private ISlotUiControlFactory _uiFactory;

		public Slot166ProgressMiniGame(IEventAggregator eventAggregator, Slot166BoostComponent boostComponent) : base(eventAggregator) {
			_boostComponent = boostComponent;
		}

		public override void InitializeData(MachineEnvironment machineEnvironment) {
			base.InitializeData(machineEnvironment);
			_uiFactory = machineEnvironment.SlotUiControlFactory;
		}

		/// <summary>
		/// isRestore is passed to the popup, which then reads the average bet from the spin result
		/// instead of computing it.
		/// </summary>
		public async Task<ProgressBonusResult> RunAsync(SpinResult spinResult, bool isRestore) {
			var scatterPopup = CreateMiniGamePopup(spinResult, isRestore);
			scatterPopup.ThrowCanceledIfNull();

			// The completion source travels with the show event, and MiniGameResult is read only
			// after its task completes.
			var completionSource = new TaskCompletionSource<bool>();
			EventAggregator.SendMessageAsync(new TelmeRia.Shared.Slot.Events.SlotEvents.ShowPopupV3Event(scatterPopup, completionSource));
			await completionSource.Task;

			var result = scatterPopup.MiniGameResult;

			// When the popup stored no result, an empty ProgressBonusResult is returned.
			return result != null ? new ProgressBonusResult {
				ProgressivePrize = result.TotalWin,
				Boost = result.ScatterGameBoost
			} : new ProgressBonusResult();
		}

		/// <summary>
		/// A normal run is never a restore.
		/// </summary>
		public override Task<ProgressBonusResult> Run(SpinResult spinResult) {
			return RunAsync(spinResult, false);
		}

		private Slot166ProgressMiniGamePopup CreateMiniGamePopup(SpinResult spinResult, bool isRestore) {
			var popup = _uiFactory.CreateAndInitialize<Slot166ProgressMiniGamePopup>(MiniGameScenePath);
			popup?.PostInitialize(MiniGameRequestor, spinResult, _boostComponent, isRestore);
			return popup;
		}
	}
}
