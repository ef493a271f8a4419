/*
 * Sector content facade that adds a win animation keyed to the wheel level.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Wheel.SectorContent;
using TelmeRia.Shared.Slot.Wheel.Facade;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221WheelSectorContentFacade : SectorContentFacade, IWheelSectorContentWithAnimation
  {
    private readonly int _level;

    public Slot221WheelSectorContentFacade(int level, IWheelSectorContent content, ControlNode sectorObject,
      AbstractTextRendererNode sectorTextObject, Func<long, string> format,
      string contentTypeStateTemplate = "sector_{0}") :
      base(content, sectorObject, sectorTextObject, format, contentTypeStateTemplate)
    {
      _level = level;
    }

    public Task TriggerWinAsync()
    {
      // Level 2 posts "anim_2"; with no sector object the task is already completed.
      var stateName = $"{"anim"}_{_level}";
      return SectorObject?.PostStateMachineEventAsync(stateName) ?? Task.CompletedTask;
    }
  }
}
