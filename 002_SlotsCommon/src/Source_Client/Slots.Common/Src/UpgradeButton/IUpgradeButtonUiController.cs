/*
 * Declares a disposable upgrade button controller that takes an integer state and a float
 * progress. It exposes state-changed and progress-changed events. It can be disabled, put in
 * maintenance mode, or shown with or without animation.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common.UpgradeButton
{
  public interface IUpgradeButtonUiController : IDisposable
  {
    bool IsReady { get; set; }
    event Action OnStateChanged;
    event Action OnProgressChanged;
    void SetStates(int state, float progress);
    void SetDisableState(bool isDisable);
    void SetMaintenanceMode();
    void ShowState(bool isAnim);
    Task ShowStateAsync();
  }
}
