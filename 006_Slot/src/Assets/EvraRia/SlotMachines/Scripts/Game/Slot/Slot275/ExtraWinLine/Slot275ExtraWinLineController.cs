/*
 * Plays the extra-win animations for this slot in two styles. ShowParallelWinAsync lights every
 * icon of the paying index-0 win line at once. ShowSequentialWinAsync steps through the
 * out-of-line icons one by one and raises the displayed win by the per-icon free-spin value after
 * each. Both run the action the animator supplies, put the footer in its busy-stop state and play
 * the same scene sound node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using SlotEvents = TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot275.ExtraWinLine
{
  internal class Slot275ExtraWinLineController : ISlot275ExtraWinLineController
  {
    private readonly IFramePulse _pulse;
    private readonly IReelEngine _engine;
    private readonly ISpinStopFooter _footer;
    private readonly ISlotSceneProvider _scene;
    private readonly Slot275IconsConfig _icons;
    private readonly IEventPublisher _publisher;
    private readonly ISlotActionProvider _animator;
    private readonly Slot275WinLinesConfig _config;
    private readonly IResponseProvider<SpinResponse> _response;
    private readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;

    public Slot275ExtraWinLineController(IReelEngine engine, IResponseProvider<SpinResponse> response,
      ISlotActionProvider animator, ISlot275FreeSpinsPanelDataProvider dataProvider,
      IEventPublisher publisher, IFramePulse pulse, ISpinStopFooter footer, ISlotSceneProvider scene,
      Slot275WinLinesConfig config, Slot275IconsConfig icons)
    {
      _icons = icons;
      _pulse = pulse;
      _scene = scene;
      _engine = engine;
      _config = config;
      _footer = footer;
      _response = response;
      _animator = animator;
      _publisher = publisher;
      _dataProvider = dataProvider;
    }

    /// <summary>
    /// Returns null when no win line with index 0 pays.
    /// </summary>
    private IList<int> GetExtraLineIcons()
    {
      return _response.Current.WinLines
        .FirstOrDefault(x => x.LineIndex == 0 && x.WinAmount > 0)
        ?.IconsIndexes;
    }

    public async Task ShowParallelWinAsync(CancellationToken token)
    {
      var extraLineIcons = GetExtraLineIcons();

      await _pulse.StartActionAsync(_animator.GetAction(), token);
      // The animator action runs even when there is nothing to light, and a cancel during it ends
      // the method before the footer changes.
      if (extraLineIcons.IsNullOrEmpty() || token.IsCancellationRequested)
        return;

      var tasks = new List<Task>();

      _footer.ToBusyStop();
      foreach (var i in extraLineIcons)
      {
        // Icon indexes are mapped to a reel and line through the view reels to find the stopped
        // entity.
        var position = _response.Current.ViewReels.GetIndex(i);
        var entity = _engine.GetStopedEntity(position.Reel, position.Line);
        tasks.Add(_engine.StartAnimationAsync(entity, string.Empty, token));
      }

      GetSound().Play();
      // All line animations run together and the configured delay follows; then the footer returns
      // to idle unless the response is a scatter or the token was cancelled.
      await Task.WhenAll(tasks);
      await GameTimer.Wait(_config.LightingAnimationDelay, _pulse, token);
      if (!_response.Current.IsScatter && !token.IsCancellationRequested)
        _footer.ToIdleSpin();
    }

    public async Task ShowSequentialWinAsync(CancellationToken token)
    {
      var icons = _response.Current.FindIcons(_icons.OutOfLineIconId);
      if (icons.IsNullOrEmpty())
        return;

      _footer.ToBusyStop();
      var sumPerIcon = _dataProvider.GetCurrentFreeSpinIconValue();
      // Starts below the free-spins amount by one value per icon so the last step lands on it: 500
      // with 3 icons at 50 each shows 350, then 400, 450 and 500.
      var initWin = _response.Current.FreeSpinsAmount - (icons.Count * sumPerIcon);
      var currentWin = initWin;
      _publisher.SendMessage(new SlotEvents.Win(0, (long) initWin));

      await _pulse.StartActionAsync(_animator.GetAction(), token);

      foreach (var icon in icons)
      {
        GetSound().Play();
        currentWin += sumPerIcon;
        var entity = _engine.GetStopedEntity(icon.Reel, icon.Line);
        // Each icon's animation is awaited before its win message, so the total climbs in step
        // with the icons.
        await _engine.StartAnimationAsync(entity, string.Empty, token);
        _publisher.SendMessage(new SlotEvents.Win(0, (long) currentWin));
        _engine.StopAnimation(entity, string.Empty);
        GetSound().Stop();
      }
    }

    private SoundPlayerNode GetSound()
    {
      return _scene.SoundScene.FindById<AbstractNode>("icon_1_sound").ExtractSound();
    }
  }
}
