/*
 * Connects chest rewards to the re-spins panel. It writes each chest's reward or a zero, and
 * forwards show, hide, highlight and animation calls. Rewards come from the latest spin model, or
 * from the start-game model when there is no spin model.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Counter
{
	public class Slot409ReSpinsPanelController
	{
		private readonly Slot409ReSpinsPanel _reSpinsPanel;
		private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;
		private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;

		/// <summary>
		/// Uses the spin model's ChestRewards when present, otherwise the start-game model's, which
		/// requires _startModel.Current to be set.
		/// </summary>
		private Slot409ChestRewardsModel ChestRewardsModel => _spinModel.Current?.ChestRewards ?? _startModel.Current.ChestRewards;

		public Slot409ReSpinsPanelController(Slot409ReSpinsPanel reSpinsPanel, IResponseProvider<Slot409MaasStartGameModel> startModel, IResponseProvider<Slot409MaasSpinModel> spinModel)
		{
			_reSpinsPanel = reSpinsPanel;
			_startModel = startModel;
			_spinModel = spinModel;
		}

		public void SetValue()
		{
			foreach (var chestReward in ChestRewardsModel.ChestsReward)
			{
				_reSpinsPanel.SetValue(chestReward.ChestType, chestReward.Reward);
			}
		}

		/// <summary>
		/// Zeroes only the chest types listed in the current rewards model, not every chest type.
		/// </summary>
		public void ResetValue()
		{
			foreach (var chestReward in ChestRewardsModel.ChestsReward)
			{
				_reSpinsPanel.SetValue(chestReward.ChestType, 0);
			}
		}

		public void SetValue(Slot409ChestType chestType, double value)
		{
			_reSpinsPanel.SetValue(chestType, value);
		}

		public void Show()
		{
			_reSpinsPanel.Show();
		}

		/// <summary>
		/// Hiding is done by returning the panel to its Default state.
		/// </summary>
		public void Hide()
		{
			_reSpinsPanel.Default();
		}

		public void Anim(Slot409ChestType chestType)
		{
			_reSpinsPanel.Anim(chestType);
		}

		public void Highlight(Slot409ChestType chestType)
		{
			_reSpinsPanel.Highlight(chestType);
		}

		public Task AnimAsync(Slot409ChestType chestType, CancellationToken token)
		{
			return _reSpinsPanel.AnimAsync(chestType, token);
		}
	}
}
