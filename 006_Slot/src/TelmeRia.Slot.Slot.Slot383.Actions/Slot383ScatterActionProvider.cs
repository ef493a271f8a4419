/*
 * Builds the Slot383 scatter win animation. GetAction creates a Slot383ScatterScaleAction from the
 * current response's view reels and win lines, the configured scatter icon indexes and the scene
 * node named by the holder name. The spin config and sound model depend on the autospin state. The
 * scatter win sound comes from the "icon_12_sound" node in the sound scene; it is looked up once,
 * on first use, and then cached.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot383.Actions.Scatter;

namespace TelmeRia.Slot.Slot.Slot383.Actions;

public class Slot383ScatterActionProvider : ISlotActionProvider
{
    private const string IconSoundNodeId = "icon_12_sound";

    private readonly string _holderName;
    private readonly ISlotStateProvider _slotStateProvider;
    private readonly ISlotSceneProvider _sceneProvider;
    private readonly IReelEngine _reelEngine;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IGameConfig _gameConfig;
    private IReelSoundModel _regularSpinSoundModel;
    private IReelSoundModel _freeSpinSoundModel;
    private readonly IEnumerable<int> _scatterIcons;
    private readonly System.Lazy<SoundPlayerNode> _scatterWinSound;

    /// <summary>
    /// Reads the provider's current response on each access, so every GetAction uses the latest
    /// spin.
    /// </summary>
    private SpinResponse Response => _responseProvider.Current;

    public Slot383ScatterActionProvider(string holderName,
        IEnumerable<int> scatterIcons,
        ISlotStateProvider slotStateProvider,
        ISlotSceneProvider sceneProvider,
        IReelEngine reelEngine,
        IResponseProvider<SpinResponse> responseProvider,
        IGameConfig gameConfig,
        IReelSoundModel regularSpinSoundModel,
        IReelSoundModel freeSpinSoundModel)
    {
        _holderName = holderName;
        _slotStateProvider = slotStateProvider;
        _sceneProvider = sceneProvider;
        _reelEngine = reelEngine;
        _responseProvider = responseProvider;
        _gameConfig = gameConfig;
        _regularSpinSoundModel = regularSpinSoundModel;
        _freeSpinSoundModel = freeSpinSoundModel;
        _scatterIcons = scatterIcons;

        // The sound-scene lookup is deferred until GetAction first needs the sound. Its result,
        // including null, is then reused.
        _scatterWinSound = new System.Lazy<SoundPlayerNode>(() =>
        {
            var iconSoundNode = sceneProvider.SoundScene.FindById<ControlNode>(IconSoundNodeId);
            return iconSoundNode.ExtractSound();
        });
    }

    public AbstractIntervalAction GetAction()
    {
        return new Slot383ScatterScaleAction(
            _reelEngine,
            Response.ViewReels,
            Response.WinLines,
            GetRegularSpinConfig(),
            "repeated",
            GetRegularSoundModel().GetWinSound(),
            _scatterWinSound.Value ?? GetRegularSoundModel().GetStartSpinSound(),
            _scatterIcons,
            GetObjectToScale());
    }

    private ISpinConfig GetRegularSpinConfig()
    {
        // Free-spin config during autospins, regular config otherwise.
        return !_slotStateProvider.IsAutospins ? _gameConfig.RegularSpinConfig : _gameConfig.FreeSpinConfig;
    }

    private IReelSoundModel GetRegularSoundModel()
    {
        return !_slotStateProvider.IsAutospins ? _regularSpinSoundModel : _freeSpinSoundModel;
    }

    private AbstractNode GetObjectToScale()
    {
        return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
    }
}
