/*
 * Client for the email consent service. Two calls post the user's accept or decline choice with an
 * empty object body, and one reads the current consent status.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.EmailConsent;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers;
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using XLog;

namespace Slots.Common.API.EmailConsent
{
    public class EmailConsentApi : ApiBaseWithSessionCheck, IEmailConsentApi
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public EmailConsentApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(Slots.Common.Network.ServerType.EmailConsent))
        {
        }

        public async Task UserAccepted()
        {
            var request = CreateAddressPost("accept").WithExpectNullData();
            // Any failure is logged and swallowed, so the returned task completes normally even
            // when the request fails. UserDeclined follows the same rule.
            try
            {
                await RequestConveyor.MakeRequestAsync<object>(request, () => new object());
            }
            catch (Exception e)
            {
                Log.Error("EmailConsentApi.UserAccepted", e);   
            }
        }

        public async Task UserDeclined()
        {
            var request = CreateAddressPost("decline").WithExpectNullData();
            try
            {
                await RequestConveyor.MakeRequestAsync<object>(request, () => new object());
            }
            catch (Exception e)
            {
                Log.Error("EmailConsentApi.UserDeclined", e);   
            }
        }

        public Task<EmailConsentStatusDto> GetEmailConsentStatusAsync(CancellationToken token)
        {
            // The address is built from an empty method name. Unlike the two post calls, this call
            // does not catch failures, so they reach the caller through the returned task.
            var request = CreateAddressGet(string.Empty);
            return RequestConveyor.MakeRequestAsync<EmailConsentStatusDto>(request, () => new object())
                .WithCancellation(token);
        }
    }
}
