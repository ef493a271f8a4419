/*
 * Owns the towers in the scene, built from the init data in order with the first one as the
 * jackpot tower. It forwards spin data, bet changes and resets to every tower. The prize is the
 * sum of all towers' prizes for the given jackpot flag.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
	public class Slot159TowersItem
	{
		public const int JackpotTowerIndex = 0;

		private readonly List<ITowerItem> _towers = new List<ITowerItem>();

		public Slot159TowersItem(ContainerNode slotScene, IList<Slot159TowerInitData> initData, long bet)
		{
			var container = slotScene.FindById<ControlNode>("towers");
			
			for (var i = 0; i < initData.Count; i++)
			{
				var data = initData[i];
				
				// The node id comes from the data's Id, not from the list position.
				var towerContainer = container.FindById<ControlNode>($"tower_{data.Id}");
				var tower = i == JackpotTowerIndex
					? new Slot159JackpotTowerItem(towerContainer, data, bet)
					: new Slot159TowerItem(towerContainer, data, bet) as ITowerItem;
				
				_towers.Add(tower);
			}
		}
		
		public void ProcessSpinData(IList<Slot159TowerSpinData> towersSpinData)
		{
			for (var i = 0; i < _towers.Count; i++)
			{
				// Spin data is matched by index, so it must list the towers in init order and hold
				// at least as many items as there are towers.
				_towers[i].ProcessSpinData(towersSpinData[i]);
			}
		}
		
		public void ChangeBet(long bet)
		{
			foreach (var tower in _towers)
			{
				tower.ChangeBet(bet);
			}
		}
		
		public void Reset()
		{
			foreach (var tower in _towers)
			{
				tower.Reset();
			}
		}

		public double GetPrize(bool isJackpot)
		{
			return _towers.Sum(tower => tower.GetPrize(isJackpot));
		}
	}
}
