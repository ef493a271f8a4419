/*
 * Listens for reel stops. When reel 2 stops and its view reel in the current stop response holds
 * icon 3, the first such cell's entity is switched to icon 15. It then plays its "twink" animation
 * with a sound, and the animation is stopped after its own duration. The shared Slot83Utils flags
 * are updated along the way. Load must run before Initialize, and Unsubscribe detaches the handler
 * and clears the shared state.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using ReelsEngine.Components;
using System;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83ReelStopedComponent : SlotComponent
{
    Slot83ReelEngine _reelEngine;
    BaseReelsGame _reelsGame;
    GameEnvironment _gameEnvironment;
    int _twinkDuration;
    Slot83Utils _utils;

    AbstractNode _iconSound;

    ContainerNode _slotScene;

    public override void Load(LoadContext context)
    {
        _reelsGame = context.ReelsGame;
        _gameEnvironment = context.GameEnvironment;
        _slotScene = context.Scene;
    }

    public override void Initialize()
    {
        _reelEngine = _reelsGame.ReelEngine as Slot83ReelEngine;
        _reelEngine.ReelStoped += ReelEngineOnReelStoped;

        _iconSound = _slotScene.BfSearch<ControlNode>("mag_icon_stop");
        // The wait length comes from the "twink" action of icon 15's animated node, so the wait
        // matches the animation.
        _twinkDuration = (int)((_gameEnvironment.IconModel.Icon(15, true) as ControlNode).Actions["twink"] as AbstractIntervalAction)
            .DurationInMilliseconds;
        _utils = Slot83Utils.Create();
    }

    /// <summary>
    /// Runs as async void, so the reel engine continues while the twink wait is pending.
    /// </summary>
    async void ReelEngineOnReelStoped(int reelIndex)
    {
        if (reelIndex == 2)
        {
            var reel = GameStateMachine.Stop.CurrentResponse.ViewReels[reelIndex];
            for (int i = 0; i < reel.Count; i++)
            {
                if (reel[i] == 3)
                {
                    // The cloning flag is set even when no cached entity exists for the cell.
                    _utils.IsRunCloning = true;

                    var entity = _reelEngine.GetForceStopedEntity(reelIndex, i);
                    if (entity is null)
                    {
                        break;
                    }

                    // Setting this true clears TwinkAction.Skip, and setting it false after the
                    // wait sets Skip back.
                    _utils.TwinkAnimationPlayed = true;

                    var drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                    entity.Set(drawableIndex, 15);
                    _reelEngine.StartAnimation(entity, "twink", null);
                    _iconSound.PostStateMachineEvent("default");
                    _iconSound.PostStateMachineEvent("on");
                    await GameTimer.Wait(_twinkDuration);
                    _reelEngine.StopAnimation(entity, "twink");
                    _utils.TwinkAnimationPlayed = false;
                    // Only the first icon 3 in the reel is handled.
                    break;
                }
            }
        }
    }


    public override void Unsubscribe()
    {
        if (_reelEngine is not null)
        {
            _reelEngine.ReelStoped -= ReelEngineOnReelStoped;
        }

        _utils?.Clear();
    }
}
