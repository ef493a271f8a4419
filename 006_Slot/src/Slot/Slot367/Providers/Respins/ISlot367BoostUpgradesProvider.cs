/*
 * Reads Slot367 boost upgrade DTOs: one call lists the sticky icon upgrade steps, the other
 * applies initial values to a scatter values model and returns scatter values.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost;
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public interface ISlot367BoostUpgradesProvider
    {
        List<Slot367StickyIconsUpgradeStepsModel> GetUpgrades(Slot367IconBoostUpgradesDto sourceBoostUpgrades);

        Slot367ScatValues UpdateToInitialValues(
            Slot367IconBoostUpgradesDto sourceBoostUpgrades,
            Slot367ScatValues targetScatValuesModel
        );
    }
}
