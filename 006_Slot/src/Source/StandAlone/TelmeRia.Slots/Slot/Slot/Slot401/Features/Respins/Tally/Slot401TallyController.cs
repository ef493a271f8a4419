/*
 * Keeps a running respin win total and writes it into a bitmap text node of the slot scene, while
 * posting state machine events to a collect node. Both nodes are looked up by id only on first
 * use, so the slot scene must exist before any value is set or the tally action runs.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally
{
  public class Slot401TallyController
  {
    private const string TallyCollectNodeId = "tally_collect";
    private const string TallyTextNodeId = "tally_value";
    private readonly Lazy<ControlNode> _tallyCollectNode;
    private readonly Lazy<BitmapTextNode> _tallyTextNode;
    private double _totalValue;

    public Slot401TallyController(ISlotSceneProvider slotSceneProvider)
    {
      _tallyCollectNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(TallyCollectNodeId));
      _tallyTextNode = new Lazy<BitmapTextNode>(() => slotSceneProvider.SlotScene.FindById<BitmapTextNode>(TallyTextNodeId));
    }

    /// <summary>
    /// Returns an action instead of acting at once. When a caller runs it, the value update and the
    /// "default" and "play" events start together in parallel.
    /// </summary>
    public AbstractIntervalAction AddValueToTally(long value)
    {
      return new ParallelInterval(
        new FuncIntervalAction(() => SetValue(value), true),
        new FuncIntervalAction(() => _tallyCollectNode.Value.PostStateMachineEvent("default"), true),
        new FuncIntervalAction(() => _tallyCollectNode.Value.PostStateMachineEvent("play"), true)
      );
    }

    public void AddMajorJackpotToTally(long value)
    {
      SetValue(value);
      _tallyCollectNode.Value.PostStateMachineEvent("default");
    }

    /// <summary>
    /// Zeroes the total, then passes 0 through SetValue only to redraw the text.
    /// </summary>
    public void ResetValue()
    {
      _totalValue = 0;
      SetValue(0);
    }

    public void RestoreValue(long value)
    {
      SetValue(value);
    }

    /// <summary>
    /// Adds rather than assigns. With a total of 1,000, a call with 250 leaves 1,250, which is
    /// shown comma separated.
    /// </summary>
    private void SetValue(long value)
    {
      _totalValue += value;
      _tallyTextNode.Value.TextRenderer.Text = _totalValue.ToCommaSeparatedString();
    }
  }
}
