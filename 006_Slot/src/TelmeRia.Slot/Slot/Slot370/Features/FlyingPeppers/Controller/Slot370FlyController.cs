/*
 * Flies one control from each scatter on the reels to the scene's "dog" node, then plays the
 * progression update. FlyIconsAsync creates a Slot370FlyControl for each scatter found in the
 * current response's view reels. It places the control at the scatter's middle on engine 0, adds
 * it to the "fly" container and queues a sequence of a delay, the flight and a detach. All flights
 * run in one parallel interval, staggered by growing delays, and the progress action runs after
 * the last one ends. On cancellation, every child of the fly container is detached.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Ui;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Controller
{
    /// <summary>
    /// Flies a pepper from each scatter on the reels into the dog's bowl, one after another, then moves the dog and
    /// the wheel stages to the checkpoint the bowl progression has reached.
    /// </summary>
    public class Slot370FlyController
    {
        private const int Delay = 300;
        private const int FlyDuration = 1000;
        private const string FlyHolderId = "fly";
        private const string FlyTargetId = "dog";

        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IMultiReelEngine _reelEngines;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot370MainConfig _config;
        private readonly ISlot370WheelAnimProvider _wheelAnimProvider;
        /// <summary>
        /// The scene lookups are deferred to first use; nothing searches the scene in the
        /// constructor.
        /// </summary>
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly Lazy<AbstractNode> _flyTarget;

        public Slot370FlyController(IFramePulse framePulse, ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory slotUiControlFactory, IMultiReelEngine reelEngines,
            IResponseProvider<SpinResponse> responseProvider, Slot370MainConfig config,
            ISlot370WheelAnimProvider wheelAnimProvider)
        {
            _framePulse = framePulse;
            _slotUiControlFactory = slotUiControlFactory;
            _reelEngines = reelEngines;
            _responseProvider = responseProvider;
            _config = config;
            _wheelAnimProvider = wheelAnimProvider;
            _flyHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(FlyHolderId));
            _flyTarget = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(FlyTargetId));
        }

        /// <param name="isWheelGame">The wheel game starts after this spin: the bowl is full, the wheel stages are
        /// left to the wheel processor.</param>
        public async Task FlyIconsAsync(Slot370WheelProgressData data, bool isWheelGame, CancellationToken token)
        {
            var flyActions = new List<AbstractIntervalAction>();
            // The start delay grows by 300 per scatter. With three scatters the flights start at
            // 0, 300 and 600, so the last one ends at 600 + 1000 = 1600, and only then does the
            // progress action begin.
            var delay = 0;

            try
            {
                foreach (IconIndex scatter in _responseProvider.Current.ViewReels.Find(_config.Icons.ScatterIcons))
                {
                    // Controls are created and awaited one at a time before any flight starts, so
                    // a cancellation here skips all flights.
                    var flyControl = await _slotUiControlFactory.CreateAndInitializeAsync<Slot370FlyControl>(token)
                        .WithCancellation(token);
                    // The position comes from engine 0's icon geometry, whichever engine is
                    // active.
                    flyControl.SetPosition(_reelEngines.ReelEngines[0].GetIconMiddlePosition(scatter));
                    _flyHolder.Value.AddChild(flyControl);

                    flyActions.Add(new SequenceInterval(new DelayAction(delay),
                        flyControl.GetFlyAction(_flyTarget.Value, FlyDuration),
                        new FuncIntervalAction(() => _flyHolder.Value.RemoveChild(flyControl, ComponentRemoveMode.Detach), true)));
                    delay += Delay;
                }

                // In both branches the dog is updated with the second argument false. On a wheel
                // game the wheel state is not updated here; otherwise the dog and wheel updates
                // run in parallel.
                var progressAction = isWheelGame
                    ? _wheelAnimProvider.UpdateDogState(data.Checkpoint, false)
                    : new ParallelInterval(_wheelAnimProvider.UpdateDogState(data.Checkpoint, false),
                        _wheelAnimProvider.UpdateWheelState(data.Checkpoint));

                await _framePulse.StartActionAsync(new SequenceInterval(new ParallelInterval(flyActions), progressAction), token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught. Any other exception propagates without this
                // cleanup, and this cleanup also detaches children of the container that this call
                // did not add.
                _flyHolder.Value.RemoveAllChildren(ComponentRemoveMode.Detach);
            }
        }
    }
}
