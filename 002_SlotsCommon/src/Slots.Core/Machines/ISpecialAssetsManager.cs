/*
 * Contract implemented by SpecialAssetsManager. Initialize and PrepareDownload build the package
 * list, StartDownload and StopDownload control the background download, and OnPackageDownloaded
 * reports each validated package's file name.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common.Machines
{
    public interface ISpecialAssetsManager : IDisposable
    {
        double GetTotalProgress();
        Task Initialize();
        bool IsDownloadingActive();
        bool IsSpecialAssetsFeatureActive { get; set; }
        event Action<string> OnPackageDownloaded;
        void PauseDownload();
        Task PrepareDownload();
        void ResumeDownload();
        void SetMachineManager(IMachineManager machineManager);
        void StartDownload();
        void StopDownload();
        IStorage Storage { get; }
    }
}
