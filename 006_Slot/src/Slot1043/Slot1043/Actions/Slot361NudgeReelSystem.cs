/*
 * Adds a step before the base reel nudge. It writes the win-tape icons that will move into view
 * onto the entities just outside the visible rows, and it registers each one with the nudging icon
 * enumerator so enumeration indexes match the nudged icons. The engine index is split into a reel
 * column, which is passed on instead of the raw index.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.Nudging;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot361.Configs;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.EntityTools;

public class Slot361NudgeReelSystem : NudgeReelSystem
{
    private readonly IDynamicNudgingIconEnumerator _nudgingIconEnumerator;

    private readonly Slot361ParamsConfig _paramsConfig;

    private readonly IEntityCache _entityCache;

    public Slot361NudgeReelSystem(
        Engine engine,
        IIconEnumerator enumerator,
        IReelsConfig config,
        EntityComponentCollection components,
        IDynamicNudgingIconEnumerator nudgingIconEnumerator,
        IEntityCache entityCache,
        Slot361ParamsConfig paramsConfig
    ) : base(engine, enumerator, config, components)
    {
        _nudgingIconEnumerator = nudgingIconEnumerator;
        _entityCache = entityCache;
        _paramsConfig = paramsConfig;
    }

    /// <summary>
    /// For velocity.Y &gt; 0 and offset 2: the rows are -1 and -2, the icons are winTape[1] and
    /// winTape[0], and the enumeration indexes are cell+1 and cell+2. Entities are rewritten only
    /// when moving in this direction.
    /// </summary>
    public override void NugdeReel(int engine, uint offset, IList<int> winTape, Vector2D velocity)
    {
        var direction = Math.Sign(velocity.Y);
        var invertedDirection = direction * -1;
        var position = GetPositionFromEngine(engine);
        var drawableRow = direction < 0 ? Config.LineCount - 1 : 0;
        var enumeratedCell = _entityCache[position.X, drawableRow].Get<uint>(Components.EnumerationIndex);

        for (var i = 1; i <= offset; i++)
        {
            var relativeDrawableRowIndex = (drawableRow + i) * invertedDirection;
            var icon = winTape[(int)(relativeDrawableRowIndex + offset * direction)];

            if (direction > 0 && _entityCache.TryGet(position.X, relativeDrawableRowIndex, out var entity))
                entity.Set(Components.DrawableIndex, icon);

            _nudgingIconEnumerator.MapNudgedWinIndex(position.X, (uint)(enumeratedCell + i * direction), icon);
        }

        base.NugdeReel(position.X, offset, winTape, velocity);
    }

    /// <summary>
    /// With a ReelCount of 5, engine 7 gives column 2 and row 1.
    /// </summary>
    private Point GetPositionFromEngine(int engine)
    {
        var x = engine % _paramsConfig.ReelCount;
        var y = engine / _paramsConfig.ReelCount;

        return new Point(x, y);
    }
}
