/*
 * Plays a welcome sound when the slot starts outside free spins and respins. Load finds the sound
 * node by a fixed scene id, keeps the response wrapper and subscribes to the game's SlotStarted
 * event. Unsubscribe removes that handler, so Load must have run first.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using IDisposable = System.IDisposable;

namespace TelmeRia.Slot.SlotCommon {
  [System.Obsolete("Please, use ConditionalWelcomeSoundComponent")]
  class WelcomeSoundComponent : SlotComponent {
    #region Fields

    private Monosyne.Scene.V3.SoundPlayerNode _welcomeSound;

    protected ResponseWrapper _responseWrapper;
    private ISlotGame _graphicsSlotGame;
    #endregion

    #region Methods

    public override void Load(LoadContext context) {
      _welcomeSound = context.Scene.FindById<Monosyne.Scene.V3.AbstractNode>("welcom_sound").ExtractSound();
      _responseWrapper = context.ResponseWrapper;
      _graphicsSlotGame = context.GraphicsSlotGame;
      _graphicsSlotGame.SlotStarted += this.OnSlotStarted;
    }

    public override void Unsubscribe() {
      _graphicsSlotGame.SlotStarted -= this.OnSlotStarted;
      base.Unsubscribe();
    }

    private void OnSlotStarted() {
      this.SlotStarted();
    }

    /// <summary>
    /// Plays only when the state is none of FreeSpins, StartFreeSpins or ReSpins and
    /// bonusGameCompleted is true; otherwise nothing happens.
    /// </summary>
    protected virtual void SlotStarted() {
      if (_responseWrapper.CurrentSpinsState != SpinsState.FreeSpins &&
          _responseWrapper.CurrentSpinsState != SpinsState.StartFreeSpins &&
          _responseWrapper.CurrentSpinsState != SpinsState.ReSpins &&
          _responseWrapper.GameResponse.bonusGameCompleted)
        _welcomeSound.Play();
    }
    #endregion
  }
}
