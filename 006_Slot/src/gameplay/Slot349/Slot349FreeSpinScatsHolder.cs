/*
 * Resolves the two pot text nodes ("scat_value_0/1") and highlight nodes ("highlight_0/1") in the
 * slot scene, keyed by pot type. Each lookup is lazy, so the scene is searched on the first
 * request for that node and the result is cached afterwards. The scene must therefore be loaded
 * before the first request for each node.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Ui
{
  public class Slot349FreeSpinScatsHolder
  {
    private const string Text = "scat_value_{0}";
    private const string HighLight = "highlight_{0}";

    /// <summary>
    /// Index 0 in the scene ids is the Value pot and index 1 is the Multiplier pot.
    /// </summary>
    private readonly IDictionary<Slot349ScatType, Lazy<BitmapTextNode>> _scatTypeToPanelMap =
      new Dictionary<Slot349ScatType, Lazy<BitmapTextNode>>();

    private readonly IDictionary<Slot349ScatType, Lazy<ControlNode>> _highlightNodes =
      new Dictionary<Slot349ScatType, Lazy<ControlNode>>();

    public Slot349FreeSpinScatsHolder(ISlotSceneProvider slotSceneProvider)
    {
      var valueText = new Lazy<BitmapTextNode>(() =>
        slotSceneProvider.SlotScene.FindById<BitmapTextNode>(string.Format(Text, 0.ToString())));
      var multiplierText = new Lazy<BitmapTextNode>(() =>
        slotSceneProvider.SlotScene.FindById<BitmapTextNode>(string.Format(Text, 1.ToString())));

      _scatTypeToPanelMap.Add(Slot349ScatType.Value, valueText);
      _scatTypeToPanelMap.Add(Slot349ScatType.Multiplier, multiplierText);

      var valueControlNode = new Lazy<ControlNode>(() =>
        slotSceneProvider.SlotScene.FindById<ControlNode>(string.Format(HighLight, 0.ToString())));
      var multiplierControlNode = new Lazy<ControlNode>(() =>
        slotSceneProvider.SlotScene.FindById<ControlNode>(string.Format(HighLight, 1.ToString())));

      _highlightNodes.Add(Slot349ScatType.Value, valueControlNode);
      _highlightNodes.Add(Slot349ScatType.Multiplier, multiplierControlNode);
    }

    /// <summary>
    /// Only Value and Multiplier are registered; any other key throws from the dictionary indexer.
    /// </summary>
    public BitmapTextNode GetTextNode(Slot349ScatType type)
    {
      return _scatTypeToPanelMap[type].Value;
    }
    public ControlNode GetAnimNode(Slot349ScatType type)
    {
      return _highlightNodes[type].Value;
    }
  }
}
