/*
 * Gives landing feedback when a reel stops. It looks up the relevant icons in the current
 * response, starts an "anticipation" animation on each one and plays a per-reel landing sound. A
 * Stop message ends all reel animations. Sounds are resolved once in Initialize and keyed by reel
 * id.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.ReelsEvents;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  internal class Slot235LandedIconsComponent : ListenerSlotComponent, IListener<Stop>
  {
    private readonly IDictionary<int, SoundPlayerNode> _sounds =
      new Dictionary<int, SoundPlayerNode>();

    private const string SoundPattern = "icon_landing_{0}_sound";
    private const int MonsterReelId = 4;
    private const int PosterIconId = 16;

    public override void Subscribe()
    {
      base.Subscribe();
      MachineEnvironment.ReelEngine.ReelStoped += OnReelStopped;
    }

    public override void Unsubscribe()
    {
      MachineEnvironment.ReelEngine.ReelStoped -= OnReelStopped;
      base.Unsubscribe();
    }

    public override void Initialize()
    {
      base.Initialize();
      FindSounds();
    }

    private void FindSounds()
    {
      foreach (var pair in Slot235Constants.HunterIcons)
      {
        _sounds.Add(pair.Key, GetSoundFromIcon(pair.Value));
      }

      // The monster reel uses the landing sound of the first monster icon, for both monster and
      // poster landings.
      _sounds.Add(MonsterReelId, GetSoundFromIcon(Slot235Constants.MonsterIconIds[0]));
    }

    private SoundPlayerNode GetSoundFromIcon(int iconId)
    {
      return MachineEnvironment.SoundsScene.FindById<ControlNode>(string.Format(SoundPattern, iconId)).ExtractSound();
    }

    private void OnReelStopped(int id)
    {
      IList<IconIndex> indexes;
      if (id == MonsterReelId)
      {
        // On the monster reel the poster icon takes priority. Monster icons are searched only when
        // no poster is found.
        indexes = CurrentResponse.FindIcons(PosterIconId);
        if (indexes.IsNullOrEmpty())
        {
          indexes = CurrentResponse.FindIcons(Slot235Constants.MonsterIconIds);
        }
      }
      else
      {        
        indexes = CurrentResponse.FindIcons(Slot235Constants.HunterIcons[id]);
      }

      foreach (var index in indexes)
      {        
        // Outside a respin, every found icon animates. During a respin, icons that were sticky in
        // the previous response are skipped, so they do not animate again.
        if (PreviousResponse.ReSpinCount == 0 || !PreviousResponse.FromStickyIndexes().Contains(index))
        {
          var entity = MachineEnvironment.ReelEngine.GetForceStopedEntity(index.Reel, index.Line);
          MachineEnvironment.ReelEngine.StartAnimation(entity, "anticipation");
          // The monster-reel sound plays only when the previous response had free spins. Other
          // reels always play their sound, and a null sound is skipped.
          if (id != MonsterReelId || PreviousResponse.TotalFreeSpins > 0)
          {
            _sounds[id]?.Play();
          }
        }
      }
    }

    public void Handle(Stop message)
    {
      MachineEnvironment.ReelEngine.StopAllAnimations();
    }
  }
}
