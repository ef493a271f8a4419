/*
 * Extends the base sticky icons controller with a full-board test that counts chip and jackpot
 * chip icons on the reels.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot326.Chips;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot333.Sticky;

public class Slot333StickyIconsIconsController : Slot326StickyIconsIconsController
{
    private readonly Slot333GameMusicController _musicController;
    private int ParticleDelay = 100;
    public Slot333StickyIconsIconsController(
        ISlot326StickyUiControl stickyControl,
        IResponseProvider<SpinResponse> responseProvider,
        ISlot326ChipsValueProvider chipsValueProvider,
        ISlot326ChipsConfig chipsConfig,
        Slot326Config slotConfig,
        Slot326FlyIconController flyParticle,
        ISpinStopFooter footer,
        Slot333GameMusicController musicController)
        : base(stickyControl, responseProvider, chipsValueProvider, chipsConfig, slotConfig, flyParticle, footer)
    {
        _musicController = musicController;
    }

    public override bool IsFullBoard(SpinResponse response)
    {
        // This counts the cells of the given response that match either regular or jackpot chip
        // ids.
        var stickyCount = response.ViewReels.Find(ChipsConfig.ChipIconIds.Concat(ChipsConfig.JackpotChipIconIds).ToList()).Count;
        // The board is full when that count equals reel count times the rows in the first reel of
        // the current response, e.g. 5 reels of 3 rows need 15 chips. Reading ViewReels[0]
        // requires at least one reel.
        var isFullBoard = stickyCount == ResponseProvider.Current.ViewReels.Count * ResponseProvider.Current.ViewReels[0].Count;

        return isFullBoard;
    }
}
