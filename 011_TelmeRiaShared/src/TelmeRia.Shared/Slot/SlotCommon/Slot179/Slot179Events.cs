using Slots.Common.API.Model.Machine;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot179
{
	/// <summary>The slot market's events (Slot179 and the slots built on its market): the gems, the book's page, the start game.</summary>
	public class Slot179Events
	{
		public class GemsCountChanged
		{
			public readonly int GemsCount;

			public GemsCountChanged(int gemsCount)
			{
				GemsCount = gemsCount;
			}
		}

		public class BookPageChanged
		{
			public readonly BookPage Page;

			public BookPageChanged(BookPage page)
			{
				Page = page;
			}
		}

		public class StartGameReceived
		{
			public readonly StartGameResponse StartGame;

			public StartGameReceived(StartGameResponse startGame)
			{
				StartGame = startGame;
			}
		}
	}
}
