/*
 * Declares loading of typed resources by path, optionally tied to a disposable owner or game
 * component, plus opening raw streams.
 */
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;

namespace Slots.Common.Machines.Resources
{
	public interface IResourceFactory
	{
		T Load<T>(string path);

		//어느 컴포넌트가 등록하는지 알고 있어야 .. IGameComponent.OnDisposed를 거침.
		T Load<T>(string path, IDisposableOwner disposableOwner);

		T Load<T>(string path, GameComponent gameComponent);

		Stream OpenStream(string path);
	}
}
