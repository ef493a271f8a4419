using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.BigIcon.Control
{
    /// <summary>
    /// The main goal of this interface is to play animation time of big icon. 
    /// It should be prefab for instantiating.  
    /// </summary>
    public interface IBigIconUiControl
    {
        AbstractNode Node { get; }

        Task PlayAsync(CancellationToken token);
        
        /// <summary>
        /// Gets the duration of the animation.
        /// </summary>
        /// <returns>The duration of the animation.</returns>
        int PlayDuration();
    }
}
