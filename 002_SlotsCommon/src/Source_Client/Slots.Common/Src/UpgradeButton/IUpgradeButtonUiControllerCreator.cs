/*
 * Declares a disposable creator that is initialised for a game sub-type with collectibles and
 * tooltip holders. It exposes an upgrade button controller whose view takes a list of ChestInfo,
 * plus a separate switch-controller setup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.UpgradeButton
{
  public interface IUpgradeButtonUiControllerCreator : IDisposable
  {
    Task InitializeAsync(int gameSubTypeId, ContainerNode collectiblesHolder, ControlNode upgradeBtnInfoTooltipHolder);
    IUpgradeButtonUiController<IList<ChestInfo>> UpgradeButtonUiController { get; }
    void InitializeSwitchController();
  }
}
