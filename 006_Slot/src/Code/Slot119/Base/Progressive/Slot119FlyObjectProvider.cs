/*
 * Keeps a pool of coin nodes loaded from a scene resource and parented under the "fly_holder"
 * container. Pop reuses a returned node or loads and attaches a new one. Push returns a node and
 * raises OnAllObjectsReturn once every node created so far is back in the pool.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
public class Slot119FlyObjectProvider
{
	private const string SceneObjectName = "slot/coins.object";
	
	private readonly IResourceFactory _resourceFactory;
	private readonly Stack<ControlNode> _flyingObjects = new Stack<ControlNode>();
	private readonly ContainerNode _animationHolder;
	/// <summary>
	/// Counts the nodes created since the last RemoveFlyObjects; Push compares against it.
	/// </summary>
	private int _flyObjectsCount;

	public event Action OnAllObjectsReturn;

	public Slot119FlyObjectProvider(ContainerNode scene, IResourceFactory resourceFactory)
	{
		_resourceFactory = resourceFactory;
		_animationHolder = scene.FindById<ContainerNode>("fly_holder");
	}

	private ControlNode CreateFlyingObject()
	{
		return _resourceFactory.Load<AbstractNode>(SceneObjectName) as ControlNode;
	}

	public void Push(ControlNode obj)
	{
		_flyingObjects.Push(obj);
		// For example, after three Pops, the first two Pushes leave the count at 1 and 2, and the
		// third makes it 3 == 3, which fires the event.
		if (_flyingObjects.Count == _flyObjectsCount)
		{
			OnAllObjectsReturn?.Invoke();
		}
	}

	public ControlNode Pop()
	{
		// A new node is added to the holder and pushed first, so the Pop below always returns
		// something.
		if (_flyingObjects.Count == 0)
		{
			var newObject = CreateFlyingObject();
			_animationHolder.AddChild(newObject);
			_flyingObjects.Push(newObject);
			_flyObjectsCount++;
		}
		
		return _flyingObjects.Pop();
	}

	/// <summary>
	/// Removes only the nodes currently in the pool; nodes still out are not detached from the
	/// holder.
	/// </summary>
	public void RemoveFlyObjects(ComponentRemoveMode mode = ComponentRemoveMode.Destroy)
	{
		_flyingObjects.ForEach(x => _animationHolder.RemoveChild(x, mode));
		_flyingObjects.Clear();
		_flyObjectsCount = 0;
	}
}
}
