/*
 * Bet-selection popup that binds one button per bet value to scene nodes item0, item1 and so on.
 * It raises Selected with the pressed index, then plays its hide state and closes.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
  [SlotResource("slot/popups/feature_bet/scene.object")]
  public class Slot221FeatureBetPopup : PopupV3Layout<Unit>
  {
    public event Action<int> Selected;
    protected List<FeatureBetButton> _buttons;

    public Slot221FeatureBetPopup(ControlNode node)
      : base(node)
    {
    }

    public void SetFeatureBetValues(IList<long> betValues)
    {
      // The show state is posted without waiting, so the buttons are bound right away.
      _sceneObject.PostStateMachineEventAsync("show");
      _buttons = new List<FeatureBetButton>();

      for (int i = 0; i < betValues.Count; i++)
      {
        // The scene needs an item node for every index below betValues.Count, or FindById finds
        // nothing for the extra ones.
        ButtonNode buttonNode = _sceneObject.FindById<ButtonNode>("item" + i.ToString());
        var button = new FeatureBetButton(i, buttonNode, buttonNode.FindByType<AbstractTextRendererNode>());
        button.SetValue(betValues[i]);
        button.Selected += OnBetButtonPressed;
        _buttons.Add(button);
      }
    }

    protected async void OnBetButtonPressed(int id)
    {
      // Handlers are removed first, so a second press during the hide animation cannot raise
      // Selected again.
      RemoveClickHandlers();
      Selected?.Invoke(id);
      await _sceneObject.PostStateMachineEventAsync("hide");
      Close();
    }

    private void RemoveClickHandlers()
    {
      // Guards against deinitializing before SetFeatureBetValues has created the list.
      if (_buttons.IsNullOrEmpty())
        return;

      foreach (FeatureBetButton button in _buttons)
      {
        button.Selected -= OnBetButtonPressed;
      }
    }

    protected override void OnDeinitialize()
    {
      RemoveClickHandlers();
			base.OnDeinitialize();
    }

  }
}
