/*
 * Groups an array of reel engines into one object that forwards their reel and slot events with
 * the engine's index attached and updates them all each frame. The constructor subscribes once to
 * each engine, so listeners on this class hear every engine without subscribing to each one
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core;
using Monosyne;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Common.Environment;

namespace TelmeRia.Slot.MultiEngine
{
  public class MultiReelEngines : IMultiReelEngine, IUpdatable
  {
    public int EnginesCount => this.ReelEngines.Count;

    public ReadOnlyCollection<ReelEngine> ReelEngines { get; }

    /// <summary>
    /// Events start with an empty handler, so raising them needs no null check even when nothing is
    /// subscribed.
    /// </summary>
    public event Action<EngineInfo, int> ReelStopped = (Action<EngineInfo, int>) ((a, b) => { });

    public event Action<EngineInfo, int> ReelAccelerated = (Action<EngineInfo, int>) ((a, b) => { });

    public event Action<EngineInfo, int> ReelDirectionChanged = (Action<EngineInfo, int>) ((a, b) => { });

    public event Action<EngineInfo> SlotsStopped = (Action<EngineInfo>) (a => { });

    public event Action<EngineInfo> SlotsAccelerated = (Action<EngineInfo>) (a => { });

    public MultiReelEngines(ReelEngine[] engines)
    {
      this.ReelEngines = new ReadOnlyCollection<ReelEngine>((IList<ReelEngine>) engines);
      for (int index = 0; index < engines.Length; ++index)
      {
        ReelEngine reelEngine = engines[index];
        // Built inside the loop so each lambda captures its own index and engine.
        EngineInfo info = new EngineInfo(index, reelEngine);
        reelEngine.ReelAccelerated += (Action<int>) (reel => this.ReelAccelerated(info, reel));
        reelEngine.ReelStoped += (Action<int>) (reel => this.ReelStopped(info, reel));
        reelEngine.ReelDirectionChange += (Action<int>) (reel => this.ReelDirectionChanged(info, reel));
        reelEngine.SlotsStoped += (Action) (() => this.SlotsStopped(info));
        reelEngine.SlotsAccelerated += (Action) (() => this.SlotsAccelerated(info));
      }
    }

    /// <summary>
    /// Engines are updated in index order, each with the same game time.
    /// </summary>
    public void Update(GameTime gameTime)
    {
      for (int index = 0; index < this.ReelEngines.Count; ++index)
        this.ReelEngines[index].Update(gameTime);
    }
  }

  /// <summary>
  /// Pairs an engine with its position in the collection, so event handlers can tell which engine
  /// raised the event.
  /// </summary>
  public struct EngineInfo
  {
    public readonly int Index;
    public readonly ReelEngine Engine;

    public EngineInfo(int index, ReelEngine engine)
    {
      this.Index = index;
      this.Engine = engine;
    }
  }
}
