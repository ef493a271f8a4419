/*
 * Wash-me indicator tooltip driven by two state machines. One shows, hides or turns off the
 * tooltip. The other, on the textValue node, picks the visible message variant, from the level
 * lock to the free wash cooldown. The level and the countdown digits are written into text nodes
 * nested under textValue, and Show restarts the show animation when the tooltip is already
 * showing.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
  [SceneResource("PetCommon/WashMeIndicator/washMeTooltip.object")]
  public class PetWashMeIndicatorTooltipUiControl : UiControl
  {
    public static class States
    {
      public const string Off = "off";
      public const string Show = "show";
      public const string Hide = "hide";
      public const string LockedByLevel = "lockedByLevel";
      public const string LockedByCap = "lockedByCap";
      public const string FreeWashCooldown = "freeWashCooldown";
      public const string Inactive = "inactive";
      public const string Active = "active";
      public const string WashMe = "washMe";
    }

    protected ControlNode _washMeTooltip;
    protected ControlNode _textValue;
    protected BitmapTextNode _levelValue;
    protected ContainerNode _timer;
    protected BitmapTextNode _hh;
    protected BitmapTextNode _mm;
    protected BitmapTextNode _ss;

    public PetWashMeIndicatorTooltipUiControl(AbstractNode rootNode) : base(rootNode) { }

    public void Show()
    {
      // When the tooltip is already in the show state, hide is sent first, so the following show
      // event starts from hide instead of from show.
      if (_washMeTooltip.IsInState(States.Show)) WashMeTooltip_Hide();
      WashMeTooltip_Show();
    }

    public void UpdateTimer(TimeSpan timeSpan)
    {
      // Hours use TotalHours, so spans longer than a day are not wrapped: 1 day 2 h 5 min 9 s
      // shows 26, 05, 09. Minutes and seconds are the component values, padded to two digits.
      _hh.TextRenderer.Text = $"{(int) timeSpan.TotalHours:00}";
      _mm.TextRenderer.Text = $"{timeSpan.Minutes:00}";
      _ss.TextRenderer.Text = $"{timeSpan.Seconds:00}";
    }

    public void SetLevel(int level)
    {
      _levelValue.TextRenderer.Text = level.ToString();
    }

    public void WashMeTooltip_Off()
    {
      _washMeTooltip.StateMachine.SendEvent(States.Off);
    }

    public void WashMeTooltip_Show()
    {
      _washMeTooltip.StateMachine.SendEvent(States.Show);
    }

    public void WashMeTooltip_Hide()
    {
      _washMeTooltip.StateMachine.SendEvent(States.Hide);
    }

    public void TextValue_LockedByLevel()
    {
      _textValue.StateMachine.SendEvent(States.LockedByLevel);
    }

    public void TextValue_LockedByCap()
    {
      _textValue.StateMachine.SendEvent(States.LockedByCap);
    }

    public void TextValue_FreeWashCooldown()
    {
      _textValue.StateMachine.SendEvent(States.FreeWashCooldown);
    }

    public void TextValue_Inactive()
    {
      _textValue.StateMachine.SendEvent(States.Inactive);
    }

    public void TextValue_Active()
    {
      _textValue.StateMachine.SendEvent(States.Active);
    }

    public void TextValue_WashMe()
    {
      _textValue.StateMachine.SendEvent(States.WashMe);
    }

    protected override void InitializeComponents()
    {
      _washMeTooltip = _sceneObject.FindById<ControlNode>("washMeTooltip");
      _textValue = _washMeTooltip.FindById<ControlNode>("textValue");
      // The level text and the timer are found under textValue, and the digits under timer, so the
      // scene must keep that nesting.
      _levelValue = _textValue.FindById<BitmapTextNode>("levelValue");
      _timer = _textValue.FindById<ContainerNode>("timer");
      _hh = _timer.FindById<BitmapTextNode>("hh");
      _mm = _timer.FindById<BitmapTextNode>("mm");
      _ss = _timer.FindById<BitmapTextNode>("ss");
      base.InitializeComponents();
    }
  }
}
