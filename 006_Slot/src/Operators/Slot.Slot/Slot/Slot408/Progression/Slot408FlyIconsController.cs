/*
 * Flies one control from each scatter icon on the current spin's reels toward a target node in the
 * slot scene. FlyAsync reads the scatter positions from the current response, creates and places a
 * fly control for each position, then runs all the fly animations in parallel on the frame pulse.
 * Each control removes itself from the holder when its own animation ends. The finally block
 * removes any that are still attached after cancellation or an error. The holder and target nodes
 * are looked up in the scene on first use.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.FlyIcons;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Progression;

public class Slot408FlyIconsController
{
    private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
    private readonly Slot408IconsConfig _iconsConfig;
    private readonly Lazy<ContainerNode> _flyHolder;
    private readonly ISlot408EngineProvider _engineProvider;
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly Lazy<ContainerNode> _flyTarget;
    private readonly IFramePulse _framePulse;

    public Slot408FlyIconsController(Slot408IconsConfig iconsConfig, ISlotSceneProvider sceneProvider,
        IResponseProvider<Slot408MaasSpinModel> responseProvider, ISlot408EngineProvider engineProvider,
        ISlotUiControlFactory slotUiControlFactory, IFramePulse framePulse)
    {
        _iconsConfig = iconsConfig;
        _responseProvider = responseProvider;
        _engineProvider = engineProvider;
        _slotUiControlFactory = slotUiControlFactory;
        _framePulse = framePulse;
        // FindById runs on the first read of Value, not when the controller is built, and the node
        // found then is reused on every later call.
        _flyHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("fly_icon_holder"));
        _flyTarget = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("fly_target"));
    }

    public async Task FlyAsync(CancellationToken token)
    {
        var positions = GetPositions();
        // A missing response, missing reels or no scatter icons all mean there is nothing to
        // animate.
        if (positions.IsNullOrEmpty())
        {
            return;
        }

        var addedControls = new List<Slot408FlyIconUiControl>();
        try
        {
            var flyActions = new List<AbstractIntervalAction>();
            // Controls are created one at a time with await, so every control exists and is
            // attached before any animation starts.
            foreach (var iconIndex in positions)
            {
                var flyUiControl = await CreateUiControl(iconIndex, token);
                _flyHolder.Value.AddChild(flyUiControl);
                addedControls.Add(flyUiControl);
                flyActions.Add(new SeriesAction(
                    flyUiControl.FlyAnimation(flyUiControl, _flyTarget.Value),
                    new FuncIntervalAction(() =>
                    {
                        _flyHolder.Value.RemoveChild(flyUiControl);
                        // Removing it here keeps the finally block from touching controls whose
                        // flight already finished.
                        addedControls.Remove(flyUiControl);
                    })
                ));
            }

            // Cancellation and any other exception are caught below, so callers see this method
            // finish normally either way.
            await _framePulse.StartActionAsync(new ParallelInterval(flyActions),
                    token)
                .WithCancellation(token);
        }
        catch (OperationCanceledException)
        {
            // Ignored.
        }
        catch (Exception)
        {
            // Ignored.
        }
        finally
        {
            // Iterates over a copy because the completion callbacks also remove entries from this
            // list.
            foreach (var control in addedControls.ToList())
            {
                _flyHolder.Value.RemoveChild(control);
            }
        }
    }

    private async Task<Slot408FlyIconUiControl> CreateUiControl(IconIndex iconIndex,
        CancellationToken token)
    {
        var uiControl =
            await _slotUiControlFactory.CreateAndInitializeAsync<Slot408FlyIconUiControl>(token);
        // Places the control at the screen position the engine reports for that reel cell.
        var position = _engineProvider.GetEngine().GetIconPositionOnReels(iconIndex.AsPoint());
        uiControl.TransformModel.Position = position;
        return uiControl;
    }

    private IList<IconIndex> GetPositions()
    {
        var response = _responseProvider.Current;
        var viewReels = response?.ViewReels;
        return viewReels?.Find(_iconsConfig.ScatterIcons);
    }
}
