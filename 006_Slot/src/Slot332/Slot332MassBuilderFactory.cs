/*
 * Supplies the components builder for the Slot332 game. The factory holds no state of its own: it
 * reports a fixed portrait starting orientation, and each Create call wraps the given Autofac
 * lifetime scope in a new SlotBootstrapper and passes that to a new Slot332Builder. The scope is
 * only handed along, so its lifetime and disposal stay with whoever calls Create.
 */
using ApiCommunication.Sources.SlotNetwork.Network.Slot;
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine.Parameter;
using TelmeRia.Core.BaseGame.GenericStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine.Transitions;
using TelmeRia.Core.BaseGame.Sounds;
using TelmeRia.Core.BaseGame.Sounds.Common;
using TelmeRia.Core.BaseGame.Sounds.Common.Providers;
using TelmeRia.Core.CoreGameMachine;
using TelmeRia.Core.ParameterProvider;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Minigame.Common;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Cascade;
using TelmeRia.Slot.Actions.Render;
using TelmeRia.Slot.Common.Configs;
using TelmeRia.Slot.Common.Features.Shared;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Common.Shared;
using TelmeRia.Slot.Config;
using TelmeRia.Slot.Containers;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Factory;
using TelmeRia.Slot.MultiEngine.TransitionConditions;
using TelmeRia.Slot.Parameters;
using TelmeRia.Slot.ReEvaluation.Config;
using TelmeRia.Slot.ReEvaluation.Parameter;
using TelmeRia.Slot.Slot.NinjaPanda.AnimationComponents;
using TelmeRia.Slot.Slot.Slot333.AnimationComponents;
using TelmeRia.Slot.Slot.Slot332;
using TelmeRia.Slot.Slot.Slot333;
using TelmeRia.Slot.Slot.Slot333.Configs;
using TelmeRia.Slot.StatesHelpers;
using TelmeRia.Slot.Symbols;
using CMShared.Res.Data.Language.Keys.Text;
using ReelsEngine;
using Monosyne.Components;
using Monosyne.Components.Containers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Buttons;
using Monosyne.Scene.V3.Containers;
using MultipleEnginesTemplate.res.main.gameData;
using Slots.Common;
using Slots.Common.Buttons;
using Slots.Common.Network.Requests;
using Slots.Common.Parameters;
using Slots.Common.Spin;
using Slots.Common.StateDescriptors;
using Slots.Common.StateEvents;
using Slots.Common.StateProvider;
using Slots.Common.StateProvider.MultiEngine;
using Slots.Common.StatesBase;
using Slots.Common.StatesBase.Api;
using Slots.Common.Win;
using Slots.Common.Win.MultiEngine;
using Slots.Desktop;
using Slots.Desktop.State;
using Slots.Talyos;
using XCore;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.ReEvaluation.Parameter.MultiEngine;
using TelmeRia.Slot.Spin;
using Monosyne.Utils.DebugLabel;
using Slots.Common.Screen;
using Slots.Common.Services.Emulator;
using Slots.Common.StateSaver;
using Slots.Desktop.State.Emulator;
using Slots.Desktop.State.Machine.Hierarchy;
using Slots.Desktop.State.Results.Pipeline;
using Slots.Desktop.State.Results.Pipeline.Before;
using Slots.Talyos.UI.State.Results;
using Slots.Talyos.UI.State.Win.MultiEngine;
using Slots.Tools.Factory;
using Slots.Tools.Utils;
using TelmeRia.Shared.Slot.MultiEngine.Model;
using TelmeRia.Shared.Slot.SlotCommon;
using Slots.Common.Win.CycleDispatcher;

namespace TelmeRia.Slot.Slot.Slot332
{
	/// <summary>
	/// Has no fields, so one instance can serve any number of Create calls, and the order of those
	/// calls does not matter.
	/// </summary>
	public class Slot332MassBuilderFactory : IComponentsBuilderFactory
	{
		/// <summary>
		/// Set by an initializer on a get-only auto-property, so it stays PORTRAIT for the whole
		/// life of the factory and reads the same before and after Create.
		/// </summary>
		public GameOrientation InitialOrientation { get; } = GameOrientation.PORTRAIT;

		/// <summary>
		/// Builds a fresh bootstrapper and builder on every call with no caching. Two calls with
		/// the same scope give two independent builders that both resolve from that one scope.
		/// </summary>
		public ICommonComponentsBuilder Create(ILifetimeScope scope)
		{
			return new Slot332Builder(new SlotBootstrapper(scope));
		}
	}
}
