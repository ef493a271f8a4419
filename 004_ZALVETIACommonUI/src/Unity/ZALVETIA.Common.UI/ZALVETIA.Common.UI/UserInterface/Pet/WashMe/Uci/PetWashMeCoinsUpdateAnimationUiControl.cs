/*
 * Shows a coin balance and animates it counting from a stored start value to a new balance.
 * SetStartCoinsValue records the start and shows it at once. UpdateCoinsBalanceAsync then
 * interpolates over 1500 ms on the frame pulse, rewriting the text at each step with
 * comma-separated formatting.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
  [SceneResource("PetCommon/NewToaster/coinsToUserBalance.object")]
  public class PetWashMeCoinsUpdateAnimationUiControl : UiControl
  {
    public static class States
    {
      public const string Init = "init";
      public const string Show = "show";
    }

    protected ControlNode _coinsAnimation;
    protected BitmapTextNode _coinsValue;

    private double _prevBalance;

    public PetWashMeCoinsUpdateAnimationUiControl(AbstractNode rootNode) : base(rootNode) { }

    public void SetStartCoinsValue(double value)
    {
      _prevBalance = value;
      _coinsValue.TextRenderer.Text = value.ToCommaSeparatedString();
    }

    private const int UpdateCoinsAnimationDuration = 1500;
    public Task UpdateCoinsBalanceAsync(double currentBalance)
    {
      // Both ends are cast to long, dropping fractions, so going from 1200.9 to 3400.5 counts
      // between 1200 and 3400. _prevBalance is not updated here, so a second call starts again
      // from the value last passed to SetStartCoinsValue.
      return new Animator(FramePulse).LinearInterpolationAsync(
        UpdateCoinsAnimationDuration,
        (long)_prevBalance,
        (long)currentBalance,
        coinsValue => _coinsValue.TextRenderer.Text = ((long)coinsValue).ToCommaSeparatedString());
    }

    public void CoinsAnimation_Init()
    {
      _coinsAnimation.StateMachine.SendEvent(States.Init);
    }

    public void CoinsAnimation_Show()
    {
      _coinsAnimation.StateMachine.SendEvent(States.Show);
    }

    protected override void InitializeComponents()
    {
      _coinsAnimation = _sceneObject.FindById<ControlNode>("coinsAnimation");
      _coinsValue = _coinsAnimation.FindById<BitmapTextNode>("coinsValue");
      base.InitializeComponents();
    }
  }
}
