/*
 * Caches a single shared-slot ticket and fetches one from SharedSlotTicketApi only when no valid
 * ticket is held. The game id is passed as the API's machine id. Extending is skipped when no
 * ticket is cached.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Ticket.Api;
using TelmeRia.Shared.SharedSlot.Ticket.Data;

namespace TelmeRia.Shared.SharedSlot.Ticket.Service
{
	public class SharedSlotSessionService : ISharedSlotSessionService
	{
		private readonly SharedSlotTicketApi _ticketApi;
		private SharedSlotTicketModel _model = SharedSlotTicketModel.Empty;
		
		public SharedSlotSessionService(SharedSlotTicketApi ticketApi)
		{
			_ticketApi = ticketApi;
		}

		public async Task<SharedSlotTicketModel> CreateTicket(int gameId)
		{
			// A cached ticket is returned without a request, even when gameId differs from the one
			// that produced it.
			if (IsValid)
			{
				return _model;
			}

			await RefreshTicket(gameId);
			return _model;
		}

		public Task ExtendTicket(int gameId)
		{
			if(!IsValid)
			{
				return Task.CompletedTask;
			}
			
			try
			{
				// The try covers only exceptions thrown synchronously while starting the call. A
				// failure inside the returned task reaches whoever awaits it.
				return _ticketApi.ExtendTicket(gameId, _model.Ticket);
			}
			catch (Exception)
			{
				return Task.CompletedTask;
			}
		}
		
		public string Ticket => _model.Ticket;
		/// <summary>
		/// This is a reference comparison with the sentinel, so any model created from a server id
		/// counts as valid.
		/// </summary>
		public bool IsValid => _model != SharedSlotTicketModel.Empty;
		
		private async Task<bool> RefreshTicket(int gameId)
		{
			// The cache is cleared before awaiting, so IsValid is false while the request runs. If
			// GetTicket throws, the cache stays Empty and the exception propagates to
			// CreateTicket's caller.
			_model = SharedSlotTicketModel.Empty;
			
			var sharedSlotTicket = await _ticketApi.GetTicket(gameId);
			// A null response or a null or empty TicketId leaves no ticket, and the next
			// CreateTicket call tries again.
			if(sharedSlotTicket != null && !string.IsNullOrEmpty(sharedSlotTicket.TicketId))
			{
				_model = new SharedSlotTicketModel(sharedSlotTicket.TicketId);
			}
			else
			{
				_model = SharedSlotTicketModel.Empty;
			}

			return _model != null;
		}
	}
}
