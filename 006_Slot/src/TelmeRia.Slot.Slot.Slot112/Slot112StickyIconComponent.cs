/*
 * Pins slot 112's sticky icons during respins across four icon holders.
 * SpinResult.FindRestoredIcons gives the positions, and each icon's Line picks both the reel
 * engine and the IconsNode placed in holder icons_holder_0 to icons_holder_3. Each new icon gets
 * sticky wild entities for a mask icon (id 12) and for itself, and both are drawn in that node at
 * the reel's x position. Icons are stuck when InitGame exits with respins left, when respin
 * request states finish, and on an immediate stop with respins and no win lines. They are cleared
 * when respins end, on a win at immediate stop, and on Unload. The component also switches icon
 * plate backgrounds between the regular and free-spin states.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot112;

using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using Core.ReelNetAPI;
using Core.BaseGame.GameStateMachine.Events;
using Core.BaseGame.GameStateMachine.States;
using Core.BaseGame.GameStateMachine.Transitions;
using Core.ReelsSceneObjects;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using ReelsEngine.ReelsSceneObjects;
using SlotCommon;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils.Machines;

/// <summary>
/// Sticky icon component
/// </summary>
internal class Slot112StickyIconComponent : MultiEngineStickyIconComponent
{
    /// <summary>
    /// Filled with the respin count, capped at LastStickyIconSoundId.
    /// </summary>
    private const string SoundTemplate = "sticky_sound_{0}";
    private const string RegularIconsBgState = "reel";
    /// <summary>
    /// Icon plates 0 to 10 are the ones whose background SetIconsBackground switches.
    /// </summary>
    private const int IconsCount = 11;
    /// <summary>
    /// Delay passed to GameTimer.Wait before sticking, both after the begin-respins request and
    /// after an immediate stop.
    /// </summary>
    private const int PauseBeforeStickIcons = 300;
    /// <summary>
    /// With reSpinCount 3 sticky_sound_3 plays; with 5 or more, for example 7, sticky_sound_5
    /// plays.
    /// </summary>
    private const int LastStickyIconSoundId = 5;
    
    /// <summary>
    /// Set only in GetStateMachineInternal, which Subscribe relies on having already run.
    /// </summary>
    private IRespinsStateMachine<SpinResponse> _stateMachine;
    private ContainerNode _slotScene;
    private AbstractNode _soundsScene;
    private Vector2D _symbolSize;
    private bool _existsStickyIcons;
    private bool _fsBackgroundUsed;
    /// <summary>
    /// Four slots, indexed by an icon's Line, which is also the engine index.
    /// </summary>
    private readonly IconsNode[] _stickyIconsScenes = new IconsNode[4];
    private readonly ContainerNode[] _iconHolders = new ContainerNode[4];

    /// <summary>
    /// Icons already drawn; the next StickIcons draws only icons missing from this list, as
    /// compared by IconIndex equality.
    /// </summary>
    private List<IconIndex> _stickedIcons = new List<IconIndex>();

    /// <summary>
    /// The single engine index is passed on as an array, and ProcessEnvironment reads that engine's
    /// symbol size.
    /// </summary>
    public Slot112StickyIconComponent(int staticEngineIndex)
        : base(new[] { staticEngineIndex })
    {
    }

    protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
    {
        // Assigns the field and returns it in one step; the environment must be a GameEnvironment.
        return _stateMachine = ((GameEnvironment)MachineEnvironment).GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
    }

    public override void Load(LoadContext context)
    {
        base.Load(context);

        _soundsScene = context.SoundsScene;
    }

    public override void Initialize()
    {
        base.Initialize();

        _slotScene = MachineEnvironment.SlotScene;

        // Both arrays have length 4, so one loop fills each holder found by id with a fresh
        // IconsNode.
        for (var i = 0; i < _iconHolders.Length; i++)
        {
            _stickyIconsScenes[i] = new IconsNode(_slotScene.Game);
            _iconHolders[i] = _slotScene.FindById<ContainerNode>($"icons_holder_{i}");
            _iconHolders[i].AddChild(_stickyIconsScenes[i]);
        }
    }
    
    public override void ProcessEnvironment()
    {
        base.ProcessEnvironment();
        // The static engine's symbol width becomes the horizontal step used by PositionInReels.
        _symbolSize = ((MultiEngineMachineEnvironment)MachineEnvironment).MultiReelsConfigs[_staticEngineIndexes[0]].SymbolSize;
    }

    private void OnFreeSpinRecoveryEntered()
    {
        SetIconsBackground(true);
    }
    
    private void OnEndOfFreeSpinsEntered()
    {
        SetIconsBackground(false);
    }

    private void OnFreeSpinEntered()
    {
        SetIconsBackground(true);
    }

    private void OnMakeRequestToEndReSpinsFinished()
    {
        UnStickIcons();
    }
    
    /// <summary>
    /// The handler returns at the await, and icons are stuck after the pause.
    /// </summary>
    private async void OnMakeRequestToStopBeginReSpinsFinished()
    {
        await GameTimer.Wait(PauseBeforeStickIcons);
        StickIcons();
    }

    private void OnMakeRequestToStopReSpinsFinished()
    {
        StickIcons();
    }

    private async void OnImmediatelyStopToStopTriggered(Event obj)
    {
        // A win line on an immediate stop clears the sticky icons instead of adding more.
        if (SpinResult.winLines != null && SpinResult.winLines.Any<WinLineResult>())
        {
            UnStickIcons();
            return;
        }

        // With no win, icons are stuck only while the result still has respins.
        if (SpinResult.reSpinCount > 0)
        {
            await GameTimer.Wait(PauseBeforeStickIcons);
            StickIcons();
        }
    }

    public override void Subscribe()
    {
        base.Subscribe();

        // Eight state and transition events are hooked here; Unsubscribe removes the same eight.
        _stateMachine.InitGame.Exited += OnInitGameExited;
        _stateMachine.MakeRequestToStopRespins.Finished += OnMakeRequestToStopReSpinsFinished;
        _stateMachine.MakeRequestToEndRespins.Finished += OnMakeRequestToEndReSpinsFinished;
        _stateMachine.FreeSpin.Entered += OnFreeSpinEntered;
        _stateMachine.EndOfFreeSpins.Entered += OnEndOfFreeSpinsEntered;
        _stateMachine.FreeSpinRecovery.Entered += OnFreeSpinRecoveryEntered;
        _stateMachine.ImmediatelyStopToStop.Triggered += OnImmediatelyStopToStopTriggered;
        _stateMachine.MakeRequestToStopBeginRespins.Finished += OnMakeRequestToStopBeginReSpinsFinished;
    }
    

    public override void Unsubscribe() 
    {            
        if (_stateMachine != null)
        {
            _stateMachine.InitGame.Exited -= OnInitGameExited;
            _stateMachine.MakeRequestToStopRespins.Finished -= OnMakeRequestToStopReSpinsFinished;
            _stateMachine.MakeRequestToEndRespins.Finished -= OnMakeRequestToEndReSpinsFinished;
            _stateMachine.FreeSpin.Entered -= OnFreeSpinEntered;
            _stateMachine.EndOfFreeSpins.Entered -= OnEndOfFreeSpinsEntered;
            _stateMachine.FreeSpinRecovery.Entered -= OnFreeSpinRecoveryEntered;
            _stateMachine.ImmediatelyStopToStop.Triggered -= OnImmediatelyStopToStopTriggered;
            _stateMachine.MakeRequestToStopBeginRespins.Finished -= OnMakeRequestToStopBeginReSpinsFinished;
        }

        base.Unsubscribe();
    }

    private void OnInitGameExited()
    {
        // At game start, icons are restored only when the initial response still has respins.
        if (_stateMachine.InitGame.CurrentResponse.ReSpinCount == 0)
            return;

        StickIcons();
    }

    private void SetIconsBackground(bool setFreeSpinsBackground)
    {
        // Does nothing when the background is already the requested one. Because _fsBackgroundUsed
        // starts false, an early call with false posts no events.
        if (setFreeSpinsBackground == _fsBackgroundUsed)
            return;

        _fsBackgroundUsed = setFreeSpinsBackground;
        // The free-spin state is the literal fs; the regular one is RegularIconsBgState.
        var stateName = _fsBackgroundUsed ? "fs" : RegularIconsBgState;
        
        foreach (var engine in RotationReelEngines)
        {
            for (var i = 0; i < IconsCount; i++)
            {
                // Icons 0 to 10 of every rotation engine get the state posted to their plate's
                // first child; a null plate is skipped.
                var iconPlate = (ContainerNode)engine.IconModel.Icon(i, false, 0);
                if (iconPlate != null)
                    ((ControlNode)iconPlate.Children[0]).PostStateMachineEvent(stateName);
            }
        }
    }

    private void StickIcons()
    {
        // Nothing is stuck without a spin result or once the environment's cancellation token has
        // been cancelled.
        if (SpinResult == null || MultiEnviroment.CancellationTokenSource.IsCancellationRequested)
            return;

        var stickyIcons = SpinResult.FindRestoredIcons();
        if (stickyIcons == null || !stickyIcons.Any())
            return;

        // Set whenever the result has sticky icons, even if none are new, so UnStickIcons knows
        // there is something to clear.
        _existsStickyIcons = true;

        // If A and B were stuck before and the result now holds A, B and C, only C is drawn.
        var newIcons = stickyIcons.Except(_stickedIcons).ToArray();
        if (!newIcons.Any())
            return;
        
        foreach (var stickyIconGroup in newIcons.GroupBy(x => x.Line))
        {
            var lineIndex = stickyIconGroup.Key;
            // Line indexes the engines and the four holder nodes, so it must lie in 0 to 3.
            var engine = RotationReelEngines.ElementAt(lineIndex);
            
            // The node is shown and activated before icons are added to it.
            _stickyIconsScenes[lineIndex].Active = true;
            _stickyIconsScenes[lineIndex].Visible = true;

            // The mask scene is fetched once per line and shared by every icon drawn on that line.
            var mask = (ContainerNode)engine.IconModel.Icon(12, false, 0);

            foreach (var stickyIcon in stickyIconGroup)
            {
                // Two entities on the icon's reel: one with mask id 12, and one with the icon's
                // own DrawableIndex.
                engine.CreateStickyWildIconEntity(stickyIcon.Reel,0, 12);
                engine.CreateStickyWildIconEntity(stickyIcon.Reel, 0, stickyIcon.DrawableIndex);
                var stickyIconScene = engine.IconModel.Icon(stickyIcon.DrawableIndex, false, 0);

                // The mask goes into the list before the icon, both at the same position.
                _stickyIconsScenes[lineIndex].DrawableIcons.Add(new IconsInfo()
                {
                    Icon = mask,
                    Id = 12,
                    Position = PositionInReels(stickyIcon.Reel)
                });
                _stickyIconsScenes[lineIndex].DrawableIcons.Add(new IconsInfo()
                {
                    Icon = stickyIconScene,
                    Id = stickyIcon.DrawableIndex,
                    Position = PositionInReels(stickyIcon.Reel)
                });
            }

            // The mask's anim state starts once per line, after all of that line's icons have been
            // added.
            mask.Children[0]?.PostStateMachineEvent("anim");
        }

        var soundId = SpinResult.reSpinCount < 5 ? SpinResult.reSpinCount : LastStickyIconSoundId;
        _soundsScene.FindSound(string.Format(SoundTemplate, soundId)).Play();
        // Stores the full current set, not just the new icons, so the next call compares against
        // everything on screen.
        _stickedIcons = stickyIcons;
    }

    private Vector2D PositionInReels(int reelIndex)
    {
        // X is the reel index times the symbol width and Y is fixed at 0.1; width 200 on reel 3
        // gives (600, 0.1).
        return new Vector2D(_symbolSize.X * reelIndex, 0.1f);
    }

    private void UnStickIcons()
    {
        // Skipped when nothing is stuck, so repeated end-of-respin events do no work.
        if (!_existsStickyIcons)
            return;
        
        // All four engines and nodes are cleared, whichever lines held icons.
        for (var i = 0; i < 4; i++)
        {
            RotationReelEngines[i].StopAllAnimations();
            RotationReelEngines[i].EntitiesEngine.RemoveAllStickyIconEntities();

            _stickyIconsScenes[i].DrawableIcons.Clear();
            _stickyIconsScenes[i].Visible = false;
            _stickyIconsScenes[i].Active = false;
        }

        // Clear acts on the list taken from FindRestoredIcons in the last StickIcons.
        _stickedIcons.Clear();
        _existsStickyIcons = false;
    }

    public override void Unload(LoadContext context)
    {
        // Runs before the node references are dropped, since UnStickIcons still uses the nodes.
        UnStickIcons();

        for (var i = 0; i < _stickyIconsScenes.Length; i++)
        {
            _stickyIconsScenes[i] = null;
            _iconHolders[i] = null;
        }

        _slotScene = null;
        
        base.Unload(context);
    }
}
