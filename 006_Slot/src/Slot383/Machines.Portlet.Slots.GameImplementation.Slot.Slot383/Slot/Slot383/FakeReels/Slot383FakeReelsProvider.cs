/*
 * Supplies fake reel strips by copying the regular spin config's SpinedReels into new nested
 * lists, so callers can edit them without changing the config. Every public method, including the
 * indexed overload, returns that same base-game set, and the index is not used.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot383.FakeReels
{
	public class Slot383FakeReelsProvider : ISlot383FakeReelsProvider, IFakeReelsProvider
	{
		private readonly IGameConfig _gameConfig;

		public Slot383FakeReelsProvider(IGameConfig gameConfig)
		{
			_gameConfig = gameConfig;
		}

		public List<List<int>> GetFakeReels()
		{
			return GetFakeReels(0);
		}

		public List<List<int>> GetFakeReels(int index)
		{
			return GetFakeReelsBaseGame();
		}

		public List<List<int>> GetFakeReelsBeforeSpin()
		{
			return GetFakeReelsBaseGame();
		}

		private List<List<int>> GetFakeReelsBaseGame()
		{
			return _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
		}
	}
}
