using Monosyne.MVC;

namespace ZALVETIA.Common.UserInterface.MonosyneV1.Widgets
{
    /// <summary>
    /// Interface for controllers that are working with data for carousel, featured collectibles etc.
    /// </summary>
    public interface IDataConsumer
    {
        bool NeedData(Index index);

    }
}
