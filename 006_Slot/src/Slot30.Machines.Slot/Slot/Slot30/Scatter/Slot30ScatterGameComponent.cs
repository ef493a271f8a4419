/*
 * Hosts the scatter bonus in the slot scene. Initialize hooks a lazily built step into the
 * stop-to-scatter sequence. For a PAYING scatter, that step is a WaitAction: its start launches
 * the game, and it stays pending until the game ends. OnStartScatter builds a Slot30ScatterGame,
 * places its scene under the scatterHolder node and starts it. The player's pick goes to the
 * server in OnSelectionScatter, and OnScatterGameEnded tears everything down, reports the win and
 * releases the wait action. _coinsScatterWin carries the win from the server reply to the end, and
 * Unload reports it if it is still pending.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Shared.Slot.ScatterGameSelector;
using TelmeRia.Shared.Slot.ScatterGameSelector.Requestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot30.Scatter;

internal class Slot30ScatterGameComponent : SlotComponent
{
	private readonly ISlotSceneProvider _slotSceneProvider;

	private readonly ISlotUiControlFactory _controlFactory;

	private readonly IStageHolder _stageHolder;

	private readonly IScatterGameRequestor _scatterGameRequestor;

	private readonly IResponseProvider<SpinResponse> _responseProvider;

	private readonly IGameStateMachine<SpinResponse> _stateMachine;

	private readonly IEventAggregator _eventAggregator;

	private readonly ScatterType _scatterType;

	private AbstractScatterGame _scatterGame;

	private IGraphicsSlotParams _slotParams;

	/// <summary>
	/// Set when the server answers, then reported and reset to 0 when the game ends or on Unload. A
	/// value of 0 means nothing is left to report.
	/// </summary>
	private long _coinsScatterWin;

	private IResourceFactory _resourceFactory;

	private TaskCompletionSource<bool> _taskCompletionSource;

	private ContainerNode _holder;

	/// <summary>
	/// The sequence step held open while the game runs. It is stored in OnStopToScatter and
	/// released in OnScatterGameEnded.
	/// </summary>
	private WaitAction _waitAction;

	private AbstractNode _scatterDark;

	public Slot30ScatterGameComponent(IStageHolder stageHolder, IScatterGameRequestor scatterGameRequestor, IResponseProvider<SpinResponse> responseProvider, IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator, ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory controlFactory, ScatterType scatterType)
	{
		_stageHolder = stageHolder;
		_scatterGameRequestor = scatterGameRequestor;
		_responseProvider = responseProvider;
		_stateMachine = stateMachine;
		_eventAggregator = eventAggregator;
		_slotSceneProvider = slotSceneProvider;
		_controlFactory = controlFactory;
		_scatterType = scatterType;
	}

	public override void Initialize()
	{
		base.Initialize();
		// The dark overlay is looked up only on the first Initialize, while the holder is looked
		// up on every call.
		if (_scatterDark == null)
		{
			_scatterDark = _slotSceneProvider.SlotScene.FindById<AbstractNode>("scatter_dark");
		}
		_holder = _slotSceneProvider.SlotScene.FindById<ContainerNode>("scatterHolder");
		_stateMachine.GetStopToScatter().AddSequenceLazyAnimation(delegate
		{
			return new LazyAction(delegate
			{
                // The check runs inside the factory given to LazyAction, so it reads the spin
                // response that is current when the step is built, not the one at Initialize. Any
                // other scatter type gets a zero-length action, and the sequence goes on with no
                // game.
                if (_responseProvider.Current.ScatterType == "PAYING")
                {
                    WaitAction waitAction = new WaitAction();
                    waitAction.Beginning += delegate
                    {
                        OnStopToScatter(waitAction);
                    };
                    return waitAction;
                }
                return new EmptyIntervalAction(0f);
			});
		});
	}

	public override void Load(LoadContext context)
	{
		_slotParams = context.SlotParams;
		_resourceFactory = context.ResourceFactory;
	}

	public override void Unload(LoadContext context)
	{
		// Reports a win that arrived but was not yet sent, so it is not lost when the component
		// unloads before the game ends.
		if (_coinsScatterWin > 0)
		{
			MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(_coinsScatterWin));
			_coinsScatterWin = 0L;
		}
		if (_scatterGame != null)
		{
			_scatterGame.ScatterGameEnded -= OnScatterGameEnded;
			_scatterGame.Dispose();
		}
		base.Unload(context);
	}

	protected async void OnStartScatter(List<List<int>> viewReels)
	{
		_scatterDark?.PostStateMachineEvent("show");
		_scatterGame = CreateScatterGame(_scatterType);
		// CreateAsync sets the game's Scene, so it must finish before the scene is added to the
		// holder. The stage token ties creation to the current stage.
		await _scatterGame.CreateAsync(viewReels, _scatterType.IconId, _resourceFactory, "slot_addition/scatter.object", _stageHolder.CurrentStage.StageCancellationToken);
		_scatterGame.OnSelectionScatter += OnSelectionScatter;
		_scatterGame.ScatterGameEnded += OnScatterGameEnded;
		// Handlers are attached and the scene is shown before Start, which sends the game its
		// first message.
		_taskCompletionSource = new TaskCompletionSource<bool>();
		_holder.AddChild(_scatterGame.Scene);
		_eventAggregator.SendMessageAsync(new SlotEvents.ScatterIsStarted(_scatterType));
		_scatterGame.Start();
	}

	protected async void OnSelectionScatter(int selection)
	{
		// Detached before the request, so only the first pick reaches the server.
		_scatterGame.OnSelectionScatter -= OnSelectionScatter;
		// If the stage token is cancelled, the exception is caught and neither results nor the end
		// are reported.
		try
		{
			ScatterResponse val = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, _stageHolder.CurrentStage.StageCancellationToken);
			if (val != null)
			{
				_coinsScatterWin = val.PossibleWins[selection];
				_scatterGame.ShowResults(val, selection);
			}
			else
			{
				// A null reply ends the game at once with whatever win is stored, normally 0.
				OnScatterGameEnded();
			}
		}
		catch (OperationCanceledException)
		{
		}
	}

	private void OnStopToScatter(WaitAction waitAction)
	{
		_waitAction = waitAction;
		OnStartScatter(_responseProvider.Current.ViewReels);
	}

	private void OnScatterGameEnded()
	{
		// Order matters here. The win goes out in EndScatterGame and Win before _coinsScatterWin
		// is zeroed, and zeroing it keeps Unload from sending it again. The wait action is
		// released last, so the stop-to-scatter sequence resumes only after cleanup.
		_scatterGame.ScatterGameEnded -= OnScatterGameEnded;
		OnEndScatterNotification(_coinsScatterWin, new Awaiter());
		_scatterGame.Dispose();
		_holder.RemoveAllChildren(ComponentRemoveMode.Dispose);
		_taskCompletionSource?.TrySetResult(result: true);
		_eventAggregator.SendMessageAsync(new SlotEvents.Win(_coinsScatterWin));
		_coinsScatterWin = 0L;
		_eventAggregator.SendMessageAsync<SlotEvents.ScatterIsFinished>();
		_scatterDark?.PostStateMachineEvent("default");
		if (_waitAction != null)
		{
			_waitAction.Skip = true;
			_waitAction = null;
		}
	}

	private void OnEndScatterNotification(long totalWin, Awaiter awaiter)
	{
		// Takes a reference on the awaiter before it is passed along in the EndScatterGame event.
		awaiter.AddRef();
		_eventAggregator.SendMessage(new SlotEvents.EndScatterGame(totalWin, _scatterType.IconId, awaiter));
	}

	protected AbstractScatterGame CreateScatterGame(ScatterType scatterType)
	{
		// Always returns a Slot30ScatterGame built with the shared control factory.
		return new Slot30ScatterGame(_controlFactory);
	}
}
