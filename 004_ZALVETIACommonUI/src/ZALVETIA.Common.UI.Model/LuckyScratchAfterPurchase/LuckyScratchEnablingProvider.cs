/*
 * Decides whether Lucky Scratch applies to a purchase and caches the largest multiplier from the
 * MGAP service. IsLuckyScratchEnabled needs both the feature flag and the currency's flag.
 * UpdateLuckyScratchEnabledState fetches the multiplier under a lock, and
 * GetLuckyScratchMultiplier returns whatever has been cached, which stays 0 until a fetch
 * succeeds.
 */
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.FeatureChecker;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.MgapV2;

namespace ZALVETIA.Common.UI.Model.LuckyScratchAfterPurchase
{
	public class LuckyScratchEnablingProvider
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(LuckyScratchEnablingProvider));

		private readonly IMgapV2Service _mgapV2Service;
		private readonly IFeaturesChecker _featuresChecker;

		/// <summary>
		/// 0 means no multiplier has been loaded yet. Once it is set to a nonzero value, it is
		/// never fetched again.
		/// </summary>
		private double _multiplier;

		private readonly LockWithCancellation _lock = new LockWithCancellation();

		private bool IsEnabledFirstStep => _featuresChecker.IsEnabled(FeatureType.LuckyScratch);

		public LuckyScratchEnablingProvider(IFeaturesChecker featuresChecker, IMgapV2Service mgapV2Service)
		{
			_mgapV2Service = mgapV2Service;
			_featuresChecker = featuresChecker;
		}

		/// <summary>
		/// Returns true only when the LuckyScratch feature is on and
		/// currencyInfo.LuckyScratchEnabled is also true.
		/// </summary>
		public bool IsLuckyScratchEnabled(CoinsCurrencyInfo currencyInfo)
		{
			// Lucky Scratch SKU flag and Lucky Scratch FR enabled flag checking
			return IsEnabledFirstStep && currencyInfo.LuckyScratchEnabled;
		}

		public async Task UpdateLuckyScratchEnabledState(CoinsCurrencyInfo currencyInfo)
		{
			try
			{
				using (await _lock.ExecuteWithCancellationAsync())
				{
					// Skips the update only when both the feature flag and the currency flag are
					// off.
					if (!IsEnabledFirstStep && !currencyInfo.LuckyScratchEnabled)
					{
						return;
					}

					// A null or empty list leaves _multiplier at 0, so the next call tries again.
					// With [2, 5, 3] the cached value becomes 5.
					if (_multiplier == 0)
					{
						var multiplierList = await _mgapV2Service.GetMultipliersAsync();
						if (multiplierList != null && multiplierList.Count > 0)
						{
							_multiplier = multiplierList.Max();
						}
					}
				}
			}
			catch (System.OperationCanceledException) { }
		}

		public double GetLuckyScratchMultiplier()
		{
			return _multiplier;
		}
	}
}
