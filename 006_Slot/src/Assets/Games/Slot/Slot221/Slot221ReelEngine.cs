/*
 * Reel engine whose only change is the nudge system it creates, which shares the engine's
 * entities, config, entity cache and components.
 */
using TelmeRia.Core;
using TelmeRia.Core.Nudging;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221ReelEngine : ReelEngine
  {
    public Slot221ReelEngine(
      Game game,
      IReelsIconsObject iconRenderObject,
      IReelsIconsObject animIconRenderObject,
      IIconModel iconModel,
      IReelsConfig config,
      IIconEnumerator iconEnumerator,
      bool fixFirstLineShift = false)
      : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
    {
    }

    protected override NudgeReelSystem CreateNudgeSystem()
    {
      // The as cast passes null when the enumerator lacks IDynamicNudgingIconEnumerator;
      // Slot221SlotParams supplies Slot221IconEnumerator, which implements it.
      return (NudgeReelSystem) new Slot221NudgeReelSystem(this.EntitiesEngine, this.IconEnumerator as IDynamicNudgingIconEnumerator, this.ReelConfig, this.EntityCache, this.EntityComponents);
    }
  }
}
