/*
 * Creates the single-engine MachineEnvironment for a load. It reads the config for the current
 * slot id from the config manager, wraps it in a GameConfig using the height coordinate system,
 * and passes it with the converter, spin facade and UI control factory. Reel config, icon
 * enumerator and line model come from the context's slot parameters.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.SlotCommon
{
	public class MachineEnvironmentFactory : IMachineEnvironmentFactory
	{
		private readonly ResponseConverter _responseConverter;
		private readonly ISpinFacade _spinFacade;
		private readonly ISlotUiControlFactory _slotUiControlFactory;
		private readonly ISlotConfigManager _configManager;
		private readonly Game _game;
		private readonly ICurrentSlotIdStorage _slotIdStorage;

		public MachineEnvironmentFactory(
			ResponseConverter responseConverter,
			ISpinFacade spinFacade,
			ISlotUiControlFactory slotUiControlFactory,
			ISlotConfigManager configManager,
			Game game,
			ICurrentSlotIdStorage slotIdStorage)
		{
			_responseConverter = responseConverter;
			_spinFacade = spinFacade;
			_slotUiControlFactory = slotUiControlFactory;
			_configManager = configManager;
			_game = game;
			_slotIdStorage = slotIdStorage;
		}

		public MachineEnvironment Create(LoadContext loadContext)
		{
			// The slot id is read on every Create call, so a changed current slot gives a new
			// config.
			var gameConfig = new GameConfig(_configManager.GetConfig(_game, _slotIdStorage.CurrentSlotId),
				CoordinateSystem.Height);
			// The initializer sets ReelConfig, IconEnumerator and LineModel only after the
			// constructor finishes, so the constructor cannot use them.
			var machineEnvironment =
				new TelmeRia.Shared.Slot.EnvironmentComponents.MachineEnvironment(loadContext, _responseConverter,
					_spinFacade,
					_slotUiControlFactory, gameConfig)
				{
					ReelConfig = loadContext.SlotParams.CreateReelConfig(loadContext.Scene),
					IconEnumerator = loadContext.SlotParams.CreateIconEnumerator(),
					LineModel = loadContext.SlotParams.CreateLineModel(loadContext.Scene, loadContext.ResourceFactory)
				};
			return machineEnvironment;
		}
	}
}
