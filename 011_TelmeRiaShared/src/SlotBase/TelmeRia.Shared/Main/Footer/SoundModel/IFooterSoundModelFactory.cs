/*
 * Builds a FooterSoundModel asynchronously from a sound scene container node that the caller
 * supplies.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Footer.Sounds
{
    public interface IFooterSoundModelFactory
    {
        Task<FooterSoundModel> CreateAsync(ContainerNode soundScene);
    }
}
