/*
 * Static helpers for building animation actions over several reel engines, plus small per-engine
 * lookups. Most builders call a per-engine factory only for engines whose Active flag is set, then
 * wrap the results in a parallel or series action. When no engine qualifies, they return a
 * zero-length empty action instead of an empty group. Other helpers place an icons scene object
 * under a named holder node, pick the free-spin or regular spin config, and tell whether an index
 * is the last active engine.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.MultiEngine
{
  internal static class MultiEngineUtils
  {
    /// <summary>
    /// All active engines' actions start together. The factory receives the engine's index, not the
    /// engine itself.
    /// </summary>
    public static AbstractIntervalAction CreateAllEnginesParallelAction(
      this IReadOnlyList<ReelEngine> engines,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> actions = MultiEngineUtils.CreateAllEnginesActionList(engines, singleEngineFunc);
      return actions.Count > 0 ? (AbstractIntervalAction) new ParallelInterval((IReadOnlyList<AbstractIntervalAction>) actions) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Same filtering as the parallel builder, but the actions play one after another in engine
    /// index order.
    /// </summary>
    public static AbstractIntervalAction CreateAllEnginesSeriesAction(
      IReadOnlyList<ReelEngine> engines,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> actions = MultiEngineUtils.CreateAllEnginesActionList(engines, singleEngineFunc);
      return actions.Count > 0 ? (AbstractIntervalAction) new SeriesAction((IList<AbstractIntervalAction>) actions) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Each active engine's action starts actionInterval later than the previous one. The delay
    /// counter lives in the closure and advances only for engines that get an action. With
    /// actionInterval 100 and only engines 0 and 2 active, engine 0 waits 0 and engine 2 waits 100.
    /// </summary>
    public static AbstractIntervalAction CreateAllEnginesParallelActionWithDelay(
      this IReadOnlyList<ReelEngine> engines,
      Func<int, AbstractIntervalAction> singleEngineFunc,
      int actionInterval)
    {
      int delay = 0;
      Func<int, AbstractIntervalAction> func = (Func<int, AbstractIntervalAction>) (index =>
      {
        AbstractIntervalAction action = singleEngineFunc(index);
        EmptyIntervalAction emptyIntervalAction = new EmptyIntervalAction((float) delay);
        delay += actionInterval;
        AbstractIntervalAction intervalAction = (AbstractIntervalAction) new SeriesAction(new AbstractIntervalAction[2]
        {
          (AbstractIntervalAction) emptyIntervalAction,
          action
        });
        // The wrapper's duration is set to the already advanced counter, that is, this engine's
        // delay plus actionInterval, rather than to the inner action's length.
        intervalAction.DurationInMilliseconds = delay;
        return intervalAction;
      });
      List<AbstractIntervalAction> actions = MultiEngineUtils.CreateAllEnginesActionList(engines, func);
      return actions.Count > 0 ? (AbstractIntervalAction) new ParallelInterval((IReadOnlyList<AbstractIntervalAction>) actions) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Calls the factory for each active engine in index order and chains the resulting actions one
    /// after another.
    /// </summary>
    public static AbstractIntervalAction CreateAnticipationAllEnginesSeriesAction(
      this IReadOnlyList<ReelEngine> engines,
      IReadOnlyCollection<IGameConfig> gameConfigs,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> list = new List<AbstractIntervalAction>();
      for (int index = 0; index < engines.Count; ++index)
      {
        if (engines[index].Active)
          list.Add(singleEngineFunc(index));
      }
      return list.Count > 0 ? (AbstractIntervalAction) new SeriesAction((IList<AbstractIntervalAction>) list) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Each row of strip is a group of engine indexes passed to the factory. Row k waits delay * k,
    /// its engines run in parallel, and all rows run in parallel. With delay 200 and strip
    /// [[0,1],[2]], engines 0 and 1 start at 0 and engine 2 at 200. Active flags are not checked
    /// here.
    /// </summary>
    public static AbstractIntervalAction CreateSlotEngineStripAction(
      List<List<int>> strip,
      int delay,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
      for (int index1 = 0; index1 < strip.Count; ++index1)
      {
        List<AbstractIntervalAction> intervalActionList = new List<AbstractIntervalAction>();
        for (int index2 = 0; index2 < strip[index1].Count; ++index2)
          intervalActionList.Add(singleEngineFunc(strip[index1][index2]));
        SequenceInterval sequenceInterval = new SequenceInterval(new AbstractIntervalAction[2]
        {
          new DelayAction(delay * index1),
          (AbstractIntervalAction) new ParallelInterval((IReadOnlyList<AbstractIntervalAction>) intervalActionList)
        });
        actions.Add(sequenceInterval);
      }
      return actions.Count > 0 ? (AbstractIntervalAction) new ParallelInterval((IReadOnlyList<AbstractIntervalAction>) actions) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Parallel counterpart of the anticipation series builder: every active engine's action starts
    /// at once.
    /// </summary>
    public static AbstractIntervalAction CreateActicipationAllEnginesParallelAction(
      this IReadOnlyList<ReelEngine> engines,
      IReadOnlyCollection<IGameConfig> gameConfigs,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
      for (int index = 0; index < engines.Count; ++index)
      {
        if (engines[index].Active)
          actions.Add(singleEngineFunc(index));
      }
      return actions.Count > 0 ? (AbstractIntervalAction) new ParallelInterval((IReadOnlyList<AbstractIntervalAction>) actions) : (AbstractIntervalAction) new EmptyIntervalAction(0.0f);
    }

    /// <summary>
    /// Shared filter used by several builders above. It keeps index order and skips engines whose
    /// Active flag is false.
    /// </summary>
    private static List<AbstractIntervalAction> CreateAllEnginesActionList(
      IReadOnlyList<ReelEngine> engines,
      Func<int, AbstractIntervalAction> singleEngineFunc)
    {
      List<AbstractIntervalAction> list = new List<AbstractIntervalAction>();
      for (int index = 0; index < engines.Count; ++index)
      {
        if (engines[index].Active)
          list.Add(singleEngineFunc(index));
      }
      return list;
    }

    /// <summary>
    /// Finds the start and holder nodes by formatting both name templates with index. For example,
    /// the template "holder_{0}" with index 1 searches for "holder_1".
    /// </summary>
    public static IReelsIconsObject AppendIconsSceneObject(
      ContainerNode rootScene,
      Func<int, IReelsIconsObject> renderObjFunc,
      string startNameTemplate,
      string holderNameTemplate,
      int index)
    {
      AbstractNode startNode = rootScene.BfSearch<AbstractNode>(string.Format(startNameTemplate, (object) index));
      ContainerNode holderNode = rootScene.BfSearch<ContainerNode>(string.Format(holderNameTemplate, (object) index));
      IReelsIconsObject iconsSceneObject = renderObjFunc(index);
      // The new object takes the start node's position before being attached.
      iconsSceneObject.Node.TransformModel.Position = startNode.TransformModel.Position;
      // If the holder search yields null, the object is still positioned and returned, just not
      // attached to the scene.
      holderNode?.AddChild(iconsSceneObject.Node);
      return iconsSceneObject;
    }

    /// <summary>
    /// Autospins use the config's free-spin settings; all other spins use the regular ones.
    /// </summary>
    public static ISpinConfig GetSpinConfig(this ISlotStateProvider slotState, IGameConfig config)
    {
      return slotState.IsAutospins ? config.FreeSpinConfig : config.RegularSpinConfig;
    }

    public static bool IsLastRotationEngine(IReadOnlyList<ReelEngine> reelEngines, int currentEngineIndex)
    {
      // Scans every engine and keeps the highest index with Active set. If none is active it stays
      // 0, so only engine 0 matches. Active flags [true,false,true,false] give 2.
      int lastActiveEngineIndex = 0;
      for (int index = 0; index < reelEngines.Count; ++index)
      {
        if (reelEngines[index].Active)
          lastActiveEngineIndex = index;
      }
      return currentEngineIndex == lastActiveEngineIndex;
    }
  }
}
