/*
 * Sticky icon overlay loaded from the sticky_icons scene object: it shows a coin value and
 * switches to a state chosen from the icon id. SetCoinValue and Show rely on InitializeComponents
 * having cached the root node and coin text.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Icons.Ui;

using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

[NotUniquePerMoment(30)]
[DynamicSlotResource("slot/sticky_icons/scene.object")]
public class Slot349StickyIconUiControl : UiControl, IMovableIcon
{
  private const string MultiplierStates = "sticky_{0}{1}";
  private const string CoinTextId = "coin_txt";
  private const int AnimDuration = 1000;

  private ControlNode _root;
  private TextRendererNode _coinText;
  private ControlNode _coin;

  public AbstractNode Node => this;

  public Point CurrentPosition { get; set; }

  /// <summary>
  /// Ids in this table get a multiplier state carrying the mapped number; any other id falls back
  /// to a plain state.
  /// </summary>
  private readonly IDictionary<int, int> _multiplierIds = new Dictionary<int, int>
  {
    {19, 1},
    {20, 2},
    {21, 3},
    {22, 4},
    {23, 5},
    {24, 6},
    {25, 8},
    {199, 1},
    {209, 2},
    {219, 3},
    {229, 4},
    {239, 5},
    {249, 6},
    {259, 8}
  };

  private readonly IFramePulse _framePulse;

  public Slot349StickyIconUiControl(AbstractNode rootNode, IFramePulse framePulse) : base(rootNode)
  {
    _framePulse = framePulse;
  }

  protected override void InitializeComponents()
  {
    base.InitializeComponents();
    _root = (ControlNode)_sceneObject;
    _coinText = _root.FindById<TextRendererNode>(CoinTextId);
  }

  public void Show(int id)
  {
    var animationText = GetAnimationText(id);
    _root.PostStateMachineEvent(animationText);
  }

  /// <summary>
  /// Builds the state name from the pattern: id 21 gives sticky_X3, while an unmapped id gives
  /// sticky_0.
  /// </summary>
  private string GetAnimationText(int id) =>
      string.Format(MultiplierStates,
          _multiplierIds.ContainsKey(id) ? "X" : string.Empty,
          _multiplierIds.ContainsKey(id) ? _multiplierIds[id].ToString() : 0.ToString()
      );

  public void SetCoinValue(double value)
  {
    // Zero or negative values clear the text instead of showing a number.
    _coinText.TextLineRenderer.Text = value > 0 ? value.ToShortenedString(3, 1) : string.Empty;
  }
}
