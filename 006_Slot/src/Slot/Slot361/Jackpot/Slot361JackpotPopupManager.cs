/*
 * Shows the popup for one jackpot and adds its amount to the running win. The amount comes from
 * the spin response for the Social jackpot and from the panel data for all others. A Social win
 * also plays on the social panel first, and may be credited straight to coins. Afterwards the
 * footer highlight and the total-win counter animate together. Cancellation is swallowed, and the
 * amount passed in is returned.
 */
namespace TelmeRia.Slot.Slot.Slot361.Jackpot;
using System.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;

using Footer;
using Core.ReelNetAPI;
using Model;
using Shared.Popups.Jackpot.Controllers.Show;
using Shared.Popups.Jackpot.Data;
using Shared.Slot.Components.Jackpot;
using Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite;
using Shared.Slot.Footer;
using Slots.Common;
using Slots.Common.Helpers;

public class Slot361JackpotPopupManager : ISlot361JackpotPopupManager
{
    private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
    private readonly IJackpotPanelDataProvider _panelDataProvider;
    private readonly IJackpotShowPopupController _popupController;
    private readonly Slot361FooterHighlightController _footerHighlightController;
    private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;
    private readonly ISocialJackpotPanelController _jackpotPanelController;
    private readonly IFooterFreeSpinsTotalWinController _totalWinController;
    private readonly IGameSession _gameSession;

    public Slot361JackpotPopupManager(
        IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
        IJackpotPanelDataProvider panelDataProvider,
        IJackpotShowPopupController popupController,
        Slot361FooterHighlightController footerHighlightController,
        IResponseProvider<Slot361MaasSpinModel> responseProvider,
        ISocialJackpotPanelController jackpotPanelController,
        IGameSession gameSession,
        IFooterFreeSpinsTotalWinController totalWinController)
    {
        _typeToIdMappingConfig = typeToIdMappingConfig;
        _panelDataProvider = panelDataProvider;
        _popupController = popupController;
        _footerHighlightController = footerHighlightController;
        _responseProvider = responseProvider;
        _jackpotPanelController = jackpotPanelController;
        _gameSession = gameSession;
        _totalWinController = totalWinController;
    }
    
    /// <summary>
    /// Returns currentWinAmount plus the jackpot amount. If the token cancels at any awaited step,
    /// it returns currentWinAmount unchanged.
    /// </summary>
    public async Task<long> ShowPopupAsync(int jackpotId, long currentWinAmount, CancellationToken token)
    {
        try
        {
            // The mapping is keyed by type, so it is searched by value. First throws if the id is
            // unmapped, and that exception is not caught here.
            var jackpotType = _typeToIdMappingConfig.TypeToIdMapping
                .First(p => p.Value == jackpotId).Key;

            var dto = jackpotType == NamedJackpot.Social
                ? GenerateSocialDto(jackpotId, jackpotType)
                : GenerateRegularJackpotDto(jackpotId, jackpotType);

            if (jackpotType == NamedJackpot.Social)
            {
                await _jackpotPanelController
                    .PlayCurrentWinAsync(NamedJackpot.Social, dto.WinAmount, token);

                // The coins are added directly only when both the current and previous responses
                // report zero free spins left. If Previous is null, `null == 0` is false, so
                // nothing is added.
                if (_responseProvider.Current.CurrentFreeSpinCount == 0)
                {
                    if (_responseProvider.Previous?.CurrentFreeSpinCount == 0)
                    {
                        _gameSession.AddToCoins(dto.WinAmount);
                    }
                }
            }
            
            await _popupController.ShowPopupAsync(dto, token).WithCancellation(token);

            // For example, a running win of 1000 and a jackpot of 250 give 1250. This is the value
            // the counter animates to and the value returned.
            var newWinAmount = currentWinAmount + dto.WinAmount;

            await Task.WhenAll(
                    _footerHighlightController.WinAsync(token),
                    _totalWinController.StartDigitAnimationAsync(newWinAmount, token))
                .WithCancellation(token);

            return newWinAmount;
        }
        catch (OperationCanceledException)
        {
        }

        // Reached only through the catch. An OperationCanceledException at any await leaves the
        // win amount as it was passed in.
        return currentWinAmount;
    }

    private JackpotPopupDto GenerateSocialDto(int jackpotId, NamedJackpot type)
    {
        // The second argument is passed as 1 in both DTO builders.
        return new JackpotPopupDto(jackpotId, 1, _responseProvider.Current.SocialJpWinAmount);
    }

    private JackpotPopupDto GenerateRegularJackpotDto(int jackpotId, NamedJackpot type)
    {
        var jackpotData = _panelDataProvider.GetDataForType(type);
        return new JackpotPopupDto(jackpotId, 1, jackpotData.Amount);
    }
}
