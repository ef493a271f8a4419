/*
 * Maps an index to the indices that make up its page, and holds a settable data consumer.
 */
using System.Collections.Generic;
using Monosyne.MVC;

namespace ZALVETIA.Common.UserInterface.MonosyneV1.Widgets
{
    public interface IPageCreator
    {
        List<Index> GetPage(Index index);
        IDataConsumer DataContainer { get; set; }

    }
}
