/*
 * Turns the current spin response into the list of positions that receive a repeated-prize icon.
 * The list holds view-reel cells containing a scatter icon, followed by the keys of
 * ScattersAfterStop. Each model gets a PositionTag built from its coordinates, so a point (2, 1)
 * gives "p_2_1". GetRepeatedPrize returns the accumulated repeated-prize coin amount.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Providers.FreeSpins;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky
{
	public class Slot383RepeatedPrizeFlowDataProvider
	{
		private readonly IList<int> _scatterIcons;
		private readonly IResponseProvider<Slot383MaasSpinModel> _responseProvider;

		public Slot383RepeatedPrizeFlowDataProvider(IList<int> scatterIcons,
			IResponseProvider<Slot383MaasSpinModel> responseProvider)
		{
			_scatterIcons = scatterIcons;
			_responseProvider = responseProvider;
		}

		public IList<Slot383RepeatedPrizeModel> GetRepeatedPrizeModels()
		{
			// The two sources are concatenated without removing duplicates, so a cell found in
			// both yields two models. A current spin response must exist.
			var stickedPositions =
				_responseProvider.Current.ViewReels.Find(_scatterIcons)
					.Concat(_responseProvider.Current.ScattersIcons.ScattersAfterStop.Keys);

			var models = new List<Slot383RepeatedPrizeModel>();

			foreach (var position in stickedPositions)
			{
				var point = position.AsPoint();

				models.Add(new Slot383RepeatedPrizeModel
				{
					Position = point,
					PositionTag = $"p_{point.X}_{point.Y}"
				});
			}

			return models;
		}

		public long GetRepeatedPrize() =>
			_responseProvider.Current.AccumulatedCoinsRepeatPrize;
	}
}
