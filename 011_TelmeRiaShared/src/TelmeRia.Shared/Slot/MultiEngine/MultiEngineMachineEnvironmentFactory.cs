/*
 * Creates a MultiEngineMachineEnvironment for slots with several reel engines. It fetches every
 * engine config for the current slot id, wraps each in a GameConfig with the height coordinate
 * system, and passes the read-only list together with the load context, converter, spin facade and
 * UI control factory. Reel config, icon enumerator and line model are built from the context's
 * slot parameters as in the single-engine factory.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.ServiceFacade;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.SlotCommon
{
	public class MultiEngineMachineEnvironmentFactory : IMachineEnvironmentFactory
	{
		private readonly ResponseConverter _responseConverter;
		/// <summary>
		/// Stored but unused by Create.
		/// </summary>
		private readonly IDispatcher _dispatcher;
		private readonly ISpinFacade _spinFacade;
		private readonly IMachineServiceFacade _serviceFacade;
		private readonly ISlotUiControlFactory _slotUiControlFactory;
		private readonly IMultiEngineConfigManager _configManager;
		private readonly ICurrentSlotIdStorage _slotIdStorage;
		private readonly Game _game;

		public MultiEngineMachineEnvironmentFactory(
			ResponseConverter responseConverter,
			IDispatcher dispatcher,
			ISpinFacade spinFacade,
			IMachineServiceFacade serviceFacade,
			ISlotUiControlFactory slotUiControlFactory,
			IMultiEngineConfigManager configManager,
			ICurrentSlotIdStorage slotIdStorage,
			Game game)
		{
			_responseConverter = responseConverter;
			_dispatcher = dispatcher;
			_spinFacade = spinFacade;
			_serviceFacade = serviceFacade;
			_slotUiControlFactory = slotUiControlFactory;
			_configManager = configManager;
			_slotIdStorage = slotIdStorage;
			_game = game;
		}

		public MachineEnvironment Create(LoadContext loadContext)
		{
			// Example: three engine configs give three GameConfigs in the same order; ToList fixes
			// the list at creation, and AsReadOnly blocks changes through the returned collection.
			var gameConfigs =
				_configManager.GetMultiConfigs(_game, _slotIdStorage.CurrentSlotId)
					.Select<ReelsEngineConfig, IGameConfig>(
						(ReelsEngineConfig i) => new GameConfig(i, CoordinateSystem.Height)).ToList().AsReadOnly();
			// The three properties are assigned after the constructor runs, so the constructor
			// cannot read them.
			var machineEnvironment =
				new MultiEngineMachineEnvironment(loadContext, _responseConverter, gameConfigs, _spinFacade,
					_slotUiControlFactory)
				{
					ReelConfig = loadContext.SlotParams.CreateReelConfig(loadContext.Scene),
					IconEnumerator = loadContext.SlotParams.CreateIconEnumerator(),
					LineModel = loadContext.SlotParams.CreateLineModel(loadContext.Scene, loadContext.ResourceFactory)
				};
			return machineEnvironment;
		}
	}
}
