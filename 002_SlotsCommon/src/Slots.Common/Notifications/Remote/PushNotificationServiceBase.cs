/*
 * Base class for push notification services that connects a subclass to app lifecycle signals and
 * event-aggregator messages and exposes them as virtual hooks. The constructor registers with the
 * event aggregator and subscribes AppClosing, Paused and Resumed on the root aggregator, and
 * Dispose undoes the same registrations, so callbacks keep arriving until Dispose is called. A
 * NotificationsEnabledChangedEvent writes the new flag into the shared settings and then calls
 * OnEnableChanged. Every hook is empty here and does nothing until it is overridden.
 */
using System.Threading.Tasks;
using XLog;
using Slots.Common.Events;

namespace Slots.Common.Notifications.Remote
{
  public abstract class PushNotificationServiceBase : IPushNotificationService, IListener<NotificationsEnabledChangedEvent>, IListener<AuthenticationStateChangedEvent>
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("PushNotificationServiceBase", null);
    private readonly IEventAggregator _eventAggregator;
    protected readonly IPushNotificationSettings _settings;
    protected readonly RootEventAggregator _rootEventAggregator;
    private string _deviceToken = string.Empty;

    protected string DeviceToken
    {
      get => this._deviceToken;
      // A null assignment is stored as an empty string, so reading DeviceToken never yields null.
      set => this._deviceToken = value ?? string.Empty;
    }

    protected PushNotificationServiceBase(
      IPushNotificationSettings settings,
      IEventAggregator eventAggregator,
      RootEventAggregator rootEventAggregator)
    {
      this._settings = settings;
      this._eventAggregator = eventAggregator;
      this._rootEventAggregator = rootEventAggregator;
      this._eventAggregator.AddListener(this, null);
      this._rootEventAggregator.AppClosing.Subscribe(new System.Action(this.AppClosing));
      this._rootEventAggregator.Paused.Subscribe(new System.Action(this.Paused));
      this._rootEventAggregator.Resumed.Subscribe(new System.Action(this.Resumed));
    }

    public virtual Task Initialize() => Task.CompletedTask;

    protected virtual void AppClosing()
    {
    }

    protected virtual void Paused()
    {
    }

    protected virtual void Resumed()
    {
    }

    protected virtual void OnEnableChanged()
    {
    }

    public virtual void Handle(AuthenticationStateChangedEvent message)
    {
    }

    void IListener<NotificationsEnabledChangedEvent>.Handle(NotificationsEnabledChangedEvent message)
    {
      // Without an SDK key the change is dropped entirely: the flag is not stored and
      // OnEnableChanged is not called.
      if (string.IsNullOrEmpty(this._settings.ApiSdkKey))
        return;
      // The flag is written before the hook runs, so an override reads the new value through
      // _settings.IsEnabled.
      this._settings.IsEnabled = message.Enabled;
      this.OnEnableChanged();
    }

    public virtual void Dispose()
    {
      this._eventAggregator.RemoveListener(this);
      // Each new Action built from the same instance method compares equal to the one passed to
      // Subscribe, which is what lets these calls remove the earlier subscriptions.
      this._rootEventAggregator.AppClosing.Unsubscribe(new System.Action(this.AppClosing));
      this._rootEventAggregator.Paused.Unsubscribe(new System.Action(this.Paused));
      this._rootEventAggregator.Resumed.Unsubscribe(new System.Action(this.Resumed));
    }
  }
}
