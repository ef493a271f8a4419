/*
 * Turns the random-wild icon into expanded wilds on spins that the detector reports active. Each
 * visible reel that contains that icon gets a coin object on each of its three cells. Part-way
 * through its bang animation, each coin swaps its cell to the configured replacement icon.
 * Substituted entities are removed after a delay, and again when the request state exits, which
 * also makes every reel entity visible. Free-spins start and recovery show a separate
 * expanded_wild object, which is reset when free spins end or the machine goes idle.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot196;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot125;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;
using SoundEvents = TelmeRia.Slot.Events.SoundEvents;

namespace TelmeRia.Slot.Slot.Slot196.RandomWild;

internal class Slot196RandomWildComponent : ListenerSlotComponent, IListener<SoundEvents.StartFreeSpinsClose>,
    IListener<Recovery>, IRunnerComponent
{
    private const string RandomWildScenePath = "slot/wildCoins.object";

    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly Slot196Config _config;
    /// <summary>
    /// Pool of coin objects that only grows; index i serves the i-th cell of the current spin.
    /// </summary>
    private readonly List<ControlNode> _wildObjects = new();
    private readonly IActivityEngineDetector _detector = new FreeSpinsActivityEngineDetector();
    private Slot125ActionActivatorProvider _actionActivatorProvider;
    private ReelEngine _reelEngine;
    private ContainerNode _wildHolder;
    private ControlNode _wildReelObject;
    private Vector2D _symbolSize;
    private Index _drawableIndex;
    private SoundPlayerNode _activateSound;
    private IResourceFactory _resourceFactory;

    public Slot196RandomWildComponent(IGameStateMachine<SpinResponse> stateMachine, Slot196Config config)
    {
        _stateMachine = stateMachine;
        _config = config;
    }

    public override void Unload(LoadContext context)
    {
        // Stops any running wild animation before the component unloads.
        _actionActivatorProvider?.Stop();
        base.Unload(context);
    }

    public override void Initialize()
    {
        base.Initialize();

        _reelEngine = MachineEnvironment.ReelEngine;
        _wildHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("coins_random_wild_icon_holder");
        _wildReelObject = MachineEnvironment.SlotScene.FindById<ControlNode>("expanded_wild");
        _actionActivatorProvider = new Slot125ActionActivatorProvider(MachineEnvironment.Game.FramePulse);
        _symbolSize = _reelEngine.ReelConfig.SymbolSize;
        _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        _activateSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("expanding_wild_sound").ExtractSound();
        _resourceFactory = MachineEnvironment.ResourceFactory;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        // HideWildReel runs both when the end-of-free-spins state exits and on every entry to
        // idle, so whichever comes first clears the expanded wild.
        _stateMachine.GetEndOfFreeSpins().Exited += HideWildReel;
        _stateMachine.GetIdle().Entered += HideWildReel;
        // Leaving the request state clears substitutes and restores visibility before the next
        // result is shown.
        _stateMachine.GetMakeRequest().Exited += ShowAllEntities;
        MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
    }

    public override void Unsubscribe()
    {
        _stateMachine.GetEndOfFreeSpins().Exited -= HideWildReel;
        _stateMachine.GetIdle().Entered -= HideWildReel;
        _stateMachine.GetMakeRequest().Exited -= ShowAllEntities;
        MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

        base.Unsubscribe();
    }

    public void Handle(SoundEvents.StartFreeSpinsClose e)
    {
        OnFreeSpinsStarted(GameStateMachine.Stop.CurrentResponse.FreeSpins.Count);
    }

    public void Handle(Recovery e)
    {
        OnFreeSpinsStarted(GameStateMachine.Stop.CurrentResponse.FreeSpins.Count);
    }

    private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
    {
        _actionActivatorProvider?.Pause(!pulser.Active);
    }

    private void OnFreeSpinsStarted(int count)
    {
        // Posting default before show resets the expanded wild first, so show starts from the
        // default state whether or not it was already showing.
        _wildReelObject.PostStateMachineEvent("default");
        _wildReelObject.PostStateMachineEvent("show");
    }

    private void HideWildReel()
    {
        _wildReelObject.PostStateMachineEvent("default");
    }

    private void ShowAllEntities()
    {
        // Removes every entity that carries the substitute marker, including any still waiting for
        // their delayed removal.
        _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);

        foreach (Entity entity in _reelEngine.EntitiesEngine.GetAllEntities().Array)
        {
            _reelEngine.SetVisible(entity, true);
        }
    }

    private void LoadWildObject()
    {
        ControlNode wildObject = _resourceFactory.Load<AbstractNode>(RandomWildScenePath) as ControlNode;

        _wildHolder.AddChild(wildObject);
        _wildObjects.Add(wildObject);
    }

    private AbstractIntervalAction GetSubstituteAction(IconIndex icon)
    {
        // The stopped icon's draw id is read when the action is built, not when it runs.
        int drawId = _reelEngine.GetStopedIconIndex(icon.Reel, icon.Line);

        FuncIntervalAction substituteAction = new FuncIntervalAction(
            () =>
            {
                int substituteId = _config.RandomWild.ReplaceToIconId;
                // Replaces the stopped entity at this cell with the configured icon and writes the
                // same id into its drawable-index component, so it is drawn as that icon.
                _reelEngine.SubstituteEntity(
                    icon.Reel, icon.Line, drawId,
                    substituteId, false, "");

                _reelEngine
                    .GetStopedEntity(icon.Reel, icon.Line)
                    .Set(_drawableIndex, substituteId);
            }, true);

        // The substitute stays for SubstituteRemoveDelay; after that, all substitute-marked
        // entities are removed, not only this cell's.
        return new SequenceInterval(
            substituteAction,
            new DelayAction(_config.RandomWild.SubstituteRemoveDelay),
            new FuncIntervalAction(
                () => { _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker); }, true));
    }

    private AbstractIntervalAction CreateAnimationActions(List<IconIndex> icons)
    {
        if (icons.Count == 0)
        {
            // A zero-length action lets the caller start it without special handling.
            return new EmptyIntervalAction(0f);
        }

        List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

        while (icons.Count > _wildObjects.Count)
        {
            LoadWildObject();
        }

        for (int iconIndex = 0; iconIndex < icons.Count; iconIndex++)
        {
            IconIndex icon = icons[iconIndex];
            ControlNode wildObject = _wildObjects[iconIndex];
            AbstractIntervalAction animation = wildObject.GetAnimation("bang0");
            AbstractIntervalAction emptyAnimation = wildObject.GetAnimation("empty");

            // Substitution starts a third of the way through bang0: a 900 ms bang swaps the icon
            // at 300 ms while the animation keeps playing.
            var delayedSubstituteAction = new SequenceInterval(
                new DelayAction(animation.DurationInMilliseconds / 3),
                GetSubstituteAction(icon)
            );

            ParallelInterval expandAction = new ParallelInterval(animation, delayedSubstituteAction);

            wildObject.TransformModel.Position = new Vector2D(icon.Reel * _symbolSize.X, icon.Line * _symbolSize.Y);

            actions.Add(
                new SequenceInterval(expandAction, emptyAnimation));

            // There is one sound action per cell, all in the same parallel group, so three cells
            // on one reel start the sound three times together.
            actions.Add(_activateSound.GetPlaySoundAnimation());
        }

        // Every cell animates at once after DelayBeforeReplaceIcons.
        return new SequenceInterval(new DelayAction(_config.RandomWild.DelayBeforeReplaceIcons),
            new ParallelInterval(actions));
    }

    private List<IconIndex> GetWildIcons(SpinResponse response)
    {
        List<IconIndex> icons = new List<IconIndex>();
        List<int> reels = Slot196Helper.GetRandomWildReels(CurrentResponse, _config.RandomWild.RandomWildIconId);

        if (reels.Count == 0)
        {
            return icons;
        }

        // Each matching reel expands to all LineCount cells: reels [1, 3] give six cells, (1,0) to
        // (1,2) and then (3,0) to (3,2).
        for (int reelIndex = 0; reelIndex < reels.Count; reelIndex++)
        {
            for (int lineIndex = 0; lineIndex < Slot196Constants.LineCount; lineIndex++)
            {
                icons.Add(new IconIndex(reels[reelIndex], lineIndex, Slot196Constants.RegularEngineIndex, true));
            }
        }

        return icons;
    }


    public void Run(Awaiter<bool> awaiter)
    {
        // Random wilds run only when the detector reports the spin active, which is the opposite
        // of the condition the fast-cash component checks.
        if (!_detector.IsActive(null, CurrentResponse, PreviousResponse))
        {
            return;
        }

        List<IconIndex> icons = GetWildIcons(CurrentResponse);

        if (icons.Count > 0)
        {
            // The awaiter is held until the animation completes; with no wild cells, nothing is
            // started and the awaiter is not held.
            awaiter.AddRef();

            AbstractIntervalAction slotHiderAction = CreateAnimationActions(icons);

            _actionActivatorProvider.StartAction(slotHiderAction, () => awaiter.Release());
        }
    }
}
