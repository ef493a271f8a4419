/*
 * Creates slot 276 character controls in one holder node: the "characters" node of the slot scene,
 * or the scene itself when no such node is found. The control factory builds and initializes each
 * control there, using the character id as its argument.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>
/// Creates a character of slot 276 from its scene ("slot/features/character_{id}.object") in the characters holder.
/// </summary>
public class Slot276CharacterFactory
{
    private const string CharactersHolderName = "characters";

    private readonly ISlotUiControlFactory _controlFactory;
    /// <summary>
    /// The holder lookup runs on the first CreateAsync, not in the constructor, and every later
    /// character is placed in the same node.
    /// </summary>
    private readonly Lazy<ContainerNode> _holder;

    public Slot276CharacterFactory(ISlotUiControlFactory controlFactory, ISlotSceneProvider sceneProvider)
    {
        _controlFactory = controlFactory;
        _holder = new Lazy<ContainerNode>(() =>
            sceneProvider.SlotScene.FindById<ContainerNode>(CharactersHolderName) ?? sceneProvider.SlotScene);
    }

    public Task<T> CreateAsync<T>(int characterId, CancellationToken token) where T : UiControl
    {
        // The token is checked only here, and it is not passed to the control factory.
        token.ThrowIfCancellationRequested();
        return _controlFactory.CreateAndInitializeAsync<T>(_holder.Value, characterId);
    }
}
