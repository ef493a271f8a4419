/*
 * Decides whether the precog animation plays before the reels stop, and returns it to default
 * afterwards. Showing it needs a random roll under the configured probability and also one of
 * three things: a re-spin start, a free-spin start, or a win above the feature value times the win
 * multiplier. The scene nodes are found by config id on first use. The free-spin stop worker calls
 * GetShowAction and the precog stop worker calls Hide.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot409.Configs;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Nodes.Containers;

namespace TelmeRia.Slot.Slot.Slot409.Features.Precog
{
  public class Slot409PrecogController
  {
    private readonly ICondition _isFreeSpinsStart;
    private readonly ICondition _isReSpinsStart;
    private readonly Lazy<ControlNode> _precogNode;
    private readonly Lazy<ControlNode> _precogNodeAnim;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly GameFeatureManager _featureManager;
    private readonly Slot409PrecogConfig _precogConfig;
    private readonly Random _random = new Random();

    public Slot409PrecogController(IResponseProvider<SpinResponse> responseProvider, GameFeatureManager featureManager,
      Slot409PrecogConfig precogConfig, ISlotSceneProvider sceneProvider, IConditionProvider conditionProvider)
    {
      _precogNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(precogConfig.PrecogId));
      _precogNodeAnim = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(precogConfig.PrecogAnimId));
      _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
      _isReSpinsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
      _responseProvider = responseProvider;
      _featureManager = featureManager;
      _precogConfig = precogConfig;
    }

    public AbstractIntervalAction GetShowAction()
    {
      // When the animation is not chosen, a zero-length empty action is returned, so callers can
      // still put it into a series.
      if (!IsStartPrecogAnimation())
      {
        return new EmptyIntervalAction(0.0f);
      }

      return new SeriesAction(_precogNode.Value.GetAnimation(_precogConfig.AnimationState));
    }

    public void Hide()
    {
      // Resets both the precog node and its animation node; the animation node is used only here.
      _precogNode.Value.PostStateMachineEvent("default");
      _precogNodeAnim.Value.PostStateMachineEvent("default");
    }

    private bool IsStartPrecogAnimation()
    {
      // The probability roll comes first and short-circuits, so the conditions and the win check
      // are read only when the roll passes.
      return IsStartByProbability() && (_isReSpinsStart.IsSatisfied() || _isFreeSpinsStart.IsSatisfied() ||
                                        IsStartByWinAmount());
    }

    private bool IsStartByProbability()
    {
      // Next(0, 100) yields 0 to 99. Probability 30 passes on 30 of the 100 values, 0 never
      // passes, and 100 or more always passes.
      return _random.Next(0, 100) < _precogConfig.Probability;
    }

    private bool IsStartByWinAmount()
    {
      // The comparison is strictly greater: with FeatureValue 100 and WinMultiplier 20, a win of
      // 2000 does not qualify but 2001 does.
      return _responseProvider.Current.WinAmount >
             _featureManager.FeatureValue * _precogConfig.WinMultiplier;
    }
  }
}
