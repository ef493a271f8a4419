/*
 * Places a sticky UI control over each sticky icon the provider reports, skipping cells that
 * already hold one, and fills in its coin value and display state. Icons are handled one after
 * another, each awaited before the next, and RemoveIcons clears them all through the sticky icon
 * controller.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;

using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using Configs;
using CashIcons;
using Ui;

public interface ISlot349StickyIconProcessor
{
  Task ProcessStickyIconsAsync(CancellationToken token);
  Task ProcessIconInfoAsync(IconIndex icon, Slot336.CashIcons.Slot336CashIconInfo iconInfo, CancellationToken token);
  void RemoveIcons();
}

public class Slot349StickyIconProcessor : ISlot349StickyIconProcessor
{
  private readonly IStickyIconController _stickyIconController;
  private readonly Slot349StickyIconsProvider _stickyIconsProvider;
  private readonly Slot349Config _config;
  private readonly Slot349CashIconValueProvider _iconValueProvider;

  public Slot349StickyIconProcessor(
      IStickyIconController stickyIconController,
      Slot349StickyIconsProvider stickyIconsProvider,
      Slot349Config cashIconsConfig,
      Slot349CashIconValueProvider iconValueProvider
      )
  {
    _stickyIconController = stickyIconController;
    _stickyIconsProvider = stickyIconsProvider;
    _config = cashIconsConfig;
    _iconValueProvider = iconValueProvider;
  }

  public async Task ProcessStickyIconsAsync(CancellationToken token)
  {
    var stickyIconsInfo = _stickyIconsProvider.GetStickyIcons();
    foreach (var iconInfo in stickyIconsInfo)
    {
      // Position X is the reel and Y the line, matching the order GetStickyIcon expects.
      var icon = _stickyIconsProvider.GetStickyIcon(iconInfo.Position.X, iconInfo.Position.Y);
      await ProcessIconInfoAsync(icon, iconInfo, token);
    }
  }

  public async Task ProcessIconInfoAsync(IconIndex icon, Slot336.CashIcons.Slot336CashIconInfo iconInfo, CancellationToken token)
  {
    var iconId = icon.DrawableIndex;
    // A cell that already holds a sticky control keeps it, so calling the pass again only adds
    // icons not yet stuck.
    if (_stickyIconController.IsExists(iconInfo.Position))
      return;
    var control = await _stickyIconController.StickAsync<Slot349StickyIconUiControl>(icon.ToString(), iconInfo.Position, token);
    // The drawable id picks a cash index from the mapping, falling back to 0 when unmapped; the
    // price found for it becomes the coin text, which stays blank unless positive.
    var value = _iconValueProvider.GetIconPrice(_config.Icons.CashIconsMapping.ContainsKey(iconId) ? 
        _config.Icons.CashIconsMapping[iconId]
        : 0); 
    control.SetCoinValue(value);
    control.Show(iconId);
  }

  public void RemoveIcons()
  {
    _stickyIconController.RemoveIcons();
  }
}
