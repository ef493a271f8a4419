/*
 * Adds to the upgrade button controller asynchronous setup for a machine id, a view built from
 * contravariant T parameters, and a tooltip.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.UpgradeButton
{
  public interface IUpgradeButtonUiController<in T> : IUpgradeButtonUiController, IDisposable
  {
    Task InitializeAsync(ContainerNode holder, int machineId, ContainerNode tooltipHolder);
    Task InitializeViewAsync(T viewParameters);
    void ShowTooltip();
  }
}
