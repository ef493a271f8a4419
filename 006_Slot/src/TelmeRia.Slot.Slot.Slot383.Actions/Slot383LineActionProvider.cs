/*
 * Builds the win-line animation action for Slot383. GetAction checks the autospin state at call
 * time and picks a RegularSpinScaleAction or an AutoSpinScaleAction. Both read the current spin
 * response's view reels and win lines, and both scale the scene node named by the holder name. The
 * spin config and sound model are also chosen by autospin state, so free spins use their own
 * timing and win sound.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot383.Actions;

public class Slot383LineActionProvider : ISlotActionProvider
{
    private readonly string _holderName;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IReelSoundModel _regularSpinSoundModel;
    private readonly IReelSoundModel _freeSpinSoundModel;
    private readonly ISlotStateProvider _slotState;
    private readonly IReelEngine _reelEngine;
    private readonly IGraphicsSlotParams _slotParams;
    private readonly ISlotSceneProvider _sceneProvider;
    private readonly IGameConfig _gameConfig;

    public Slot383LineActionProvider(string holderName,
        IResponseProvider<SpinResponse> responseProvider,
        IReelSoundModel regularSpinSoundModel,
        IReelSoundModel freeSpinSoundModel,
        ISlotStateProvider slotState,
        IReelEngine reelEngine, IGraphicsSlotParams slotParams, ISlotSceneProvider sceneProvider,
        IGameConfig gameConfig)
    {
        _holderName = holderName;
        _responseProvider = responseProvider;
        _regularSpinSoundModel = regularSpinSoundModel;
        _freeSpinSoundModel = freeSpinSoundModel;
        _slotState = slotState;
        _reelEngine = reelEngine;
        _slotParams = slotParams;
        _sceneProvider = sceneProvider;
        _gameConfig = gameConfig;
    }

    #region ISlotActionProvider Members

    public AbstractIntervalAction GetAction()
    {
        // Outside autospins this is the regular sound model, and CreateLineAnimation fetches it
        // again itself. Only the autospin branch uses this variable, and there it is the free-spin
        // model.
        IReelSoundModel soundModel = GetRegularSoundModel();

        return !_slotState.IsAutospins
            ? CreateLineAnimation(_responseProvider.Current)
            : CreateAutoSpinsLineAnimation(_responseProvider.Current, soundModel);
    }

    #endregion

    private AbstractIntervalAction CreateLineAnimation(SpinResponse response)
    {
        // The regular animation also takes the wild, bonus and scatter icon indexes from the
        // graphics params, plus the "repeated" mode string.
        return new RegularSpinScaleAction(
            _reelEngine,
            response.ViewReels,
            response.WinLines,
            GetRegularSpinConfig(),
            "repeated",
            _slotParams.WildIcons.Select(descr => descr.IconIndex).ToList(),
            _slotParams.BonusIcons.Select(descr => descr.IconIndex).ToList(),
            _slotParams.ScatterIcons.Select(descr => descr.IconIndex).ToList(),
            GetRegularSoundModel().GetWinSound(),
            GetObjectToScale());
    }

    private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
        IReelSoundModel soundModelFactory)
    {
        // The autospin animation always uses the free-spin config and takes no icon lists.
        return new AutoSpinScaleAction(_reelEngine, response.WinLines, response.ViewReels, _gameConfig.FreeSpinConfig,
            soundModelFactory.GetWinSound(), GetObjectToScale());
    }

    protected ISpinConfig GetRegularSpinConfig()
    {
        // When reached from CreateLineAnimation, autospins are off, so this yields
        // RegularSpinConfig.
        return !_slotState.IsAutospins ? _gameConfig.RegularSpinConfig : _gameConfig.FreeSpinConfig;
    }

    private AbstractNode GetObjectToScale()
    {
        // The holder node is looked up in the slot scene on every call, not cached.
        return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
    }

    protected IReelSoundModel GetRegularSoundModel()
    {
        return !_slotState.IsAutospins ? _regularSpinSoundModel : _freeSpinSoundModel;
    }
}
