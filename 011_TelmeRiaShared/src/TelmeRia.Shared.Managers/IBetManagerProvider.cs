/*
 * Exposes a GameFeatureManager through a read-only BetManager property.
 */
namespace TelmeRia.Shared.Managers
{
    public interface IBetManagerProvider
    {
        GameFeatureManager BetManager { get; }
    }
}
