/*
 * Wash-me summary popup: it shows the collected coin amount, takes a background image added at run
 * time, and raises CollectClicked when the collect button is pressed. It exposes the background
 * holder and the coin animation holder so callers can place other nodes in them.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
  [SceneResource("PetCommon/WashMeSummaryPopup/sceneLandscape.object")]
  public class PetWashMeSummaryPopup : PopupV3Layout<Monosyne.Unit>
  {
    public static class States
    {
      public const string Up = "up";
    }

    protected ControlNode _backgroundHolder;
    protected ButtonNode _collectBtn;
    protected BitmapTextNode _coinsValue;
    protected ControlNode _coinsAnimationHolder;

    public PetWashMeSummaryPopup(ContainerNode node) : base(node)
    {
    }

    public ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

    public ControlNode WashMeSummaryBackground => _backgroundHolder;

    public event Action CollectClicked;

    protected override void OnInitialize()
    {
      base.OnInitialize();

      // CollectClicked is read when the click happens, so subscribing after initialization works,
      // and a click with no subscriber does nothing.
      _collectBtn.Clicked += () => CollectClicked?.Invoke();
    }

    public void SetBackground(WebImageNode background)
    {
      // Each call adds another child; earlier backgrounds stay in the holder unless they are
      // removed elsewhere.
      _backgroundHolder.AddChild(background);
    }
    
    public void SetCoinsAmount(double coinsAmount)
    {
      // Uses the same comma-separated formatting as the coins animation control, but without first
      // truncating the amount to a long.
      _coinsValue.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
    }

    public void CollectBtn_Up()
    {
      _collectBtn.StateMachine.SendEvent(States.Up);
    }

    protected override void InitializeComponents()
    {
      _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
      _collectBtn = _sceneObject.FindById<ButtonNode>("collectBtn");
      _coinsValue = _sceneObject.FindById<BitmapTextNode>("coinsValue");
      _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
      base.InitializeComponents();
    }
  }
}
