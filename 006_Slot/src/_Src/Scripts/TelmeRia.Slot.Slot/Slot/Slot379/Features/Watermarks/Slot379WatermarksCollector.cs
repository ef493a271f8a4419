/*
 * Animates watermark icons from the reels to a target in the scene. CollectAsync finds the
 * watermark icons in the current spin's view reels and, if any exist, starts one flight per icon
 * at the same time. Each flight creates a pooled UI control, places it over its reel cell, adds it
 * to the fly holder node, plays the fly animation toward the target and then removes the control.
 * The holder and target nodes are looked up by id on first use. Dispose clears whatever is still
 * in the holder.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using Slots.Common.Scene.Resources;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot379.Features.Watermarks
{
    public class Slot379WatermarksCollector : IDisposable
    {
        /// <summary>
        /// Passed to FlyAnimation as the length of each flight.
        /// </summary>
        private const int FlyDuration = 1000;

        /// <summary>
        /// Lazy so the scene lookup waits until the first flight or Dispose, when the slot scene is
        /// loaded.
        /// </summary>
        private readonly Lazy<ContainerNode>   _flyHolder;
        private readonly Lazy<AbstractNode>    _target;
        private readonly IFramePulse           _framePulse;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly IResponseProvider<Slot379MaasSpinModel> _responseProvider;
        private readonly IMultiReelEngine                        _reelEngines;
        private readonly Slot379IconsConfig                     _iconsConfig;
        private readonly ISlot355ParamsConfig          _paramsConfig;

        public Slot379WatermarksCollector(
            ISlotSceneProvider sceneProvider, 
            IResponseProvider<Slot379MaasSpinModel> responseProvider,
            IFramePulse framePulse, ISlotUiControlFactory slotUiControlFactory,
            IMultiReelEngine reelEngines, Slot379IconsConfig iconsConfig, ISlot355ParamsConfig paramsConfig)
        {
            _responseProvider       = responseProvider;
            _framePulse             = framePulse;
            _slotUiControlFactory   = slotUiControlFactory;
            _reelEngines            = reelEngines;
            _iconsConfig            = iconsConfig;
            _paramsConfig           = paramsConfig;

            _flyHolder = new Lazy<ContainerNode>(
                () => sceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));

            _target = new Lazy<AbstractNode>(
                () => sceneProvider.SlotScene.FindById<AbstractNode>("fly_target"));
        }

        public Task CollectAsync(CancellationToken token)
        {
            // An empty result, or none at all, means there is nothing to fly, and the caller gets
            // an already completed task.
            var iconIndexes = _responseProvider.Current.ViewReels.Find(_iconsConfig.WatermarksIcons);
            if(iconIndexes.IsNullOrEmpty())
                return Task.CompletedTask;
                
            return FlyIconsAsync(iconIndexes, token);
        }

        private Task FlyIconsAsync(IList<IconIndex> watermarksIcons, CancellationToken token)
        {
            // Select is lazy; Task.WhenAll enumerates it once, which starts every flight before
            // any is awaited, so all icons move together.
            var flyTasks = watermarksIcons.Select(icon => FlyIconAsync(icon, token));
            // WithCancellation lets the caller stop waiting as soon as the token is cancelled.
            return Task.WhenAll(flyTasks).WithCancellation(token);
        }

        public async Task FlyIconAsync(IconIndex iconIndex, CancellationToken token)
        {
            var flyUiControl = default(Slot379WatermarksIconUiControl);

            try
            {
                // Control creation and positioning finish before the control is added to the
                // holder, so it never appears at a default position.
                flyUiControl = await CreateUiControl(token, iconIndex);

                _flyHolder.Value.AddChild(flyUiControl);

                // The removal is the last step of the series, so a flight that runs to the end
                // takes its own control off the holder.
                var actions = new SeriesAction(
                    flyUiControl.FlyAnimation(flyUiControl, _target.Value, FlyDuration),
                    new FuncIntervalAction(() => _flyHolder.Value.RemoveChild(flyUiControl), true)
                );

                await _framePulse.StartActionAsync(actions, token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Covers flights stopped by cancellation or an exception before the series removed
                // the control; the null check on the control skips the case where creation never
                // returned one.
                if (flyUiControl != null && _flyHolder.Value != null)
                    _flyHolder.Value.RemoveChild(flyUiControl);
            }
        }

        private async Task<Slot379WatermarksIconUiControl> CreateUiControl(CancellationToken token, IconIndex iconId)
        {
            var control               = await _slotUiControlFactory.CreateAndInitializeAsync<Slot379WatermarksIconUiControl>(token);
            // The control starts at the on-screen position of its icon's cell, read from the reel
            // engine that owns that cell.
            var position              = GetReelEngine(iconId).GetIconPositionOnReels(iconId.AsPoint());
            control.TransformModel.Position = position;

            return control;
        }

        private IReelEngine GetReelEngine(IconIndex iconIndex)
        {
            var reelEngineIndex = iconIndex.Line * _paramsConfig.ReelCount + iconIndex.Reel;
            return _reelEngines.ReelEngines[reelEngineIndex];
        }

        public void Dispose()
        {
            // Reading Value here triggers the holder lookup if no flight has run yet; the
            // IsDisposed check skips a holder the scene has already torn down.
            if (_flyHolder.Value != null && !_flyHolder.Value.IsDisposed)
                _flyHolder.Value.RemoveAllChildren();
        }
    }
}
