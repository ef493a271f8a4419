/*
 * Manages the sticky layers of a respin reel game. Icons stay shown across respins and play pot
 * animations whose state names follow the current denomination. Initialize creates three icon
 * layers under scene holder nodes: static sticky icons, one-shot animated duplicates and looping
 * idle duplicates. Spin state events and respin reel stops then fill and clear those layers. Every
 * stuck position is recorded in _stuckIcons, which keeps positions from being stuck twice and is
 * emptied only by UnStickIcons. Animations are built as interval actions and run through a shared
 * ActionLauncher, which is paused while the game scene is inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot178.Animation
{
    internal class Slot178ReSpinStickyIconComponent : MultiEngineStickyIconComponent
    {
        /// <summary>
        /// Engine 0 is the regular reel engine and this index selects the respin engine whose reel
        /// stops are watched.
        /// </summary>
        private const int StartRespinReelIndex = 1;
        /// <summary>
        /// Offsets added to each layer's DrawOrder, so the idle layer gets a larger offset than the
        /// animation layer.
        /// </summary>
        private const int AnimationHolderDrawOder = 5;
        private const int IdleAnimHolderDrawOder = 10;
        /// <summary>
        /// These state names are rebuilt on every read, so they follow the denomination at the
        /// moment they are used.
        /// </summary>
        private string JumpRespinStateName => GetPrefixAnimation();
        private string IdleStateName => GetPrefixAnimation() + "_idle";
        private string WinRespinStateName => GetPrefixAnimation() + "_win";
        private string TriggerRespinStateName => GetPrefixAnimation() + "_trigger";
        protected readonly Slot178DenominationPanelComponent DenominationPanel;
        private readonly IActivityReSpinDetector _activityReSpinDetector;
        private readonly Slot178SoundComponent _soundComponent;
        /// <summary>
        /// Reel and line positions already stuck. It is checked before sticking or idling a
        /// position and cleared only in UnStickIcons.
        /// </summary>
        private readonly List<IconIndex> _stuckIcons = new List<IconIndex>();
        private readonly int _animEngineIndex;
        /// <summary>
        /// Offset added to an icon id to get its animated duplicate icon id in the icon model.
        /// </summary>
        private readonly int _duplicateIconIndexInterval;
        protected ActionLauncher ActionLauncher;
        private IRespinsStateMachine<SpinResponse> _stateMachine;
        private IReelsIconsObject _stickyIconsScene;
        private IReelsIconsObject _stickyAnimationIconsScene;
        private IReelsIconsObject _stickyIdleAnimationIconsScene;
        private ReelEngine _regularReelEngine;
        private ReelEngine _respinReelEngine;

        public Slot178ReSpinStickyIconComponent(IActivityReSpinDetector activityReSpinDetector, Slot178DenominationPanelComponent denominationPanel, Slot178SoundComponent soundComponent, int animEngineIndex, int duplicateIconIndexInterval,
            params int[] staticEngineIndexes) : base(staticEngineIndexes)
        {
            _activityReSpinDetector = activityReSpinDetector;
            DenominationPanel = denominationPanel;
            _soundComponent = soundComponent;
            _animEngineIndex = animEngineIndex;
            _duplicateIconIndexInterval = duplicateIconIndexInterval;
        }

        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            // Caches the respin state machine as a side effect. Subscribe dereferences
            // _stateMachine, which is assigned only here.
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Initialize()
        {
            base.Initialize();
            ActionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
            _regularReelEngine = GetReelEngine(0);
            _respinReelEngine = GetReelEngine(StartRespinReelIndex);
            var rootNode = MachineEnvironment.SlotScene;
            // The holder name is a format string filled with an engine index, taken from the last
            // engine's resource convention.
            var holderName = MultiEnviroment.MultiSlotParams.Params.Last().ResourceConvention.AnimIconHolderName;
            _stickyIconsScene = new IconsNode(MachineEnvironment.Game);
            _stickyIdleAnimationIconsScene = new IconsNode(MachineEnvironment.Game);
            _stickyIdleAnimationIconsScene.Node.DrawOrder += IdleAnimHolderDrawOder;
            _stickyAnimationIconsScene = new IconsNode(MachineEnvironment.Game);
            _stickyAnimationIconsScene.Node.DrawOrder += AnimationHolderDrawOder;
            var rootReelHolder = rootNode.BfSearch<ContainerNode>(string.Format(holderName, 0));
            var animReelHolder = rootNode.BfSearch<ContainerNode>(string.Format(holderName, _animEngineIndex));
            // The static sticky layer sits under engine 0's holder, while both animation layers go
            // under the animation engine's holder.
            rootReelHolder.AddChild(_stickyIconsScene.Node);
            animReelHolder.AddChild(_stickyAnimationIconsScene.Node);
            animReelHolder.AddChild(_stickyIdleAnimationIconsScene.Node);
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
            _respinReelEngine.ReelStoped += OnRespinReelStopped;
        }

        public override void Deinitialize()
        {
            // The null check covers a Deinitialize that runs without a completed Initialize.
            if (_respinReelEngine != null)
            {
                _respinReelEngine.ReelStoped -= OnRespinReelStopped;
            }
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Deinitialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.MakeRequest.Entering += OnMakeRequest;
            _stateMachine.InitGame.Exited += InitGameOnExited;
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null)
            {
                _stateMachine.MakeRequest.Entering -= OnMakeRequest;
                _stateMachine.InitGame.Exited -= InitGameOnExited;
            }
            base.Unsubscribe();
        }

        public override void Dispose()
        {
            ActionLauncher.Dispose();
            base.Dispose();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Freezes queued sticky animations while the scene is inactive and resumes them when
            // it becomes active again.
            ActionLauncher.Pause = !pulser.Active;
        }

        private void OnMakeRequest()
        {
            // Before each spin request the idle duplicates from the previous spin are dropped, and
            // the idle layer is deactivated and made invisible.
            _stickyIdleAnimationIconsScene.DrawableIcons.Clear();
            _stickyIdleAnimationIconsScene.Node.Active = false;
            _stickyIdleAnimationIconsScene.Node.Visible = false;
        }

        private void OnRespinReelStopped(int reelIndex)
        {
            SetNewIconsToIdleRespinState(reelIndex);
        }

        /// <summary>
        /// Adds idle duplicates for newly landed mighty cash icons on one stopped respin reel. The
        /// layer is not cleared here, so icons from several reels of the same spin accumulate until
        /// OnMakeRequest or ClearOldIdleStickyIcons empties it.
        /// </summary>
        private void SetNewIconsToIdleRespinState(int reelIndex)
        {
            _stickyIdleAnimationIconsScene.Node.Hidden = false;
            var idleStateToChange = IdleStateName;
            List<int> iconIds = GameStateMachine.Stop.CurrentResponse.ViewReels[reelIndex];
            var hasMightyAnimCash = false;
            for (int lineIndex = 0; lineIndex < iconIds.Count; lineIndex++)
            {
                // The duplicate id is checked, not the raw id. With an interval of 100, raw id 12
                // would be looked up as 112 in MightyAnimCashIds.
                var iconId = iconIds[lineIndex] + _duplicateIconIndexInterval;
                var containsOrDuplicateContainsMightyAnimCash = Slot178Constants.MightyAnimCashIds.Contains(iconId);

                // needed only for mighty cash icons
                if (!containsOrDuplicateContainsMightyAnimCash)
                {
                    continue;
                }

                // Positions that are already stuck keep their sticky presentation and get no idle
                // duplicate.
                bool hadStuckOnGameStart = _stuckIcons
                    .Any(i => i.Line == lineIndex && i.Reel == reelIndex);
                if (hadStuckOnGameStart)
                {
                    continue;
                }

                var animationIcon = _regularReelEngine.IconModel.Icon(iconId) as ContainerNode;
                if (animationIcon == null)
                {
                    continue;
                }

                var animationIconControl = animationIcon.Children.FirstOrDefault() as ControlNode;

                hasMightyAnimCash = true;
                Vector2D position = PositionInReels(_regularReelEngine, reelIndex, lineIndex);
                var iconInfo = new IconsInfo { Icon = animationIcon, Id = iconId, Position = position };

                // The idle event is posted only when the control reports that it is in the idle
                // state.
                if (animationIconControl.IsInState(idleStateToChange))
                {
                    animationIconControl.PostStateMachineEvent(idleStateToChange);
                }
                _stickyIdleAnimationIconsScene.DrawableIcons.Add(iconInfo);
            }

            // The landing sound plays at most once per stopped reel, however many icons landed on
            // it.
            if (hasMightyAnimCash)
            {
                _soundComponent.PlaySound(Slot178SoundType.MightyCashLanding);
            }
        }

        private void InitGameOnExited()
        {
            // The returned task is discarded, so the state machine does not wait for the sticking
            // animation to finish.
            StickIconsOnGameStart();
        }

        protected virtual Task StickIconsOnGameStart()
        {
            // The activity check uses the init response only, without current or previous spin
            // responses, because this path restores a respin session on game start.
            if (!_activityReSpinDetector.IsActive(null, _stateMachine.InitGame.CurrentResponse, null))
            {
                return Task.CompletedTask;
            }

            var iconsToStick = GetStickyIcons(CurrentResponse);

            return TryStickIconsAsync(iconsToStick);
        }

        /// <summary>
        /// Override point for choosing which positions stick, by default read from the response's
        /// sticky indexes.
        /// </summary>
        protected virtual IList<IconIndex> GetStickyIcons(SpinResponse spinResponse)
        {
            return spinResponse.FromStickyIndexes();
        }

        private string GetPrefixAnimation()
        {
            // Converts the denomination into a pot number. For example, LastDenomination 2 gives
            // "pot_4", so the idle state is "pot_4_idle".
            var currentDenominationIndex = 6 - DenominationPanel.LastDenomination;
            return $"pot_{currentDenominationIndex}";
        }

        public async Task SaveAllMightyCashIcons()
        {
            SpinResponse spinResponse = GameStateMachine.Stop.CurrentResponse;
            // Proceeds only when every cell in the view is a mighty cash id. An empty view also
            // passes, because All is true for no elements.
            var isMashCashReel = spinResponse.ViewReels.SelectMany(i => i).All(i => Slot178Constants.MightyCashIds.Contains(i));

            if (!isMashCashReel)
            {
                return;
            }

            // Every cell of the view is recorded and stuck, without filtering out positions that
            // are already in _stuckIcons.
            _stuckIcons.AddRange(GetStickedIcons(spinResponse.ViewReels));
            await StickNewIconsAsync(_regularReelEngine, _stickyIconsScene, _stickyAnimationIconsScene, _stuckIcons.ToArray(), ActionLauncher);
        }

        public virtual async Task StickIconsAsync()
        {
            var currentResponse = GameStateMachine.Stop.CurrentResponse;
            SpinResponse prevResponse = GameStateMachine.Stop.PreviousResponse;
            // Compares the current and previous stop responses to decide whether a respin round is
            // active.
            if (!_activityReSpinDetector.IsActive(null, currentResponse, prevResponse))
            {
                return;
            }

            // Idle duplicates are removed first, because the positions about to stick get their
            // own animated duplicates.
            ClearOldIdleStickyIcons();
            var iconsToStick = GetStickyIcons(CurrentResponse);
            await TryStickIconsAsync(iconsToStick);
        }

        private void ClearOldIdleStickyIcons()
        {
            _stickyIdleAnimationIconsScene.DrawableIcons.Clear();
        }

        private async Task TryStickIconsAsync(IEnumerable<IconIndex> iconsToStick)
        {
            // exclude duplicate for adding to sticky
            var iconsToAdd = iconsToStick?.Except(_stuckIcons)
                .Where(x => x.DrawableIndex != 28).ToArray();
            // An empty result returns without playing any animation or the win sound.
            if (iconsToAdd != null && !iconsToAdd.Any())
            {
                return;
            }

            // Positions are recorded before the animation awaits, so a reel stop during the
            // animation already sees them as stuck.
            _stuckIcons.AddRange(iconsToAdd);
            await StickNewIconsAsync(_regularReelEngine, _stickyIconsScene, _stickyAnimationIconsScene, iconsToAdd, ActionLauncher);
        }

        /// <summary>
        /// For each position, the static icon goes to the sticky layer in its idle state, while its
        /// duplicate plays the win state in the animation layer and then resets. All these actions
        /// and the win sound run in parallel, and once they all finish the animation layer is
        /// emptied, leaving only the sticky icons.
        /// </summary>
        protected async Task StickNewIconsAsync(ReelEngine reelEngine, IReelsIconsObject iconsScene, IReelsIconsObject animIconsScene, IEnumerable<IconIndex> newIcons, ActionLauncher actionLauncher)
        {
            iconsScene.Node.Hidden = false;
            animIconsScene.Node.Hidden = false;
            var animationIcons = new List<AbstractIntervalAction>();
            foreach (var iconIndex in newIcons)
            {
                int duplicateIconId = iconIndex.DrawableIndex + _duplicateIconIndexInterval;
                var duplicateIcon = reelEngine.IconModel.Icon(duplicateIconId) as ContainerNode;
                var position = PositionInReels(reelEngine, iconIndex.Reel, iconIndex.Line);
                var iconsInfo = new IconsInfo { Icon = duplicateIcon, Id = duplicateIconId, Position = position };
                animIconsScene.DrawableIcons.Add(iconsInfo);
                var stickyIcon = reelEngine.IconModel.Icon(iconIndex.DrawableIndex) as ContainerNode;
                var stickyIconsInfo = new IconsInfo { Icon = stickyIcon, Id = iconIndex.DrawableIndex, Position = position };
                iconsScene.DrawableIcons.Add(stickyIconsInfo);
                ((ControlNode)stickyIcon.Children[0]).PostStateMachineEvent(IdleStateName);
                // set text to archive jackpot icon
                if (Slot178Constants.JackpotIconIds.Contains(iconIndex.DrawableIndex))
                {
                    // Jackpot icons also run their text animation, chosen by the icon's drawable
                    // index.
                    animationIcons.Add(SetTextToJackpotIcon(iconIndex.DrawableIndex, duplicateIcon));
                }

                var duplicateIconControl = duplicateIcon.Children[0] as ControlNode;
                // After the win state completes, the duplicate's state machine is restarted so its
                // next use starts from the initial state.
                animationIcons.Add(new SequenceInterval(
                    duplicateIconControl.PostStateMachineEventAndWait(WinRespinStateName, 0f),
                    new FuncIntervalAction( () => duplicateIconControl.RestartStateMachine())));
            }

            // The sound action is part of the parallel group, so it fires when the animations
            // start rather than after them.
            animationIcons.Add(new FuncIntervalAction( () => _soundComponent.PlaySound(Slot178SoundType.MightyCashWin)));

            await actionLauncher.StartActionAsync(new ParallelInterval(animationIcons));
            animIconsScene.DrawableIcons.Clear();
        }

        public virtual void UnStickIcons()
        {
            // With nothing stuck, the layers and the animation engine are left untouched.
            if (!_stuckIcons.Any())
            {
                return;
            }

            _stickyAnimationIconsScene.DrawableIcons.Clear();
            _stickyAnimationIconsScene.Node.Active = false;
            _stickyAnimationIconsScene.Node.Visible = false;
            _stickyIconsScene.DrawableIcons.Clear();

            _stickyIconsScene.Node.Visible = false;
            _stickyIconsScene.Node.Active = false;

            // Besides clearing the layers, the animation engine's running animations and sticky
            // entities are removed, so nothing stuck remains drawn there.
            var animEngine = GetReelEngine(_animEngineIndex);
            animEngine.StopAllAnimations();
            animEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            _stuckIcons.Clear();
        }

        private Vector2D PositionInReels(ReelEngine reelEngine, int reelIndex, int lineIndex)
        {
            return new Vector2D(
                reelEngine.ReelConfig.SymbolSize.X * (reelIndex),
                reelEngine.ReelConfig.SymbolSize.Y * (lineIndex)
            );
        }

        public AbstractIntervalAction AnimateSingleIcon(IconIndex iconIndex)
        {
            return AnimateSingleIcon(_regularReelEngine, _stickyAnimationIconsScene, iconIndex);
        }

        /// <summary>
        /// Builds but does not start a sequence for one icon. The sequence shows the icon's
        /// duplicate, plays the jackpot sound and text when the icon is a jackpot, waits on the
        /// jump state, removes the duplicate and restarts its state machine. The layer is cleared
        /// when the sequence is built, not when it runs.
        /// </summary>
        public AbstractIntervalAction AnimateSingleIcon(ReelEngine reelEngine, IReelsIconsObject animIconsScene, IconIndex iconIndex)
        {
            animIconsScene.DrawableIcons.Clear();
            var animations = new List<AbstractIntervalAction>();
            animIconsScene.Node.Hidden = false;
            var stateToPost = JumpRespinStateName;
            var newIconId = iconIndex.DrawableIndex + _duplicateIconIndexInterval;
            var duplicateIcon = reelEngine.IconModel.Icon(newIconId) as ContainerNode;
            var isJackpot = Slot178Constants.JackpotIconIds.Contains(iconIndex.DrawableIndex);
            var position = PositionInReels(reelEngine, iconIndex.Reel, iconIndex.Line);
            var icon = new IconsInfo { Icon = duplicateIcon, Id = newIconId, Position = position };
            // Adding and removing the duplicate are wrapped as actions, so the icon is visible
            // only while the sequence runs.
            animations.Add(new FuncIntervalAction( () => animIconsScene.DrawableIcons.Add(icon)));
            if (isJackpot)
            {
                animations.Add(new FuncIntervalAction(() => _soundComponent.PlaySound(Slot178Constants.JackpotIconSoundTypes[iconIndex.DrawableIndex])));
                animations.Add(SetTextToJackpotIcon(iconIndex.DrawableIndex, duplicateIcon));
            }
            // The fallback supplies a zero-length action when no wait action comes back, so the
            // sequence still proceeds to the removal steps.
            animations.Add((duplicateIcon?.Children[0] as ControlNode).PostStateMachineEventAndWait(stateToPost, 0f) ?? new EmptyIntervalAction(0f));
            if (isJackpot)
            {
                animations.Add(SetTextToJackpotIcon(iconIndex.DrawableIndex, duplicateIcon));
            }

            animations.Add(new FuncIntervalAction( () => animIconsScene.DrawableIcons.Remove(icon)));
            animations.Add(new FuncIntervalAction(() => (duplicateIcon?.Children.FirstOrDefault() as ControlNode)?.RestartStateMachine()));

            return new SequenceInterval(animations);
        }

        private static AbstractIntervalAction SetTextToJackpotIcon(int index, ContainerNode jackpotIcon)
        {
            // The index must be a key in JackpotIconStates, which names the animation that sets
            // the jackpot text.
            return jackpotIcon.GetAnimation(Slot178Constants.JackpotIconStates[index]);
        }

        /// <summary>
        /// Being async void, callers cannot await this method or observe its exceptions. It adds
        /// every mighty cash cell of the given view to the idle layer, without clearing the layer
        /// first, and then posts the idle event on the launcher.
        /// </summary>
        public async void SetToIdleStateAllStickyIcons(List<List<int>> currentViewReels)
        {
            _stickyIdleAnimationIconsScene.Node.Hidden = false;
            var stateName = IdleStateName;
            foreach (var iconIndex in GetStickedIcons(currentViewReels).Where(i => Slot178Constants.MightyCashIds.Contains(i.DrawableIndex)))
            {
                // Raw ids are used here with the machine's icon model, unlike the duplicate ids
                // used for idle icons that land on a reel.
                var iconNode = MachineEnvironment.IconModel.Icon(iconIndex.DrawableIndex);
                _stickyIdleAnimationIconsScene.DrawableIcons.Add(new IconsInfo
                {
                    Icon = iconNode,
                    Id = iconIndex.DrawableIndex,
                    Position = PositionInReels(_regularReelEngine, iconIndex.Reel, iconIndex.Line)
                });
            }

            var action = new FuncIntervalAction(() =>
                {
                    _stickyIdleAnimationIconsScene.DrawableIcons.ForEach(item =>
                    {
                        var control = item.Icon.Children[0] as ControlNode;
                        if (control.IsInState(stateName))
                        {
                            control.PostStateMachineEvent(stateName);
                        }
                    });
                }
            );
            await ActionLauncher.StartActionAsync(action);
        }

        /// <summary>
        /// Flattens the view reel by reel, then line by line. For example, [[3,5],[7]] yields
        /// (0,0,3), (0,1,5), (1,0,7).
        /// </summary>
        private static IEnumerable<IconIndex> GetStickedIcons(List<List<int>> viewReels)
        {
            return viewReels.SelectMany((iconIds, reelIndex)
                => iconIds.Select((iconId, lineIndex)
                    => new IconIndex(reelIndex, lineIndex, iconId)));
        }

        public Task AnimateAllIconsTogether(List<List<int>> viewReel)
        {
            _stickyAnimationIconsScene.Node.Hidden = false;
            // The wait length stays 0 when no mighty cash icon is found.
            var animationDuration = 0;
            var animationIcons = new List<AbstractIntervalAction>();
            string stateName = TriggerRespinStateName;
            for (int reelIndex = 0; reelIndex < viewReel.Count; reelIndex++)
            {
                for (int lineIndex = 0; lineIndex < viewReel[reelIndex].Count; lineIndex++)
                {
                    var currentIconId = viewReel[reelIndex][lineIndex];
                    var duplicateIconId = currentIconId + _duplicateIconIndexInterval;
                    var containsOrDuplicateContainsMightyAnimCash = Slot178Constants.MightyAnimCashIds.Contains(duplicateIconId);
                    // needed only for mighty cash icons
                    if (!containsOrDuplicateContainsMightyAnimCash)
                    {
                        continue;
                    }

                    var animationTriggerIcon = MachineEnvironment.IconModel.Icon(duplicateIconId) as ContainerNode;
                    // The duration is re-read for each eligible icon until a jackpot text action
                    // is queued. It therefore ends up taken from the first jackpot icon, or from
                    // the last eligible icon when none is a jackpot.
                    if (!animationIcons.Any())
                    {
                        animationDuration = (int) ((animationTriggerIcon.Children[0] as ControlNode).StateMachine.FindStateById(stateName).EnterAction.DurationInMilliseconds);
                    }
                    // set text to archive jackpot icon
                    if (Slot178Constants.JackpotIconIds.Contains(currentIconId))
                    {
                        animationIcons.Add(SetTextToJackpotIcon(currentIconId, animationTriggerIcon));
                    }
                    _stickyAnimationIconsScene.DrawableIcons.Add(
                        new IconsInfo()
                        {
                            Icon = animationTriggerIcon,
                            Id = duplicateIconId,
                            Position = PositionInReels(_regularReelEngine, reelIndex, lineIndex)
                        });
                }
            }

            // The trigger step is queued only when duplicates were added. It hides the static
            // sticky layer so that only the triggering duplicates show.
            if (_stickyAnimationIconsScene.DrawableIcons.Any())
            {
                animationIcons.Add(new FuncIntervalAction(() =>
                {
                    _stickyIconsScene.Node.Visible = false;
                    _stickyIconsScene.Node.Active = false;
                    _stickyAnimationIconsScene.DrawableIcons.ForEach(item =>
                    {
                        var control = item.Icon.Children[0] as ControlNode;
                        if (control.IsInState(stateName))
                        {
                            control.PostStateMachineEvent(stateName);
                        }
                    });
                }));
            }

            // The jackpot text actions, the trigger step, this wait and the restore run in order
            // as one sequence, and the static layer is restored after the wait.
            animationIcons.Add(new EmptyIntervalAction(animationDuration));
            animationIcons.Add(new FuncIntervalAction(() => { _stickyIconsScene.Node.Active = true;
                _stickyIconsScene.Node.Visible = true; }));
            return ActionLauncher.StartActionAsync(new SequenceInterval(animationIcons));
        }

        private ReelEngine GetReelEngine(int engineIndex)
        {
            // Index 0 is the regular engine and StartRespinReelIndex is the respin engine. An
            // index outside the engine list throws.
            return MultiEnviroment.MultiReelEngines.ReelEngines[engineIndex];
        }
    }
}
