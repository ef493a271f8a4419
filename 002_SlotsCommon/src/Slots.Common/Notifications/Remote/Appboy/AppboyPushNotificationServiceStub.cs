/*
 * No-op push service that reports notifications as off in OS settings, finishes initializing at
 * once and releases nothing on dispose.
 */
using System.Threading.Tasks;

namespace Slots.Common.Notifications.Remote.Appboy
{
  public class AppboyPushNotificationServiceStub : IAppboyPushNotificationService
  {
    public bool IsEnabledInOsSettings => false;

    public Task Initialize() => Task.CompletedTask;

    public void Dispose()
    {
    }
  }
}
