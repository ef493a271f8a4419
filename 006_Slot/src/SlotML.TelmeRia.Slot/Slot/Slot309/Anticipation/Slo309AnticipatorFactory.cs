/*
 * Builds the reel anticipation effect for one reel as a composite of smaller anticipators.
 * CreateAsync takes the first active reel engine and checks whether the IsSuperFreeSpinsMode
 * condition holds at that moment. Depending on the answer, it fills a list with one anticipator
 * node or with a foreground and background pair, each wrapped together with the holder it was
 * added to. Reel acceleration and an acceleration sound are added in both cases. The three holder
 * nodes are found in the slot scene on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot290.Anticipation.Control;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot309;

public class Slo309AnticipatorFactory : IReelAnticipatorFactory
{
	private readonly ISlotUiControlFactory _controlFactory;

	private readonly ISlotSceneProvider _slotSceneProvider;

	private readonly IReelSoundModel _soundModel;

	private readonly IMultiReelEngine _multiReelEngine;

	private readonly IConditionProvider _conditionProvider;

	/// <summary>
	/// Each Lazy looks up its node by id the first time Value is read, then keeps it.
	/// </summary>
	private readonly Lazy<ContainerNode> _regularAnticipatorHolder;

	private readonly Lazy<ContainerNode> _superAnticipatorHolder;

	private readonly Lazy<ContainerNode> _superAnticipatorBgHolder;

	/// <summary>
	/// Evaluated on every read, so each CreateAsync sees the current mode.
	/// </summary>
	private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();

	public Slo309AnticipatorFactory(ISlotUiControlFactory controlFactory, ISlotSceneProvider slotSceneProvider, IReelSoundModel soundModel, IMultiReelEngine multiReelEngine, IConditionProvider conditionProvider)
	{
		_controlFactory = controlFactory;
		_slotSceneProvider = slotSceneProvider;
		_soundModel = soundModel;
		_multiReelEngine = multiReelEngine;
		_conditionProvider = conditionProvider;
		_regularAnticipatorHolder = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>("anticipators_0"));
		_superAnticipatorHolder = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>("anticipators_1"));
		_superAnticipatorBgHolder = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg_1"));
	}

	public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
	{
		// Stops before any node is created if cancellation was already requested.
		token.ThrowIfCancellationRequested();
		List<IReelAnticipator> anticipators = new List<IReelAnticipator>();
		// First throws InvalidOperationException when no engine is active.
		ReelEngine reeled = _multiReelEngine.ReelEngines.First((ReelEngine i) => i.Active);
		if (IsInSuperFreeSpinsMode)
		{
			anticipators = await GetSuperFreeSpinsAnticipator(reeled, anticipators, result, token);
		}
		else
		{
			anticipators = await GetDefaultAnticipatorAsync(reeled, anticipators, result, token);
		}
		// The composite wraps whichever list the mode produced: three anticipators in default
		// mode, four in super free-spins mode.
		return new CompositeReelAnticipator(anticipators);
	}

	private async Task<List<IReelAnticipator>> GetDefaultAnticipatorAsync(IReelEngine engine, List<IReelAnticipator> anticipators, IReelAnticipationResult result, CancellationToken token)
	{
		Slot290Anticipator componentBySymbolName = await _controlFactory.CreateAndInitializeAsync<Slot290Anticipator>(token, "anticipator_0");
		_regularAnticipatorHolder.Value.AddChild(componentBySymbolName);
		// Placed at the engine's position for row 0 of the result's reel.
		componentBySymbolName.TransformModel.Position = engine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));
		// The wrapper receives the same holder and node pair that was joined just above.
		anticipators.Add(new DisposeReelAnticipator<Slot290Anticipator>(_regularAnticipatorHolder.Value, componentBySymbolName));
		// Both modes pass the same acceleration arguments, 100 and 100.
		anticipators.Add(new ReelAccelerateAnticipator(engine, result.ReelIndex, 100, 100));
		anticipators.Add(new AccelerateSoundReelAnticipator(_soundModel.GetReelAccelerationSound()));
		return anticipators;
	}

	private async Task<List<IReelAnticipator>> GetSuperFreeSpinsAnticipator(IReelEngine engine, List<IReelAnticipator> anticipators, IReelAnticipationResult result, CancellationToken token)
	{
		Slot290Anticipator slot290Anticipator = await _controlFactory.CreateAndInitializeAsync<Slot290Anticipator>(token, "anticipator_1");
		// X is the reel index times the symbol width and Y is 0. For example, width 180 on reel 2
		// gives (360, 0). The background node below uses the same position.
		slot290Anticipator.TransformModel.Position = new Vector2D(engine.ReelConfig.SymbolSize.X * (float)result.ReelIndex, 0f);
		_superAnticipatorHolder.Value.AddChild(slot290Anticipator);
		Slot290Anticipator slot290Anticipator2 = await _controlFactory.CreateAndInitializeAsync<Slot290Anticipator>(token, "anticipator_bg_1");
		slot290Anticipator2.TransformModel.Position = new Vector2D(engine.ReelConfig.SymbolSize.X * (float)result.ReelIndex, 0f);
		_superAnticipatorBgHolder.Value.AddChild(slot290Anticipator2);
		// The foreground and background nodes each get their own wrapper with their own holder.
		anticipators.Add(new DisposeReelAnticipator<Slot290Anticipator>(_superAnticipatorHolder.Value, slot290Anticipator));
		anticipators.Add(new DisposeReelAnticipator<Slot290Anticipator>(_superAnticipatorBgHolder.Value, slot290Anticipator2));
		anticipators.Add(new ReelAccelerateAnticipator(engine, result.ReelIndex, 100, 100));
		anticipators.Add(new AccelerateSoundReelAnticipator(_soundModel.GetReelAccelerationSound()));
		return anticipators;
	}
}
