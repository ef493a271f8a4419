/*
 * Turns a pending TransactionStatusWithInfoResponse into a flat
 * TransactionStatusWithTicketResponse that holds only status and ticket.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;

namespace Slots.Common.API.Model.Payments
{
    public static class TransactionResponseConvertor
    {
        /// <summary>
        /// Awaits the task passed in; the caller starts the request, and this method only waits for
        /// it and maps the result.
        /// </summary>
        public static async Task<TransactionStatusWithTicketResponse> PrepareCommonResponseEntity(Task<TransactionStatusWithInfoResponse> responseTask)
        {
            // Starts as null and stays null if the await throws an ApiResponseException that the
            // filter below catches.
            TransactionStatusWithTicketResponse responseWithTicket = null;
            try
            {
                var response = await responseTask;

                // The null-conditionals mean a null response, or one missing TransactionInfo,
                // still yields an object, just with null fields. BadResponseException, and any
                // exception outside ApiResponseException, passes through to the caller.
                responseWithTicket = new TransactionStatusWithTicketResponse
                {
                    Status = response?.Status,
                    TransactionTicket = response?.TransactionInfo?.TransactionTicket
                };
            }
            catch (ApiResponseException ex) when (!(ex is BadResponseException))
            {
            }

            // Callers get null when the call failed with a caught API exception, so they must
            // check before use.
            return responseWithTicket;
        }
    }
}
