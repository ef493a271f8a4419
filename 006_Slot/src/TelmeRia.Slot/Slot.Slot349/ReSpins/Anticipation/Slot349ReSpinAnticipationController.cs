/*
 * Lights a border around the one remaining empty cell during a re-spin and starts a sound, then
 * turns every border off and stops the sound when hidden. The _active flag stops repeated
 * ShowAnticipator calls from re-triggering until HideAnticipator clears it. Scene nodes and the
 * sound are looked up lazily on first use, not at construction.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;

using System;
using System.Collections.Generic;
using System.Linq;
using Core.BaseGame;
using Core.ReelNetAPI;
using Core.Sounds;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Scene;
using Configs;

public class Slot349ReSpinAnticipationController
{
  private const string BorderPattern = "border_{0}";
  private const string AnticipationNode = "rs_anticipator";
  private const string ReSpinAnticipationSoundId = "rs_anticipationStart";
  private const string ScaledMode = "scaled";
  
  private readonly Slot349ReSpinAnticipationDataProvider _dataProvider;
  /// <summary>
  /// Borders are indexed in the flat line-major order that GetPositionFromIconIndex produces, so
  /// the scene's border numbering has to follow it.
  /// </summary>
  private readonly Lazy<IList<ControlNode>> _borders;
  private readonly Slot349Config _config;
  private readonly Lazy<SoundPlayerNode> _rsAnticipationSound;
  private readonly Lazy<ControlNode> _anticipationNode;
  private readonly IResponseProvider<SpinResponse> _responseProvider;
  private bool _active;
  public Slot349ReSpinAnticipationController(Slot349ReSpinAnticipationDataProvider dataProvider,
      ISlotSceneProvider sceneProvider,
      Slot349Config config, IResponseProvider<SpinResponse> responseProvider)
  {
    _dataProvider = dataProvider;
    _config = config;
    _responseProvider = responseProvider;
    _borders = new Lazy<IList<ControlNode>>(() => sceneProvider.SlotScene.FindAllByPattern<ControlNode>(BorderPattern, 0));
    _rsAnticipationSound =
        new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(ReSpinAnticipationSoundId).ExtractSound());
    _anticipationNode =
        new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(AnticipationNode));
  }
  
  public void ShowAnticipator()
  {
    var emptyPositions = _dataProvider.GetEmptyPosition().ToList();
    // Anticipation only applies when exactly one cell is still empty; zero or several empty cells,
    // or an anticipator that is already active, leave everything untouched.
    if (emptyPositions.Count != 1 || _active)
      return;
    var positionIndex = GetPositionFromIconIndex(emptyPositions.First());
    SetGameField();
    PlaySound();
    _borders.Value[positionIndex].PostStateMachineEvent("on");
    _active = true;
  }

  private void SetGameField()
  {
    // Re-spin mode 1 keeps the anticipator in its default layout; any other mode switches it to
    // the scaled one.
    var state = _responseProvider.Current.ReSpinModeId == 1 ? "default" : ScaledMode;
    _anticipationNode.Value.PostStateMachineEvent(state);
  }


  public void HideAnticipator()
  {
    StopSound();
    foreach (var border in _borders.Value)
      border.PostStateMachineEvent("off");
    _active = false;
  }
  private void PlaySound()
  {
    if (_active)
      return;
    _rsAnticipationSound?.Value.Play();
  }
  
  private void StopSound() => _rsAnticipationSound?.Value.Stop();
  
  private int GetPositionFromIconIndex(IconIndex iconIndex) => iconIndex.Line * _config.ParamsConfig.ReelCount + iconIndex.Reel;
}
