/*
 * Wraps the feature-bet indicator nodes. Enabling subscribes to the button's Clicked event and
 * forwards clicks as ButtonPressed, while disabling unsubscribes. UpdateView posts a state name
 * derived from the id and active flag and writes the shortened bet value.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
  internal class Slot221FeatureBetIndicator : IFeatureBetIndicator
  {
    public event Action ButtonPressed;
    private readonly AbstractButtonNode _featureBetButton;
    protected readonly AbstractNode _sceneObject;
    private readonly AbstractTextRendererNode _indicatorText;

    protected bool _isActive;

    public bool IsEnabled
    {
      get
      {
        return _isActive;
      }
      set
      {
        // EnableButton runs before _isActive is updated, so its check sees the old value and does
        // not subscribe a second time when the indicator is already enabled.
        if (value)
        {
          EnableButton();
        }
        else
        {
          DisableButton();
        }

        _isActive = value;
      }
    }

    public Slot221FeatureBetIndicator(AbstractNode indicatorNode, AbstractButtonNode buttonNode, AbstractTextRendererNode indicatorText)
    {
      _sceneObject = indicatorNode;
      _featureBetButton = buttonNode;
      _indicatorText = indicatorText;
    }

    private void OnBetButtonPressed()
    {
      ButtonPressed?.Invoke();
    }

    public virtual void UpdateView(int featureBetId, long featureBetValue)
    {
      // Example: id 2 gives state "3" while active and "3_dis" while inactive.
      string stateName = (featureBetId + 1).ToString() + (_isActive ? string.Empty : "_dis");
      _sceneObject.PostStateMachineEvent(stateName);
      _indicatorText.TextRenderer.Text = TypeExtensions.ToShortenedString(featureBetValue);
    }

    private void EnableButton()
    {
      if (_isActive == false)
      {
        _featureBetButton.Clicked += OnBetButtonPressed;
      }
    }

    private void DisableButton()
    {
      _featureBetButton.Clicked -= OnBetButtonPressed;
    }
  }
}
