using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.BigIcon.Controller
{
    public interface IBigIconController
    {
        string IconType { get; }
        
        /// <summary>
        /// Processing of the big icon
        /// </summary>
        /// <param name="bigIconDto"> Importance of the big icon </param>
        Task ProcessIconAsync(BigIconDto bigIconDto, CancellationToken token);
    }
}
