/*
 * Async contract that records a user's accept or decline and reads the consent status. Only the
 * status read can be cancelled.
 */
using Slots.Common.API.Model.EmailConsent;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.API.EmailConsent {
  public interface IEmailConsentApi {
    Task UserAccepted();
    Task UserDeclined();
    Task<EmailConsentStatusDto> GetEmailConsentStatusAsync(CancellationToken token);
  }
}
