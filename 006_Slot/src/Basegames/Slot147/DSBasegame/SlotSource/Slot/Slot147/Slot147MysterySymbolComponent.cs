/*
 * Reveals mystery icons after the reels stop. Run collects every visible icon with an id from 28
 * to 37 and, if there are none, returns without holding the awaiter. Otherwise it builds one
 * parallel action that, for each stopped icon, starts its animation and substitutes it through
 * SubstituteEntity with icon 38. The same action stops animation on marker-tagged entities, later
 * sets the icon's drawable index to its mapped id and stops its animation. Afterwards all
 * SubstituteMarker entities are removed and the awaiter is released. Initialize subscribes to the
 * scene's ActiveChanged event to pause the activator, and Unsubscribe removes that subscription.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using Slots.Common.Utils;
using System.Collections.Generic;
using static Monosyne.Rectangle;

namespace TelmeRia.Slot.Slot.Slot147;

internal class Slot147MysterySymbolComponent : SlotComponent, IRunnerComponent
{
    private ReelEngine _reelEngine;
    private ActionActivator _actionActivator;
    /// <summary>
    /// Component index used to overwrite an entity's drawn icon id once its reveal finishes.
    /// </summary>
    private Index _drawableIndex;

    public override void Initialize()
    {
        base.Initialize();

        var machineEnv = (MultiEngineMachineEnvironment)MachineEnvironment;
        _reelEngine = machineEnv.MultiReelEngines.ReelEngines[0];
        _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
        _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

        MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
    }

    public override void Unsubscribe()
    {
        MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
        base.Unsubscribe();
    }

    private void OnActiveChanged(GameComponent pulser)
    {
        _actionActivator.Pause = !pulser.Active;
    }

    private AbstractIntervalAction CreateAnimationActions(List<IconIndex> icons)
    {
        var list = new List<AbstractIntervalAction>();
        // Both waits come from icon 38's animation length. With 1000 ms, subtimeout is 800, so the
        // substitution happens after 200 ms and the final icon is set 800 ms later.
        var time = _reelEngine.IconModel.Icon(38).GetAnimation().DurationInMilliseconds;
        var subtimeout = time - (time / 5);

        for (var i = 0; i < icons.Count; i++)
        {
            var icon = icons[i];
            // entity and icon are declared inside the loop, so each lambda below captures its own
            // icon rather than the last one.
            var entity = _reelEngine.GetStopedEntity(icon.Reel, icon.Line);
            if (entity == null)
            {
                continue;
            }

            list.Add(new FuncIntervalAction(() => _reelEngine.StartAnimation(entity)));
            list.Add(new SequenceInterval(new DelayAction(time - subtimeout),
                new FuncIntervalAction(() => _reelEngine.SubstituteEntity(icon.Reel, icon.Line, 38, GetSubstituteIconId(icon.DrawableIndex))),
                new FuncIntervalAction(() => {
                    // Stops the animation of every entity currently tagged with the substitute
                    // marker, not only this icon's.
                    var markerIndex = _reelEngine.EntitiesEngine.GetComponentIndex(SubstituteSystem.SubstituteMarker);
                    var filter = _reelEngine.EntitiesEngine.GetFilterByIndex(markerIndex);
                    foreach (var entityItem in _reelEngine.EntitiesEngine.GetEntities(filter).Array)
                    {
                        _reelEngine.StopAnimation(entityItem);
                    }
                }),
                new DelayAction(subtimeout),
                new FuncIntervalAction(() => entity.Set(_drawableIndex, GetSubstituteIconId(icon.DrawableIndex))),
                new FuncIntervalAction(() => _reelEngine.StopAnimation(entity))));
        }

        // The marker entities are removed only after every icon's sequence has completed.
        return new SequenceInterval(new ParallelInterval(list), new FuncIntervalAction(() => _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker)));
    }

    private int GetSubstituteIconId(int id)
    {
        // Ids 28 to 37 map in order onto 3 to 12, for example 28 becomes 3 and 31 becomes 6; any
        // id outside that range falls back to 3.
        if (id is < 28 or > 37)
        {
            return 3;
        }

        var substituteOffset = id - 28;

        return 3 + substituteOffset;
    }

    /// <summary>
    /// Uses the same 28 to 37 range that GetSubstituteIconId maps, with the outer index as reel and
    /// the inner index as line.
    /// </summary>
    private List<IconIndex> GetMysteryIcons(List<List<int>> viewReels)
    {
        var list = new List<IconIndex>();
        for (var i = 0; i < viewReels.Count; i++)
        {
            for (var k = 0; k < viewReels[i].Count; k++)
            {
                var item = viewReels[i][k];
                if (item is >= 28 and <= 37)
                {
                    list.Add(new IconIndex(i, k, item, true));
                }
            }
        }

        return list;
    }

    public void Run(Awaiter<bool> awaiter)
    {
        var icons = GetMysteryIcons(GameStateMachine.Stop.CurrentResponse.ViewReels);
        if (icons.Count == 0)
        {
            return;
        }

        // Held only when there is at least one mystery icon, and released once from the Done
        // handler below.
        awaiter.AddRef();

        var actions = CreateAnimationActions(icons);
        // Stopping first discards any previous sequence before the new one is assigned and
        // started.
        _actionActivator.Stop();
        _actionActivator.Action = actions;
        _actionActivator.Start();

        EventUtils.SubscribeFireOnceEvent(a => actions.Done += a, a => actions.Done -= a, () =>
        {
            awaiter.Release();
        });
    }
}
