using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Models;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	/// <summary>
	/// Provider for local icons:
	/// Big and Small icons
	/// The provider locates a local (bundle) icon according to gameId. 
	/// </summary>
	public interface IIconImageProvider
	{
		Task<AbstractNode> GetIconImageAsync(int slotId, bool bigIcon, CancellationToken cancellationToken);

        Task<WebImageNode> GetDynamicIconImageAsync(int slotId, bool bigIcon);
    }
}
