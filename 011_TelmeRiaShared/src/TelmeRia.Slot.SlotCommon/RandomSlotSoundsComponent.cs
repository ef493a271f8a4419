/*
 * Plays a randomly chosen sound from the sound scene when the state machine enters the stop state
 * after a large enough win. Initialize collects the candidate sounds once. Subscribe and
 * Unsubscribe attach and detach RunVoiceOver on the stop state, which checks CanRun, then picks
 * and plays one sound. The check, pick and play steps are virtual so subclasses can replace them.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using IDisposable = System.IDisposable;

namespace TelmeRia.Slot.SlotCommon {
  public class RandomSlotSoundsComponent : SlotComponent {
    /// <summary>
    /// Name pattern for sound scene nodes, filled with 0, 1, 2 and onward by Initialize.
    /// </summary>
    protected const string SOUND_NAME = "randomSound_{0}";

    protected readonly IGameStateMachine<SpinResponse> StateMachine;

    protected readonly ISlotSceneProvider SlotSceneProvider;

    protected readonly bool _isMultipler;

    private readonly List<SoundPlayerNode> _sounds;

    private readonly Random _random;

    public RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine,
                                     bool isMultipler = false) {
      SlotSceneProvider = slotSceneProvider;
      StateMachine = stateMachine;
      _isMultipler = isMultipler;
      _sounds = new List<SoundPlayerNode>();
      _random = new Random();
    }

    public override void Initialize() {
      int index = 0;
      // Scans consecutive indices until the first missing node, so a gap ends the search. A found
      // node without a sound is skipped, but the index still advances.
      while (true) {
        AbstractNode soundNode = SlotSceneProvider.SoundScene.BfSearch<AbstractNode>(string.Format(SOUND_NAME, index));
        if (soundNode == null) break;
        var soundPlayerNode = soundNode.ExtractSound();
        if (soundPlayerNode != null) {
          _sounds.Add(soundPlayerNode);
        }
        index++;
      }
    }

    public override void Subscribe() {
      base.Subscribe();
      ((ResponseState<SpinResponse>) StateMachine.GetStop()).ParamedEntered += RunVoiceOver;
    }

    public override void Unsubscribe() {
      ((ResponseState<SpinResponse>) StateMachine.GetStop()).ParamedEntered -= RunVoiceOver;
      base.Unsubscribe();
    }

    protected virtual void RunVoiceOver(SpinResponse current, SpinResponse previous) {
      // With no sounds collected nothing plays, and the random pick is never reached.
      if (_sounds.Count > 0 && CanRun(current, previous)) {
        SoundPlayerNode randomSound = GetRandomSound();
        PlayRandomSound(randomSound);
      }
    }

    protected virtual void PlayRandomSound(SoundPlayerNode sound) {
      sound.Play();
    }

    protected virtual SoundPlayerNode GetRandomSound() {
      // Random.Next excludes its upper bound, so the pick is a valid index whenever the list is
      // non-empty.
      return _sounds[_random.Next(0, _sounds.Count)];
    }

    protected virtual bool CanRun(SpinResponse current, SpinResponse previous) {
      // The win must exceed the bet times either the bet multiplier or the line count. Example: 20
      // lines and bet 5 need a win above 100. Extra wins never qualify.
      long betFactor = _isMultipler ? current.BetMultiplier.Value : (long) current.LinesCount;
      return current.WinAmount > betFactor * current.Bet.Value && !current.WinType.IsAnyExtraWin();
    }
  }
}
