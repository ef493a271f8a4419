/*
 * Async contract for validating, saving and confirming a user's email address. Validation and
 * feature confirmation take a CancellationToken, but saving does not.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.API.EmailCollector {
  public interface IEmailCollectorApi {
    Task<bool> ValidateUserEmailAsync(string emailAddress, string popupParam, CancellationToken token);
    Task<EmailCollectorSaveEmailModel> SaveUserEmailAsync(string emailAddress);
    /// <summary>
    /// configId defaults to null, so callers may leave it out.
    /// </summary>
    Task ConfirmEmailForFeatureAsync(string featureName, string emailAddress, bool marketingConsent,
      CancellationToken token, string configId = null);
  }

}
