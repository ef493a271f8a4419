/*
 * Turns a pending transaction API call into a TransactionStatusEntity that the concrete
 * controllers return. Each helper awaits the task itself. An ApiResponseException that is not a
 * BadResponseException becomes an entity with only Error set, and every other exception
 * propagates. On success the status helper copies the status, ticket, user, cost, page type and
 * Mgap flag, then calls the abstract FillRewardsInfo. The ticket helper copies only the status and
 * the ticket.
 */
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Slots.Common.API.Model.Payments;
using System;

namespace Slots.Common.Payments
{
    public abstract class PaymentServiceApiControllerBase
    {
        protected async Task<TransactionStatusEntity> FillStatusEntityWithGeTransactionStatus(Task<GetTransactionStatusResponse> responseTask)
        {
            TransactionStatusEntity transactionStatusEntity;
            GetTransactionStatusResponse response;
            try
            {
                // The await happens here so that the exception filter below can catch failures of
                // the API call.
                response = await responseTask;
                transactionStatusEntity = new TransactionStatusEntity();
            }
            catch (Exception ex) when (ex is ApiResponseException && !(ex is BadResponseException))
            {
                response = null;
                // The error entity has every other field at its default; a BadResponseException or
                // a non-API exception is not caught.
                transactionStatusEntity = FillError((ApiResponseException)ex);
            }

            // A task that completes with a null response yields an entity with neither Error nor
            // Status set.
            if (transactionStatusEntity.Error == null && response != null)
            {
                transactionStatusEntity.Status = response.Status;
                transactionStatusEntity.Message = response.Message;
                transactionStatusEntity.TransactionTicket = response.TransactionInfo.TransactionTicket;
                transactionStatusEntity.UserId = response.TransactionInfo.TransactionDetails.UserId;
                transactionStatusEntity.Cost = response.TransactionInfo.TransactionDetails.Cost;
                transactionStatusEntity.PaymentPageTypeId = response.TransactionInfo.TransactionDetails.PaymentPageTypeId;
                // A missing AdditionalInfo leaves MgapAvailable false.
                transactionStatusEntity.MgapAvailable = response.TransactionInfo.TransactionDetails.AdditionalInfo?.MgapAvailable ?? false;
                // Rewards are filled last, after the base fields are set, and only on a successful
                // response.
                FillRewardsInfo(transactionStatusEntity, response);
            }

            return transactionStatusEntity;
        }

        protected async Task<TransactionStatusEntity> FillStatusEntityWithStatusAndTicket(Task<TransactionStatusWithTicketResponse> responseTask)
        {
            TransactionStatusEntity transactionStatusEntity;
            TransactionStatusWithTicketResponse response;

            try
            {
                response = await responseTask;
                transactionStatusEntity = new TransactionStatusEntity();
            }
            catch (Exception ex) when (ex is ApiResponseException && !(ex is BadResponseException))
            {
                response = null;
                transactionStatusEntity = FillError((ApiResponseException)ex);
            }

            // Create and update responses copy only these two fields, so no rewards are filled
            // here.
            if (transactionStatusEntity.Error == null && response != null)
            {
                transactionStatusEntity.Status = response.Status;
                transactionStatusEntity.TransactionTicket = response.TransactionTicket;
            }

            return transactionStatusEntity;
        }

        protected abstract void FillRewardsInfo(TransactionStatusEntity transactionStatusEntity, GetTransactionStatusResponse response);

        private TransactionStatusEntity FillError(ApiResponseException exception)
        {
            var transactionStatusEntity = new TransactionStatusEntity();
            if (exception != null)
            {
                // For example, ErrorCode 17 gives Error "ErrorCode = 17"; callers detect failure
                // by a non-null Error.
                transactionStatusEntity.Error = $"ErrorCode = {exception.ErrorCode}";
            }

            return transactionStatusEntity;
        }
    }
}
