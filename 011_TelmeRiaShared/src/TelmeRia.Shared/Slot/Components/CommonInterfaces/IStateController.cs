using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.CommonInterfaces
{
    /// <summary>
    /// Gives access to the reels <see cref="IStateController{TItem}"/>.
    /// <remarks>
    /// if(IsActive -> Overrides defaul reels state.)
    /// </remarks>
    /// </summary>
    public interface IStateController<TItem>
    {
        bool IsActive { get; set; }
        IList<TItem> CurrentSet { get; }
        IList<TItem> PreviousSet { get; }
        Task UpdateAsync(IList<TItem> items, CancellationToken token);
        void Reset();
    }
}
