namespace TelmeRia.Shared.Slot.DynamicAssets
{
    using Monosyne.Scene.V3;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Dynamic assets context that provides all required data for asset managing.
    /// </summary>
    public interface ISlotDynamicAssetsContext
    {
        string CommonAssetsAssetKey { get; }

        string AssetKey { get; }

        Task<SoundNode> GetSoundAsync(string soundName, bool isLooped, CancellationToken token);
    }
}
