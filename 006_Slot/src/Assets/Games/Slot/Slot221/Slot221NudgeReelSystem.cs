/*
 * Extends the base reel nudge by first recording which win-tape icon each nudged enumeration index
 * must show, so the dynamic enumerator yields those icons as positions roll in. For a positive-Y
 * nudge, it also writes the icon straight into cached line entities that exist. The base nudge
 * then runs.
 */
using TelmeRia.Core.Nudging;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.EntityTools;
using System;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221NudgeReelSystem : NudgeReelSystem
  {
    private readonly IDynamicNudgingIconEnumerator _nudgingIconEnumerator;
    private readonly IEntityCache _entityCache;

    public Slot221NudgeReelSystem(
      Engine engine,
      IDynamicNudgingIconEnumerator enumerator,
      IReelsConfig config,
      IEntityCache cache,
      EntityComponentCollection components)
      : base(engine, (IIconEnumerator) enumerator, config, components)
    {
      this._nudgingIconEnumerator = enumerator;
      this._entityCache = cache;
    }

    public override void NugdeReel(int reel, uint offset, IList<int> winTape, Vector2D velocity)
    {
      int direction = Math.Sign(velocity.Y);
      int inverseDirection = direction * -1;
      int startLine = direction < 0 ? this.Config.LineCount - 1 : 0;
      Entity entity = this._entityCache[reel, startLine];
      uint startEnumerationIndex = entity.Get<uint>(this.Components.EnumerationIndex);
      for (int index = 1; (long) index <= (long) offset; ++index)
      {
        // For direction +1 and offset 2: index 1 gives line -1 and tape 1, and index 2 gives line
        // -2 and tape 0, mapped to enumeration start+1 and start+2.
        int line = (startLine + index) * inverseDirection;
        int tapeIndex = line + (int) offset * direction;
        int iconId = winTape[tapeIndex];
        Entity lineEntity;
        // Only positive nudges touch entities, and only lines the cache holds.
        if (direction > 0 && this._entityCache.TryGet(reel, line, out lineEntity))
          lineEntity.Set<int>(this.Components.DrawableIndex, iconId);
        long enumerationIndex = (long) startEnumerationIndex + (long) index * (long) direction;
        this._nudgingIconEnumerator.MapNudgedWinIndex(reel, (uint) enumerationIndex, iconId);
      }
      // Runs after the mapping, so the enumerator already knows the overrides when the base nudge
      // proceeds.
      base.NugdeReel(reel, offset, winTape, velocity);
    }
  }
}
