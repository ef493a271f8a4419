/*
 * Base component for the Slot119 progressive feature, meant to be extended through its virtual
 * Create* factories and empty On* hooks. Initialize builds the helpers, giving most of them one
 * shared ProgressiveStateHelper, and wires them to the multi-engine environment's reel engines and
 * response holder. Bus messages for auto spins and free spins, plus the state machine's InitGame
 * and end-of-free-spins states, are each forwarded to one hook, usually with the current response.
 * An ActionActivator driven by the game's frame pulse is created on demand and paused while the
 * game scene is inactive.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
internal class Slot119BaseProgressiveComponent : ListenerSlotComponent,
	IListener<Start>,
	IListener<End>,
	IListener<StartFreeSpinsClose>,
	IListener<Core.EventArgs.FreeSpins.End>,
	IRunnerComponent
{
	/// <summary>
	/// Passed on only to the progressive parser.
	/// </summary>
	protected readonly int[] FreeSpinsSlotsPassOrder;
	/// <summary>
	/// The real icon id goes to the parser; the fake id below goes to the animation actions
	/// provider.
	/// </summary>
	protected readonly int FreeSpinsProgressiveIconId;
	protected readonly int FreeSpinsProgressiveIconFakeId;
	protected readonly int ProgressiveIconFlyDelay;
	protected readonly IGameStateMachine<SpinResponse> StateMachine;
	protected readonly IResponseProvider<SpinResponse> ResponseProvider;

	/// <summary>
	/// Null until GetActionActivator first runs; GameSceneActiveChanged and Deinitialize rely on
	/// that lazy creation.
	/// </summary>
	protected ActionActivator ActionActivator;
	/// <summary>
	/// One instance shared by the fly target provider, slot switcher, updater and parser, so all of
	/// them read progressive state the same way.
	/// </summary>
	protected Slot119ProgressiveStateHelper ProgressiveStateHelper;
	protected Slot119FlyObjectProvider FlyObjectProvider;
	protected Slot119FlyTargetProvider FlyTargetProvider;
	protected Slot119SlotSwitcher SlotSwitcher;
	protected Slot119ProgressiveUpdater ProgressiveUpdater;
	protected Slot119ProgressiveParser ProgressiveParser;
	protected Slot119AnimationActionsProvider AnimationActionsProvider;
	protected Slot119SmartFakeReelsProvider SmartFakeReelsProvider;
	protected Slot119MusicSwitcher SoundSwitcher;

	public Slot119BaseProgressiveComponent(int[] freeSpinsSlotsPassOrder, int freeSpinsProgressiveIconId,
		int freeSpinsProgressiveIconFakeId, int iconFlyDelay, 
		IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider)
	{
		FreeSpinsSlotsPassOrder = freeSpinsSlotsPassOrder;
		FreeSpinsProgressiveIconId = freeSpinsProgressiveIconId;
		FreeSpinsProgressiveIconFakeId = freeSpinsProgressiveIconFakeId;
		ProgressiveIconFlyDelay = iconFlyDelay;
		StateMachine = stateMachine;
		ResponseProvider = responseProvider;
	}

	/// <summary>
	/// Factory order matters: the state helper is built first because CreateFlyTargetProvider and
	/// CreateProgressiveUpdater read the field rather than taking it as a parameter. Overrides that
	/// read other fields must respect the order below.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();

		// The multi-engine engines, response holder and icon enumerators all come from this cast.
		var environment = MachineEnvironment as MultiEngineMachineEnvironment;
		
		ProgressiveStateHelper = CreateProgressiveStateHelper();
		FlyObjectProvider = new Slot119FlyObjectProvider(MachineEnvironment.SlotScene, MachineEnvironment.ResourceFactory);
		FlyTargetProvider = CreateFlyTargetProvider();
		SlotSwitcher = CreateSlotSwitcher(environment.MultiReelEngines, ProgressiveStateHelper);
		ProgressiveUpdater = CreateProgressiveUpdater();
		ProgressiveParser = CreateProgressiveParser(environment.MultiResponseHolder, environment.MultiReelEngines, ProgressiveStateHelper);
		AnimationActionsProvider = CreateAnimationActionsProvider(environment.MultiReelEngines);
		SmartFakeReelsProvider = new Slot119SmartFakeReelsProvider(environment.MultIconEnumerators);
		// The cast to GameEnvironment supplies the Game whose frame pulse drives the music
		// switcher's own activator.
		SoundSwitcher = new Slot119MusicSwitcher(MachineEnvironment.SoundsScene, ((GameEnvironment) MachineEnvironment).Game);
		// Attached here but detached in Unsubscribe, not in Deinitialize.
		MachineEnvironment.GameScene.ActiveChanged += GameSceneActiveChanged;
	}

	public override void Subscribe()
	{
		base.Subscribe();
		// OnGameStart detaches itself, so this handler fires only on the first InitGame entry
		// after subscribing.
		StateMachine.GetInitGame().ParamedEntered += OnGameStart;
		((AbstractState) StateMachine.GetEndOfFreeSpins()).Entered += OnFreeSpinsEnded;
	}

	public override void Unsubscribe()
	{
		base.Unsubscribe();
		StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
		((AbstractState) StateMachine.GetEndOfFreeSpins()).Entered -= OnFreeSpinsEnded;
		MachineEnvironment.GameScene.ActiveChanged -= GameSceneActiveChanged;
	}

	protected virtual Slot119ProgressiveStateHelper CreateProgressiveStateHelper()
	{
		return new Slot119ProgressiveStateHelper();
	}

	protected virtual Slot119FlyTargetProvider CreateFlyTargetProvider()
	{
		return new Slot119FlyTargetProvider(MachineEnvironment.SlotScene, ProgressiveStateHelper);
	}

	protected virtual Slot119SlotSwitcher CreateSlotSwitcher(MultiReelEngines multiReelEngines, Slot119ProgressiveStateHelper stateHelper)
	{
		return new Slot119SlotSwitcher(MachineEnvironment.SlotScene, multiReelEngines, stateHelper);
	}

	protected virtual Slot119ProgressiveUpdater CreateProgressiveUpdater()
	{
		return new Slot119ProgressiveUpdater(MachineEnvironment.SlotScene, ProgressiveStateHelper);
	}

	protected virtual Slot119ProgressiveParser CreateProgressiveParser(MultiEngineResponseHolder responseHolder, MultiReelEngines multiReelEngines, Slot119ProgressiveStateHelper stateHelper)
	{
		return new Slot119ProgressiveParser(responseHolder, multiReelEngines, 
			stateHelper, FreeSpinsProgressiveIconId, FreeSpinsSlotsPassOrder);
	}

	protected virtual Slot119AnimationActionsProvider CreateAnimationActionsProvider(MultiReelEngines multiReelEngines)
	{
		return new Slot119AnimationActionsProvider(MachineEnvironment.SlotScene,
			multiReelEngines, FreeSpinsProgressiveIconFakeId);
	}

	/// <summary>
	/// Pauses only an activator that exists and has started. A missing or idle activator is left
	/// alone.
	/// </summary>
	protected virtual void GameSceneActiveChanged(GameComponent obj)
	{
		if (ActionActivator != null && ActionActivator.Started)
		{
			ActionActivator.Pause = !obj.Active;
		}
	}

	/// <summary>
	/// When a current response exists and has no free spins, the activator is not touched.
	/// Otherwise, including when there is no response, its action is replaced by a zero-length
	/// empty action, and the activator is created first if needed.
	/// </summary>
	public override void Deinitialize()
	{
		base.Deinitialize();

		var current = ResponseProvider.Current;
		if (current != null && current.FreeSpins.Count == 0)
		{
			return;
		}

		GetActionActivator().Action = new EmptyIntervalAction(0);
	}

	/// <summary>
	/// On the first call the argument, which may be null, goes to the constructor. On later calls a
	/// null argument keeps the existing action and a non-null one replaces it.
	/// </summary>
	protected ActionActivator GetActionActivator(AbstractAction action = null)
	{
		if (ActionActivator == null)
		{
			ActionActivator = new ActionActivator(((GameEnvironment) MachineEnvironment).Game.FramePulse, action);
		}
		else if (action != null)
		{
			ActionActivator.Action = action; 
		}

		return ActionActivator;
	}

	public void Handle(StartFreeSpinsClose message)
	{
		OnFreeSpinsStart(ResponseProvider.Current);
	}

	public void Handle(Start message)
	{
		OnAutoSpinsStart();
	}

	public void Handle(End message)
	{
		OnAutoSpinsEnd();
	}

	/// <summary>
	/// The FreeSpins.End message maps to OnBeforeFreeSpinsEnd, while entering the end-of-free-spins
	/// state maps to OnFreeSpinsEnd. Subclasses get two separate points in the sequence.
	/// </summary>
	public void Handle(Core.EventArgs.FreeSpins.End message)
	{
		OnBeforeFreeSpinsEnd(ResponseProvider.Current);
	}

	private void OnFreeSpinsEnded()
	{
		OnFreeSpinsEnd(ResponseProvider.Current);
	}

	protected virtual void OnGameStart(SpinResponse current, SpinResponse previous)
	{
		StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
	}

	protected virtual void OnAutoSpinsStart()
	{
	}

	protected virtual void OnAutoSpinsEnd()
	{
	}

	protected virtual void OnFreeSpinsStart(SpinResponse current)
	{
	}

	protected virtual void OnBeforeFreeSpinsEnd(SpinResponse current)
	{
	}

	protected virtual void OnFreeSpinsEnd(SpinResponse current)
	{
	}

	/// <summary>
	/// Does nothing here; subclasses override it to supply the runner behaviour.
	/// </summary>
	public virtual void Run(Awaiter<bool> awaiter = null)
	{
	}
}
}
