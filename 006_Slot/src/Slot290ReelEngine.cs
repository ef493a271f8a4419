/*
 * Provides a reel engine that differs from the base ReelEngine only in its nudge handling.
 * Constructor arguments pass straight through, and the nudge factory builds a
 * Slot290NudgeReelSystem from the engine's entities, enumerator, config, entity cache and
 * components.
 */
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using ReelsEngine;
using ReelsEngine.EntityTools;
using Monosyne.Entities;
using Monosyne.Entities.Systems;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core.Nudging;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot290.Engine.System;

namespace TelmeRia.Slot.Slot.Slot290.Engine
{
	public class Slot290ReelEngine : ReelEngine
    {
        public Slot290ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift = false) 
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        protected override NudgeReelSystem CreateNudgeSystem()
        {
            // The `as` cast yields null when the enumerator does not implement
            // IDynamicNudgingIconEnumerator, and that null is what the nudge system receives.
            return new Slot290NudgeReelSystem(EntitiesEngine, IconEnumerator as IDynamicNudgingIconEnumerator, ReelConfig, EntityCache, EntityComponents);
        }
    }
}
