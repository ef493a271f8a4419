/*
 * Supplies the pot accumulations the scats controller displays. It supplies them either from the
 * server data or by counting the pot icons on the current reels and pricing them from the
 * start-game paytable.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Model;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Data
{
  public class Slot349ScatsDataProvider : ISlot349ScatsDataProvider
  {
    private readonly IResponseProvider<Slot349MaasStartGameModel> _startGameResponseProvider;
    private readonly IResponseProvider<Slot349MaasSpinModel> _responseProvider;
    private readonly Slot349Config _config;
    private readonly IBetManagerProvider _betManagerProvider;

    public Slot349ScatsDataProvider(IResponseProvider<Slot349MaasStartGameModel> startGameResponseProvider,
      IResponseProvider<Slot349MaasSpinModel> responseProvider, Slot349Config config,
      IBetManagerProvider betManagerProvider)
    {
      _startGameResponseProvider = startGameResponseProvider;
      _responseProvider = responseProvider;
      _config = config;
      _betManagerProvider = betManagerProvider;
    }

    /// <summary>
    /// Uses the current spin response's accumulations when a response exists; before any spin it
    /// falls back to the start-game response.
    /// </summary>
    public Slot349ScatsAccumulations ScatterValues()
    {
      return _responseProvider.Current?.Accumulations ?? _startGameResponseProvider.Current.Accumulations;
    }

    public Slot349ScatsAccumulations ReSpinsInitialValues()
    {
      var multiplierPots = new List<int>();
      var cashPots = new List<int>();

      // Every visible icon across all reels is checked, so repeated icons are counted each time.
      // An id found in both icon sets counts only as a multiplier pot.
      foreach (var number in _responseProvider.Current.ViewReels.SelectMany(reel => reel))
      {
        if (_config.Icons.MultiplierPotIcons.Contains(number))
        {
          multiplierPots.Add(number);
        }
        else if (_config.Icons.CashIcons.Contains(number))
        {
          cashPots.Add(number);
        }
      }


      // Coin pots are priced relative to the total feature bet, e.g. prizes summing to 5 with
      // TotalFeatureValue 200 give 5 * 200 / 100 = 10.
      return new Slot349ScatsAccumulations
      {
        ScatCollection = new Slot349ScatCollection
        {
          AccumulatedCoinValue = GetValues(cashPots) * _betManagerProvider.BetManager.TotalFeatureValue / 100,
          AccumulatedMultiplierValue = GetValues(multiplierPots)
        }
      };
    }

    /// <summary>
    /// Sums the first prize of each id's paytable entry; First throws if an id has no entry, and an
    /// empty list sums to 0.
    /// </summary>
    private int GetValues(List<int> multiplierPots)
    {
      List<PaytableItem> payTable = _startGameResponseProvider.Current.PayTable;
      return multiplierPots.Select(pot => payTable.First(p => p.id == pot))
        .Select(payTableItem => payTableItem.prizes[0]).Sum();
    }
  }
}
