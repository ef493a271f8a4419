/*
 * Wraps a scene button and its text nodes as a one-shot bet option. Clicking raises Selected with
 * the button's Index. SetValue writes the shortened form of an amount into every text node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class FeatureBetButton
  {
    private readonly ButtonNode _button;
    private readonly IReadOnlyList<AbstractTextRendererNode> _texts;

    public event Action<int> Selected;

    public int Index { get; }

    public FeatureBetButton(
      int index,
      ButtonNode button,
      IReadOnlyList<AbstractTextRendererNode> texts)
    {
      this.Index = index;
      this._button = button;
      this._texts = texts;
      this._button.Clicked += new Action(this.ClickHandler);
    }

    public void SetValue(long value)
    {
      this._texts.ForEach<AbstractTextRendererNode>((Action<AbstractTextRendererNode>) (t => t.TextRenderer.Text = value.ToShortenedString()));
    }

    private void ClickHandler()
    {
      // The handler detaches itself before raising Selected, so each instance reports at most one
      // click and later clicks raise nothing.
      this._button.Clicked -= new Action(this.ClickHandler);
      Action<int> selected = this.Selected;
      if (selected == null)
        return;
      selected(this.Index);
    }
  }
}
