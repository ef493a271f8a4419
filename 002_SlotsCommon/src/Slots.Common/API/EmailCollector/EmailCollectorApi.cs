/*
 * Client for the email collector service. It routes requests through the session-checking conveyor
 * with an EmptyServerCommunicator, which hands the raw body back as the result type. It saves an
 * address, records a popup interaction and confirms an address for a feature, each time posting a
 * JSON body built by a lambda and serialized with Json.NET. In the first two calls, HTTP 400 is
 * treated as a rejected address rather than a failure.
 */
using System.Threading;
using ApiCommunication.Exceptions;
namespace Slots.Common.API.EmailCollector {
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.EmailCollectorService;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers;

public class EmailCollectorApi : ApiBaseWithSessionCheck, IEmailCollectorApi
{
    public EmailCollectorApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(Slots.Common.Network.ServerType.EmailCollector))
    {
    }

    public async Task<EmailCollectorSaveEmailModel> SaveUserEmailAsync(string emailAddress)
    {
        try
        {
            // The address is built here rather than through CreateAddressPost so that it also
            // disables caching and accepts an empty data payload.
            var request = CreatePostAddress("send-email");
            await RequestConveyor.MakeRequestAsync<object>(
                request, () => new EmailCollectorSaveEmailRequest
                {
                    email = emailAddress
                }, JsonConvert.SerializeObject, "application/json");
            return new EmailCollectorSaveEmailModel()
            {
                IsSuccess = true
            };
        }
        catch (ApiResponseException e)
        {
            // A 400 puts the server's response text in ErrorMessage, and any other
            // ApiResponseException code yields a bare failure model. As a result, callers never
            // receive that exception type from this method.
            return e.ErrorCode == 400L ? new EmailCollectorSaveEmailModel()
            {
                IsSuccess = false,
                ErrorMessage = e.Response
            } : new EmailCollectorSaveEmailModel()
            {
                IsSuccess = false
            };
                
        }
    }

    public async Task<bool> ValidateUserEmailAsync(string emailAddress, string popupParam, CancellationToken token)
    {
        // The interaction type travels in the query string, while the email address goes in the
        // JSON body.
        var request = CreateAddressPost("email-popup-interaction?popupInteractionType=" + popupParam)
            .WithExpectNullData();
        try
        {
            await RequestConveyor.MakeRequestAsync<ServerResponseBase>(
                request, () => new EmailCollectorPopupInteractionRequest
                {
                    emailAddress = emailAddress
                }, JsonConvert.SerializeObject, "application/json")
                .WithCancellation(token);
        }
        catch (ApiResponseException e)
        {
            // A 400 means the address was rejected and maps to false, and other codes are
            // rethrown. Completion without an exception maps to true.
            if (e.ErrorCode == 400L)
            {
                return false;
            }
                
            throw;
        }
        return true;
    }
        
    public Task ConfirmEmailForFeatureAsync(
        string featureName, 
        string emailAddress, 
        bool marketingConsent, 
        CancellationToken token, 
        string configId = null)
    {
        var address = $"feature/email-verification?featureName={featureName}";
        // configId is appended only when it is non-empty. For example, featureName=x and
        // configId=7 give feature/email-verification?featureName=x&configId=7.
        if (!string.IsNullOrEmpty(configId))
        {
            address += $"&configId={configId}";
        }
        
        var request = CreateAddressPost(address)
            .WithExpectNullData();
        
        // The task is returned without being awaited, so failures reach the caller when it awaits.
        return RequestConveyor.MakeRequestAsync<object>(
                 request, () => new FeatureEmailVerificationRequest
                 {
                     emailAddress = emailAddress,
                     marketingConsent = marketingConsent
                 }, JsonConvert.SerializeObject, "application/json")
            .WithCancellation(token);
    }
        
    private RpcAddress CreatePostAddress(string rpcMethod)
    {
        return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.PostBody, HttpMethod.Post)
            .WithNoCache()
            .WithExpectNonSuccessStatusCode()
            .WithExpectNullData();
    }
}

public class EmailCollectorSaveEmailModel
{
    public bool IsSuccess;
    public string ErrorMessage;
}

public class EmailCollectorPopupInteractionRequest
{
    public string emailAddress;
}

public class EmailCollectorSaveEmailRequest
{
    public string email;
}
}
