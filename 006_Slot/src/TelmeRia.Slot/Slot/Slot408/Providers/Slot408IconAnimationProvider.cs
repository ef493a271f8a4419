/*
 * Builds deferred actions that start or stop a named animation on single icon cells. The engine is
 * fetched when an action is built, but the entity lookup waits until the action runs, so it sees
 * the reels as they are at that moment. Each lookup tries the stopped entity first and then the
 * force-stopped entity at the same reel and line.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot408.Providers;

public class Slot408IconAnimationProvider
{
    private readonly ISlot408EngineProvider _reelEngineProvider;

    public Slot408IconAnimationProvider(ISlot408EngineProvider reelEngineProvider)
    {
        _reelEngineProvider = reelEngineProvider;
    }

    public AbstractIntervalAction GetAnimationOnIcon(int reelIndex, int lineIndex, string animationId)
    {
        var reelEngine = _reelEngineProvider.GetEngine();
        return new FuncIntervalAction(
            () =>
            {
                // If the engine is null or neither lookup finds an entity, the action does nothing
                // instead of failing.
                var entity = reelEngine?.GetStopedEntity(reelIndex, lineIndex) ?? 
                             reelEngine?.GetForceStopedEntity(reelIndex, lineIndex);
                if (entity == null)
                    return;
                reelEngine.StartAnimation(entity, animationId);
            });
    }

    /// <summary>
    /// Stops the "collect" animation on all listed icons at the same time. An empty list yields an
    /// empty parallel action.
    /// </summary>
    public AbstractIntervalAction StopAnimationOnIcons(IList<IconIndex> icons)
    {
        var tasks = new List<AbstractIntervalAction>();

        foreach (var icon in icons)
        {
            tasks.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
        }

        return new ParallelInterval(tasks);
    }
    
    private AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
    {
        var reelEngine = _reelEngineProvider.GetEngine();
        return new FuncIntervalAction(
            () =>
            {
                var entity = reelEngine?.GetStopedEntity(reelIndex, lineIndex) ??
                             reelEngine?.GetForceStopedEntity(reelIndex, lineIndex);
                if (entity == null)
                    return;
                reelEngine.StopAnimation(entity, "collect");
            });
    }
}
