/*
 * Plays the Slot190 progress animations on the reels and on the panel. Initialize must run before
 * any other call. It reads the reel engine, scene nodes, sounds and the substitute icon's
 * transition length, and it builds the controller that owns the panel items. IncrementProgress
 * turns each progress icon into the substitute icon and flies one particle per icon to the
 * controller's next item. It then moves the panel to the new point and clears the substitute
 * entities. The int-based interface members do nothing, and the Slot190ProgressViewData overloads
 * do the work.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    internal class Slot190ProgressPanelView : IProgressPanelView
    {
        private readonly int _progressIconId;
        private readonly int _substituteIconId;
        private readonly int _flyDuration;
        /// <summary>
        /// Initialize sets this from the substitute icon's "transition" animation, and
        /// IncrementProgress waits this long after the icons change.
        /// </summary>
        private int _transitionDuration;

        private Index _drawIndex;
        private ReelEngine _reelEngine;
        private ContainerNode _progressContainer;
        private Slot190ProgressPanelViewController _viewController;
        private ActionLauncher _actionLauncher;

        private SoundPlayerNode _transitionSound;
        private SoundPlayerNode _progressParticlesSound;
        private SoundPlayerNode _progressParticlesEndSound;
        private IReadOnlyList<AbstractNode> _progressParticles;

        private readonly IReelsEffect _winEffect;

        public Slot190ProgressPanelView(IReelsEffect winEffect, int progressIconId, int substituteIconId,
            int progressParticleFlyDuration = 500)
        {
            _winEffect = winEffect;
            _progressIconId = progressIconId;
            _substituteIconId = substituteIconId;
            // This is how many milliseconds each particle takes to reach its target, 500 when not
            // given.
            _flyDuration = progressParticleFlyDuration;
        }

        public void Initialize(ProgressPanelViewParameters parameters)
        {
            _reelEngine = parameters.MachineEnvironment.ReelEngine;
            _drawIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _transitionDuration = (int) _reelEngine.IconModel
                .Icon(_substituteIconId, true)
                .GetAnimation("transition")
                .DurationInMilliseconds;
            _transitionSound = _reelEngine.IconModel.GetIconSound(_progressIconId);
            _progressContainer = parameters.GameScene.FindById<ContainerNode>("progressive");
            AbstractNode progressParticleContainer = parameters.GameScene.FindById<AbstractNode>("shake_slot_container");
            _progressParticles = progressParticleContainer.FindAllById<AbstractNode>("progressive_particle");
            _progressParticlesSound = parameters.SoundsScene.FindById<AbstractNode>("fly_sound").ExtractSound();
            _progressParticlesEndSound = parameters.SoundsScene.FindById<AbstractNode>("fly_sound_end").ExtractSound();
            _actionLauncher = new ActionLauncher(parameters.FramePulse, parameters.CancellationTokenSource);
            // The 500 passed here is the controller's win-effect overlay in milliseconds.
            _viewController = new Slot190ProgressPanelViewController(_progressContainer, _winEffect, 500);
            _viewController.Initialize();
        }

        public void InitProgress(int value, int size, double coins)
        {
        }

        public void InitProgress(Slot190ProgressViewData data)
        {
            // The level-change action is started but not awaited, so this returns before the panel
            // animation ends.
            _actionLauncher.StartActionAsync(_viewController.ChangeLevel(data));
        }

        public Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            return Task.CompletedTask;
        }

        public async Task IncrementProgress(Slot190ProgressViewData data)
        {
            List<AbstractIntervalAction> flyActions = new List<AbstractIntervalAction>();
            for (int i = 0; i < data.IconsToAnimate.Count; i++)
            {
                IconIndex iconIndex = data.IconsToAnimate[i];
                _reelEngine.SubstituteEntity(iconIndex.Reel, iconIndex.Line,
                    iconIndex.DrawableIndex, _substituteIconId, true, "transition");
                // The stopped entity's drawable index is also set to the substitute icon,
                // separately from the substitute entity that is removed at the end.
                _reelEngine.GetStopedEntity(iconIndex.Reel, iconIndex.Line).Set(_drawIndex, _substituteIconId);
                // Particle i serves icon i, so there must be at least as many progressive_particle
                // nodes as icons. TargetToFly is read here, before GoToPoint moves the current
                // point.
                flyActions.Add(GetFlyAction(_progressParticles[i], iconIndex, _viewController.TargetToFly));
            }

            // With no icons, the transition sound and wait are skipped, but the fly step still
            // runs and plays its sound.
            if (data.IconsToAnimate.Count > 0)
            {
                await _actionLauncher.StartActionAsync(new PlaySoundAction(_transitionSound));
                await GameTimer.Wait(_transitionDuration);
            }

            flyActions.Add(new PlaySoundAction(_progressParticlesSound));
            await _actionLauncher.StartActionAsync(new ParallelInterval(flyActions));
            // Arguments are evaluated left to right, so UpdateAnimIndicator fires the item after
            // the old point before GoToPoint advances the controller.
            await _actionLauncher.StartActionAsync(new ParallelInterval(
                new PlaySoundAction(_progressParticlesEndSound),
                _viewController.UpdateAnimIndicator(),
                _viewController.GoToPoint(data.CurrentPoint)));
            // This clears the substitute-marked entities only after every animation above has
            // finished.
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(TelmeRia.Shared.Slot.ReelEngineInfra.Systems.SubstituteSystem
                .SubstituteMarker);
        }

        private AbstractIntervalAction GetFlyAction(AbstractNode particle, IconIndex iconIndex,
            AbstractNode target)
        {
            AbstractIntervalAction action = new SequenceInterval(
                new FuncIntervalAction(() => particle.TransformModel.Position = GetIconPosition(iconIndex)),
                new FuncIntervalAction(() => particle.PostStateMachineEvent("show")),
                new MoveToObject(particle, target) {DurationInMilliseconds = _flyDuration}.WithInterpolateFunction(
                    Vector2D.LinearInterpolation)
            );
            // When the flight ends, the particle returns to "default" one second later. That reset
            // is not awaited, so the caller does not wait for it.
            action.SubscribeFireOnceEvent(
                e => action.Done += e,
                e => action.Done -= e,
                () => GameTimer.Wait(1000)
                    .ContinueWith(t => particle.PostStateMachineEvent("default")));
            return action;
        }

        private Vector2D GetIconPosition(IconIndex iconIndex)
        {
            Vector2D offset = _reelEngine.ReelConfig.SlotPosition;
            Vector2D size = _reelEngine.ReelConfig.SymbolSize;
            return offset + new Vector2D(iconIndex.Reel * size.X, iconIndex.Line * size.Y) +
                   new Vector2D(size.X, 0);
        }

        public void SetActive(bool isEnable)
        {
            if (isEnable)
            {
                _viewController.Show();
            }
            else
            {
                _viewController.Hide();
            }
        }
        
        public void Skip()
        {
        }
    }
}
