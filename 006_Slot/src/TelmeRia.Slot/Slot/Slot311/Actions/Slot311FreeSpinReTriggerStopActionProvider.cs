/*
 * Builds the reel stop sequence for free spins, where each reel's stop also hides sticky wild
 * icons that landed on scatter symbols. For each reel, GetAction chains a delay, the stop onto the
 * current response's symbols, a wait for that reel and a call to RemoveStickyWilds. After all
 * reels it waits for the whole slot to stop.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using TelmeRia.Slot.Slot.Slot311.Scatter.Icon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
namespace TelmeRia.Slot.Slot.Slot311.Actions
{
	public class Slot311FreeSpinReTriggerStopActionProvider : ISlotActionProvider
	{
		private readonly Slot311ScatterIconsConfig _scatterIconsConfig;

		private readonly IResponseProvider<SpinResponse> _responseProvider;

		private readonly IReelEngine _reelEngine;

		private readonly IGameConfig _gameConfig;

		private readonly IReelSoundModel _soundModel;

		private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;

		public Slot311FreeSpinReTriggerStopActionProvider(Slot311ScatterIconsConfig scatterIconsConfig, IResponseProvider<SpinResponse> responseProvider, IReelEngine reelEngine, IGameConfig gameConfig, IReelSoundModel soundModel, Slot290IconHolder<Slot311StickyWildControl> holder)
		{
			_scatterIconsConfig = scatterIconsConfig;
			_responseProvider = responseProvider;
			_reelEngine = reelEngine;
			_gameConfig = gameConfig;
			_soundModel = soundModel;
			_holder = holder;
		}

		public AbstractIntervalAction GetAction()
		{
			return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.FreeSpin).AddReelStopAction(delegate(SingleReelStopActionBuilder builder, int i)
			{
				builder.AddDelay(_gameConfig.FreeSpinConfig.SpinStopDelay).AddReelStop(_responseProvider.Current.ViewReels[i]).AddWaitReelStop()
					.AddCustom(new FuncIntervalAction(delegate
					{
						// Runs only after AddWaitReelStop, so icons are hidden once reel i has
						// stopped, and RemoveStickyWilds reads the response that is current at
						// that moment.
						RemoveStickyWilds(i);
					}, true))
					.Build();
			}, BuildType.FreeSpin).AddWaitSlotStop()
				.Build();
		}

		/// <summary>
		/// Treats each list position as the row, and hides a holder icon only where the symbol is a
		/// scatter and the holder has an icon at that point. Example: reel 2 shows ids [5, 9, 5], 5
		/// is a scatter, and the holder has icons at rows 0 and 1; only the icon at (2, 0) is
		/// hidden.
		/// </summary>
		private void RemoveStickyWilds(int reel)
		{
			List<int> list = _responseProvider.Current.ViewReels[reel];
			for (int i = 0; i < list.Count; i++)
			{
				int item = list[i];
				Point point = new Point(reel, i);
				if (_scatterIconsConfig.ScatterIcons.Contains(item) && _holder.Exist(point))
				{
					_holder.GetIcon(point).SetHide();
				}
			}
		}
	}
}
