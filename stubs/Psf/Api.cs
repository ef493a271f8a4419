// Stand-in for the maker's Psf payment-flow SDK: the payments server API (over Playtika.Http) and
// the exceptions it throws.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Playtika.Http;
using Playtika.Http.Request;
using Playtika.Http.Response;
using Playtika.Serialization;
using Psf.PaymentFlow;
using Psf.PaymentFlow.Models;

namespace Psf.Api.Exceptions
{
    // The server answered, but not with what the caller can use.
    public class ApiResponseException : Exception
    {
        public ApiResponseException(HttpResponse response, string message, Exception innerException = null) : base(message, innerException)
        {
            Response = response;
        }

        public HttpResponse Response { get; }
    }
}

namespace Psf.Logging
{
    public static class PaymentLogCategories
    {
        public const string PaymentFlow = "PaymentFlow";
        public const string Recovery = "PaymentFlowRecovery";
    }
}

namespace Psf.Payments.EPayments
{
    public interface IEPaymentsApiService
    {
        Task<string> GetStoreAuthenticationTokenAsync(string sessionToken);
        Task<PaymentTransaction> CreateTransactionAsync(ProductInfo productInfo, CancellationToken cancellationToken);
        Task<PaymentTransaction> UpdateTransactionAsync(long transactionTicket, string status, string receipt, CancellationToken cancellationToken);
    }

    // Calls the e-payments server at basePath (JSON over the given HTTP service).
    public class EPaymentsApiService : IEPaymentsApiService
    {
        private readonly string _basePath;
        private readonly IHttpService _httpService;
        private readonly IDtoFormatter _dtoFormatter;

        public EPaymentsApiService(string basePath, IHttpService httpService, IDtoFormatter dtoFormatter)
        {
            _basePath = basePath?.TrimEnd('/') ?? string.Empty;
            _httpService = httpService;
            _dtoFormatter = dtoFormatter;
        }

        public async Task<string> GetStoreAuthenticationTokenAsync(string sessionToken)
        {
            var answer = await PostAsync<TokenResponse>("epayments/auth", new { sessionToken }, CancellationToken.None).ConfigureAwait(false);
            return answer?.token;
        }

        public Task<PaymentTransaction> CreateTransactionAsync(ProductInfo productInfo, CancellationToken cancellationToken) =>
            PostAsync<PaymentTransaction>("epayments/transaction/create", productInfo, cancellationToken);

        public Task<PaymentTransaction> UpdateTransactionAsync(long transactionTicket, string status, string receipt, CancellationToken cancellationToken) =>
            PostAsync<PaymentTransaction>("epayments/transaction/update", new { transactionTicket, status, receipt }, cancellationToken);

        internal async Task<T> PostAsync<T>(string method, object body, CancellationToken cancellationToken)
        {
            var request = new HttpRequest("POST", _basePath + "/" + method, new RequestContent(_dtoFormatter.Serialize(body), HttpContentType.JSON));
            var response = await _httpService.GetStringResponseAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new Psf.Api.Exceptions.ApiResponseException(response, $"{method} answered HTTP {response.StatusCode}");
            }

            return string.IsNullOrWhiteSpace(response.Content) ? default(T) : _dtoFormatter.Deserialize<T>(response.Content);
        }

        private class TokenResponse
        {
            public string token { get; set; }
        }
    }

    // Reports store purchases to the server (contravariant, so it serves any purchase type).
    public interface ITransactionsFacade<in TPurchase>
    {
        Task<PaymentTransaction> ReportAsync(long transactionTicket, TPurchase purchase, CancellationToken cancellationToken);
    }

    public class EPaymentsTransactionsFacade : ITransactionsFacade<object>
    {
        private readonly EPaymentsApiService _api;
        private readonly IDtoFormatter _dtoFormatter;

        public EPaymentsTransactionsFacade(string basePath, IHttpService httpService, IDtoFormatter dtoFormatter)
        {
            _api = new EPaymentsApiService(basePath, httpService, dtoFormatter);
            _dtoFormatter = dtoFormatter;
        }

        public Task<PaymentTransaction> ReportAsync(long transactionTicket, object purchase, CancellationToken cancellationToken) =>
            _api.UpdateTransactionAsync(transactionTicket, "PURCHASED", _dtoFormatter.Serialize(purchase), cancellationToken);
    }
}
