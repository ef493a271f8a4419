/*
 * Builds one entity for each reel cell and stores it in AfterBrakingSystem.EntityCache by reel and
 * line. GetForceStopedEntity reads that cache, so it only returns entities after CreateEntities
 * has run. Within each reel, lines are filled from the last line down, and the vertical slot index
 * falls by one per line. One more entity holds an empty set of interval actions under the
 * ProcessAnimation component.
 */
using System;
using TelmeRia.Core;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83ReelEngine : ReelEngine
{
    public Slot83ReelEngine(
        Game game,
        IReelsIconsObject iconRenderObject,
        IReelsIconsObject animIconRenderObject,
        IIconModel iconModel,
        IReelsConfig config,
        IIconEnumerator iconEnumerator,
        bool fixFirstLineShift)
        : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
    {
    }

    public Entity GetForceStopedEntity(int reelIndex, int lineIndex)
    {
        return AfterBrakingSystem.EntityCache[reelIndex, lineIndex];
    }

    protected override void CreateEntities()
    {
        for (int i = 0; i < InternalConfig.ReelCount; i++)
        {
            var y = InternalConfig.LineCount - (int)(Math.Abs(InternalConfig.Offset.Y) / InternalConfig.SymbolSize.Y + 1);
            for (var j = InternalConfig.LineCount - 1; j >= 0; j--)
            {
                var secondIcon = new Entity(EntitiesEngine);
                // X is rounded up from reel index times symbol width plus the horizontal offset.
                secondIcon.AddComponent(ComponentNames.Position, new Vector2D((int)Math.Ceiling(i * InternalConfig.SymbolSize.X + InternalConfig.Offset.X), y * InternalConfig.SymbolSize.Y));
                var enumerationIndex = (uint)(InternalConfig.LineCount - j - 1);
                // Indices below ReelConfig.LineCount take the initial icon, and any further ones
                // take the next icon from the enumerator.
                var drawableIndex = enumerationIndex < ReelConfig.LineCount ? IconEnumerator.GetInitial(i, enumerationIndex) : IconEnumerator.GetNext(i, enumerationIndex);
                secondIcon.AddComponent(ComponentNames.DrawableIndex, drawableIndex);
                secondIcon.AddComponent(ComponentNames.ReelIndex, i);
                secondIcon.AddComponent(ComponentNames.LineIndex, j);
                secondIcon.AddComponent(ComponentNames.EnumerationIndex, enumerationIndex);
                secondIcon.AddComponent(ComponentNames.Visible, true);
                secondIcon.Register();
                AfterBrakingSystem.EntityCache[i, j] = secondIcon;
                y--;
            }
        }

        var reelProcessAnimationEntity = new Entity(EntitiesEngine);
        reelProcessAnimationEntity.AddComponent(ComponentNames.ProcessAnimation, new SetArray<AbstractIntervalAction>());
        reelProcessAnimationEntity.Register();
    }
}
