/*
 * Runs the three-item scatter pick inside a popup. CreateAsync builds the popup, routes its item
 * clicks into the base selection event, sets up a message queue executor on the popup from an XML
 * script, and records where scatter icons sit in the visible reels. Start must come after
 * CreateAsync, since it sends an Init message with those rows and item indexes 0 to 2. After the
 * server answers, CreateMessageResult packs the picked and unpicked wins into one message, and
 * ending the game closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ScatterGame;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot30.Scatter;

public class Slot30ScatterGame(ISlotUiControlFactory controlFactory) : AbstractScatterGame
{
	private const int ScatterIconsCount = 3;
	private readonly ISlotUiControlFactory _controlFactory = controlFactory;
	private Slot30ScatterPopup _popup;
	/// <summary>
	/// Only row positions are kept, not reel indexes, appended reel by reel. For example, reels
	/// [[5,9,1],[9,2,3]] with scatterId 9 give [1, 0].
	/// </summary>
	protected readonly List<int> _rows = new List<int>();

	public override async Task CreateAsync(IReadOnlyList<List<int>> viewReels, int scatterId, IResourceFactory resourceFactory, string nameScene, CancellationToken token)
	{
		_popup = await _controlFactory.CreateAndInitializeAsync<Slot30ScatterPopup>(token);
		Scene = _popup;
		_popup.ItemSelected += RaiseScatterSelected;
		_queueExecuterMessager = new QueueExecuterMessager(resourceFactory, "slot/scatterExecutor.xml", Scene);
		_queueExecuterMessager.OnMessageEnded += OnOnMessageEnded;
		ScatterGameEnded += delegate
		{
			_popup.Close();
		};
		foreach (List<int> viewReel in viewReels)
		{
			for (int j = 0; j < viewReel.Count; j++)
			{
				if (viewReel[j] == scatterId)
				{
					_rows.Add(j);
				}
			}
		}
	}

	public override void Start()
	{
		RoundMessage roundMessage = new RoundMessage(MessageResult.Incompleted);
		roundMessage.SetValue("rows", _rows);
		roundMessage.SetValue("ItemIndexes", (from i in Enumerable.Range(0, 3)
			select i).ToList());
		roundMessage.Name = "Init";
		_queueExecuterMessager.Proceed(roundMessage);
	}

	protected override RoundMessage CreateMessageResult(ScatterResponse scatterResponse, int selection)
	{
		RoundMessage roundMessage = new RoundMessage(MessageResult.Incompleted);
		List<object> list = new List<object>();
		List<int> list2 = new List<int>();
		List<float> list3 = new List<float>();
		// The loop reads PossibleWins[0..2], so the response needs at least three entries.
		// Example: wins [10,20,30] and selection 1 give SelectedIndex 1, SelectedValue and
		// TotalWin 20, NotSelectedIndexes [0,2], NotSelectedValues [10,30] and AllValues
		// [10,20,30].
		for (int i = 0; i < 3; i++)
		{
			list.Add(scatterResponse.PossibleWins[i]);
			if (i != selection)
			{
				list2.Add(i);
				list3.Add(scatterResponse.PossibleWins[i]);
			}
		}
		roundMessage.SetValue("SelectedIndex", selection);
		roundMessage.SetValue("SelectedValue", scatterResponse.PossibleWins[selection]);
		roundMessage.SetValue("NotSelectedIndexes", list2);
		roundMessage.SetValue("NotSelectedValues", list3);
		roundMessage.SetValue("TotalWin", scatterResponse.PossibleWins[selection]);
		roundMessage.AllValues = list;
		return roundMessage;
	}
}
