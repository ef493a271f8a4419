/*
 * Defines the shared base for one row of the buy-coins popup. Subclasses supply the text setters,
 * the nodes and the parameterless mode methods, while this base holds two helpers that switch an
 * amounts container between layouts. Both helpers restart the container's state machine and then
 * post a state name. The async double-line helper also hides a green line sprite while the state
 * runs, then places it at the amount text and sizes it to that text. Each character of the amount,
 * with commas removed, gets one template width.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Buy.Coins
{
  public abstract class BuyCoinsSingleLineControlBase : UiControl, IBuyCoinsSingleLineControl
  {
    public abstract string Price { set; }
    public abstract string Amount { set; }
    public abstract string AmountWithDiscount { set; }
    public abstract string Multiplier { set; }
    public abstract CheckBoxNode CheckBox { get; }
    public abstract ContainerNode BenefitContainer { get; }
    protected abstract ContainerNode GreenLineTemplate { get; }

    public virtual event Action BuyButtonClicked;
    public virtual event Action IconsTooltipClicked;

    protected BuyCoinsSingleLineControlBase(AbstractNode rootNode) : base(rootNode)
    {
    }

    public abstract Task SetDoubleLinesModeAsync(CancellationToken token);

    protected async Task SetDoubleLinesModeAsync(ControlNode amountsContainer, NinePatchNode greenLineSprite, 
                                                 ControlNode parent, BitmapTextNode amountText, string state,
                                                 CancellationToken token)
    {
      amountsContainer.StateMachine.Restart();
      // The line's width is set to zero first, so if the token is cancelled during the await
      // below, the line stays hidden instead of keeping its old width.
      greenLineSprite.SpriteRenderer.Size = new Size(0, greenLineSprite.SpriteRenderer.Size.Height);

      // The template's width is read as the width for one character of the amount.
      var greenLineSpriteWidth = GreenLineTemplate.BoundingRect.Width;
      // The line is measured and placed only after this transition finishes, because the amount
      // text's position is read from the state the transition leaves it in.
      await amountsContainer.PostStateMachineEventAsync(state, token);
      if (token.IsCancellationRequested)
        return;

      // Commas are removed before counting, so "12,500" gives 5 characters; with a template width
      // of 10 the line below becomes 50 wide.
      var tmp = amountText.TextLineRenderer.Text.Replace(",", string.Empty).Length;
      // The X position is the parent's X plus the amount text's X, which lines up the line's left
      // edge with the text; Y is kept as it was.
      greenLineSprite.TransformModel.Position = new Vector2D(parent.TransformModel.Position.X + amountText.TransformModel.PositionX, greenLineSprite.TransformModel.Position.Y);
      greenLineSprite.SpriteRenderer.Size = new Size(greenLineSpriteWidth * tmp, greenLineSprite.SpriteRenderer.Size.Height);
    }

    internal void SetSingleLineMode(ControlNode amountsContainer, string state)
    {
      // Restarting before posting makes the state apply from the machine's start state, whatever
      // mode was active before; the double-line helper does the same.
      amountsContainer.StateMachine.Restart();
      amountsContainer.PostStateMachineEvent(state);
    }

    public abstract void FloatingAnimations();
    public abstract void AmountsContainerFloating();

    /// <summary>
    /// Explicit interface member that exposes the control's root node to callers typed as the
    /// interface.
    /// </summary>
    AbstractNode IBuyCoinsSingleLineControl.Root => Root;

    public abstract void SetSingleLineMode();
    public abstract void SetSmallFontMode();
    public abstract void SetBigFontMode();
  }
}
