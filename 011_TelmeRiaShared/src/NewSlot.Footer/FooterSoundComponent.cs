/*
 * Plays footer sounds by forwarding button and bet events to a FooterSoundModel. InitializeAsync
 * seeds the stored lines and bet from the bet manager and builds the model. It must finish before
 * any handler runs, because every handler calls the model.
 */
using TelmeRia.Shared.Slot.Footer.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.PaytableEvents;
using TelmeRia.Slot.Events.SoundEvents;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Footer
{
	public class FooterSoundComponent : ListenerSlotComponent,
		IListener<LinesChanged>,
		IListener<BetChanged>,
		IListener<SpinPressed>,
		IListener<StopPressed>,
		IListener<MaxLinesPressed>,
		IListener<StopAutoSpinPressed>,
		IListener<LongSpinPressed>,
		IListener<PaytableIsClosed>,
		IListener<StartFreeSpinsClose>
	{
		private readonly IFooterSoundModelFactory _factory;
		private FooterSoundModel _model;
		/// <summary>
		/// Last seen lines and bet, compared with each change to choose the increase or decrease
		/// sound.
		/// </summary>
		private long _lines;
		private long _bet;

		public FooterSoundComponent(IFooterSoundModelFactory factory)
		{
			_factory = factory;
		}

		public override async Task InitializeAsync(CancellationToken token)
		{
			_lines = MachineEnvironment.BetManager.LinesCount;
			_bet = MachineEnvironment.BetManager.FeatureValue;
			_model = await _factory.CreateAsync(MachineEnvironment.SoundsScene);
		}

		/// <summary>
		/// Equal counts play nothing. A rise plays Increase unless the max-bet button caused it,
		/// and a fall always plays Decrease. For example, stored 10 and message 20 from max bet
		/// plays nothing, but 20 is still stored. BetChanged works the same way.
		/// </summary>
		public void Handle(LinesChanged message)
		{
			if (_lines == message.Count)
			{
				return;
			}

			if (_lines < message.Count)
			{
				if (!message.IsMaxBetButtonPressed)
				{
					_model.Increase();
				}
			}
			else
			{
				_model.Decrease();
			}

			_lines = message.Count;
		}

		public void Handle(BetChanged message)
		{
			if (_bet == message.Count)
			{
				return;
			}

			if (_bet < message.Count)
			{
				if (!message.IsMaxBetButtonPressed)
				{
					_model.Increase();
				}
			}
			else
			{
				_model.Decrease();
			}

			_bet = message.Count;
		}

		public void Handle(SpinPressed message)
		{
			_model.Spin();
		}

		public void Handle(LongSpinPressed message)
		{
			_model.AutoSpinsMenu();
		}

		public void Handle(StopPressed message)
		{
			_model.Stop();
		}

		public void Handle(StopAutoSpinPressed message)
		{
			_model.Stop();
		}

		public void Handle(PaytableIsClosed message)
		{
			_model.Paytable();
		}

		public virtual void Handle(MaxLinesPressed message)
		{
			_model.Spin();
		}

		public void Handle(StartFreeSpinsClose message)
		{
			_model.StartFreeSpins();
		}
	}
}
