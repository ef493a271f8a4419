/*
 * Keeps one control per character id, which the provider reuses instead of creating a new one. Add
 * replaces any control already stored under that id, and RemoveAll hands back every stored control
 * and empties the store.
 */
using System.Collections.Generic;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>
/// The characters of slot 276 shown on the scene, by character id.
/// </summary>
public class Slot276CharacterRepository
{
    private readonly Dictionary<int, UiControl> _characters = new Dictionary<int, UiControl>();

    public bool TryGet<T>(int characterId, out T character) where T : UiControl
    {
        // A control stored under the id but not of type T counts as missing, so the provider
        // creates a new one and its Add overwrites this entry.
        if (_characters.TryGetValue(characterId, out var control) && control is T typed)
        {
            character = typed;
            return true;
        }

        character = null;
        return false;
    }

    public void Add(int characterId, UiControl character)
    {
        _characters[characterId] = character;
    }

    public IList<UiControl> RemoveAll()
    {
        // The values are copied before Clear, so the caller keeps the controls after the store is
        // emptied.
        var characters = new List<UiControl>(_characters.Values);
        _characters.Clear();
        return characters;
    }
}
