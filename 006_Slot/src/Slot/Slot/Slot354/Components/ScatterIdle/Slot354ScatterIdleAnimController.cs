/*
 * Spawns a scatter idle animation over a landed icon on reel engine 0. PlayIdleAnimAsync finds the
 * icon index at the given reel and line, creates and initializes a Slot354ScatterIdleUiControl,
 * and parents it under the scatter loop holder node. It then places the control at the icon's reel
 * position and runs its idle action through the frame pulse until the action finishes or is
 * cancelled. StopAll returns an action that clears the holder's children.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle.UI;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle
{
    public class Slot354ScatterIdleAnimController
    {
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot354Config _config;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IMultiReelEngine _reelEngines;
        
        private const string ScatterLoopHolderId = "scatter_loop_holder_0";
        /// <summary>
        /// The scene lookup waits until Value is first read instead of running in the constructor,
        /// and the found node is reused on every later call.
        /// </summary>
        private readonly Lazy<ContainerNode> _scatterLoopHolder0;
        
        public Slot354ScatterIdleAnimController(
            IFramePulse framePulse,
            ISlotSceneProvider sceneProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot354Config config,
            ISlotUiControlFactory slotUiControlFactory,
            IMultiReelEngine reelEngines)
        {
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _config = config;
            _slotUiControlFactory = slotUiControlFactory;
            _reelEngines = reelEngines;
            _scatterLoopHolder0 = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(ScatterLoopHolderId));
        }

        public async Task PlayIdleAnimAsync(int reelIndex, int lineIndex, CancellationToken token)
        {
            try
            {
                var engine = GetReelEngine();
                var iconId = _responseProvider.Current.ViewReels[reelIndex];
                // The entity index is read for the force-stopped state at this reel and line, then
                // converted into the icon index used for all later placement.
                var entityIndex = engine.GetForceStopedEntity(reelIndex, lineIndex);
                var scatterId = engine.GetIconIndex(entityIndex);
                
                var actions = new List<AbstractIntervalAction>();
                
                var idleAnimUiControl = await CreateUiControlAsync(scatterId, token);
                // The control stays in the holder after its animation ends; in the code shown,
                // only StopAll removes it.
                _scatterLoopHolder0.Value.AddChild(idleAnimUiControl);

                var colorScatter = engine.IconModel.Icon(scatterId.DrawableIndex);
                var scatterPosition = engine.GetIconPositionOnReels(scatterId.AsPoint());
                // Replaces the middle position set in CreateUiControlAsync with the icon's
                // position on the reels.
                idleAnimUiControl.TransformModel.Position = scatterPosition;
                // The control's offset relative to the drawn icon is passed, together with the
                // reel position, to build the idle action.
                var scatterLocalPosition = idleAnimUiControl.GetPositionRelativeTo(colorScatter);
                actions.Add(idleAnimUiControl.PlayIdleAnim(scatterLocalPosition, scatterPosition));
                
                if (!actions.IsNullOrEmpty())
                {
                    // WithCancellation lets the await end when the token is cancelled. The
                    // resulting OperationCanceledException is swallowed below, so callers see a
                    // normal completion.
                    await _framePulse.StartActionAsync(new SeriesAction(actions), token).WithCancellation(token);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public AbstractIntervalAction StopAll()
        {
            return new FuncIntervalAction(() =>
            {
                // Removes every child of the holder, which includes each control that
                // PlayIdleAnimAsync added.
                _scatterLoopHolder0.Value?.RemoveAllChildren(ComponentRemoveMode.All);
            }, true);
        }

        private async Task<Slot354ScatterIdleUiControl> CreateUiControlAsync(IconIndex scatterId, CancellationToken token)
        {
            var control = await _slotUiControlFactory.CreateAndInitializeAsync<Slot354ScatterIdleUiControl>(token);
            // Sets a starting position at the icon's middle; PlayIdleAnimAsync replaces it after
            // the control is parented.
            var scatterPosition = GetReelEngine().GetIconMiddlePosition(scatterId.AsPoint());
            control.TransformModel.Position = scatterPosition;

            return control;
        }
        
        private ReelEngine GetReelEngine()
        {
            // Only the first engine is used, whichever engine the landing came from.
            return _reelEngines.ReelEngines[0];
        }
    }
}
