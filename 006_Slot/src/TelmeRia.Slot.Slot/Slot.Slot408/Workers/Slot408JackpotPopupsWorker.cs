/*
 * Shows a jackpot popup after a spin when the IsJackpotWin condition holds. It scans reel index 4
 * of the current response for the first configured jackpot icon and passes its position to the
 * popup controller. Cancellation and every other exception are swallowed, so neither a missing
 * icon nor a failed popup escapes DoWorkAsync.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.Conditions;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Jackpots;
using TelmeRia.Slot.Slot.Slot408.Model;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    internal class Slot408JackpotPopupsWorker : IWorker
{
    /// <summary>
    /// Zero-based index into ViewReels, so the fifth reel.
    /// </summary>
    private const int JackpotReel = 4;
    private readonly Slot408JackpotPopupController _jackpotPopupController;
    private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
    private readonly Slot408IconsConfig _iconsConfig;
    private readonly ICondition _isJackpotWin;

    public Slot408JackpotPopupsWorker(
        Slot408JackpotPopupController jackpotPopupController,
        IResponseProvider<Slot408MaasSpinModel> responseProvider,
        Slot408IconsConfig iconsConfig,
        IConditionProvider conditionProvider)
    {
        _jackpotPopupController = jackpotPopupController;
        _responseProvider = responseProvider;
        _iconsConfig = iconsConfig;
        _isJackpotWin = conditionProvider.GetCondition<ICondition>(Slot408ConditionConstants.IsJackpotWin);
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        try
        {
            // No popup is requested when the condition does not hold, so the response is not read
            // at all.
            if (_isJackpotWin.IsSatisfied())
            {
                await _jackpotPopupController.AddJackpotPopupByIconAsync(GetWinIcon(), token);
            }
        }
        catch (System.OperationCanceledException)
        {
        }
        catch (System.Exception)
        {
        }
    }

    private IconIndex GetWinIcon()
    {
        var reel = _responseProvider.Current.ViewReels[JackpotReel];
        // First throws when the reel holds no jackpot icon; the catch-all in DoWorkAsync absorbs
        // that.
        var icon = reel.First(i => _iconsConfig.JackpotWinIcons.Contains(i));
        // Example: reel [3, 12, 7] with jackpot icons {12} yields IconIndex(4, 1, 12, true).
        return new IconIndex(JackpotReel, reel.IndexOf(icon), icon, true);
    }
}
}
