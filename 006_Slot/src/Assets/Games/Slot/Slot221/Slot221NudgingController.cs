/*
 * Plays one reel nudge with an overlay animation. It creates and positions the animation over the
 * reel and starts the engine nudge. It then waits for the reel to stop and plays the animation,
 * which removes itself once done. An Interlocked counter of active nudges makes the enumerator's
 * nudge overrides clear only when the last concurrent nudge ends.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot221.Nudging;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.AnimationDecoder;
using Slots.Common.Machines.Resources;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221NudgingController
  {
    private readonly ReelEngine _engine;
    private readonly ContainerNode _nudgingHolder;
    private readonly ISlotUiControlFactory _uiControlFactory;
    private readonly IDynamicNudgingIconEnumerator _iconEnumerator;
    private int _activeNudges;

    public Slot221NudgingController(ReelEngine engine, ContainerNode nudgingHolder, ISlotUiControlFactory uiControlFactory)
    {
      this._engine = engine;
      this._nudgingHolder = nudgingHolder;
      this._uiControlFactory = uiControlFactory;
      // The cast requires the engine's enumerator to implement IDynamicNudgingIconEnumerator, or
      // it throws.
      this._iconEnumerator = (IDynamicNudgingIconEnumerator) this._engine.IconEnumerator;
    }

    public async Task NudgeReelAsync(
      int reel,
      int offset,
      IList<int> winTape,
      Vector2D velocity,
      CancellationToken token = default (CancellationToken))
    {
      // Incremented before the try and decremented in finally, so the count stays balanced even
      // when a step throws or is canceled.
      Interlocked.Increment(ref this._activeNudges);
      int remaining;
      try
      {
        Slot221NudgingAnimation animation = await this._uiControlFactory.CreateAndInitializeAsync<Slot221NudgingAnimation>(token: token);
        this._nudgingHolder.AddChild((AbstractNode) animation);
        // With a symbol width of 200, reel 2 sits at x = 400.
        animation.TransformModel.Position = new Vector2D((float) _engine.ReelConfig.SymbolSize.X * (float) reel, 0.0f);
        _engine.NudgeReel(reel, (uint) offset, winTape, velocity);
        AbstractIntervalAction action = animation.ShowAsync();
        // The removal is attached once to the action's Done, so the node leaves the holder when
        // the animation finishes.
        Monosyne.Ext.Utils.EventUtils.SubscribeFireOnceEvent(e => {
            action.Done += e;
        }, e => {
            action.Done -= e;
        }, () => {
            _nudgingHolder.RemoveChild((AbstractNode) animation);
        });
        // The animation plays only after this reel has stopped.
        await _engine.WaitReelStoppedAsync(reel, token);
        await animation.StartActionAsync((Monosyne.Actions.AbstractAction) action, token);
      }
      finally
      {
        remaining = Interlocked.Decrement(ref this._activeNudges);
      }
      // Only the nudge that brings the count to zero clears the overrides, so three reels nudging
      // together clear once, after the last finishes.
      if (remaining == 0)
        this._iconEnumerator.ClearNudgedWinIndexes();
    }
  }
}
