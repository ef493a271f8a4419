using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    /// <summary>The breaking tiles' progress bar: its levels, filled as the tiles break, locked, dimmed and won.</summary>
    public interface IProgressBarItem
    {
        void Initialize(ContainerNode gameScene, SoundPlayerNode sound);

        void Restore(int count);

        ILevelItem GetLevel(int index);

        void Hide(bool isFeatureOn);

        void Show();

        void Lock();

        void Unlock();

        void Reset();

        Task WinAsync();
    }
}
