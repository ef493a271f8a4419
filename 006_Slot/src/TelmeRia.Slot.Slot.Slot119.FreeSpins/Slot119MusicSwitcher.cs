/*
 * Drives the free-spins audio: background tracks matched by pattern, the reels-spin music, and the
 * coin fly start and end sounds. InitMusic picks a track from the first active game zone.
 * PlayMusic restarts a track and fades and stops the track just below it, awaiting the fade on its
 * own frame-pulse ActionActivator. Coin start sounds are played round-robin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
internal class Slot119MusicSwitcher
{
	public enum FreeSpinsMusic
	{
		/// <summary>
		/// The numeric values index into _freeSpinsMusics, in the order FindAllByPattern returns
		/// the matches.
		/// </summary>
		FsStartMusic = 0,
		FirstMusic,
		SecondMusic,
		ThirdMusic
	}
	
	private const string MusicTemplate = "free_spins_bg_{0}";
	private const string CoinStartTemplate = "coins_fly_sound_{0}";
	private const string CoinEndTemplate = "hole_coins_sound";
	
	private readonly ActionActivator _actionActivator;
	private readonly List<SoundPlayerNode> _coinFlyStartSounds;
	private readonly SoundPlayerNode _coinFlyEndSound;
	private readonly List<ControlNode> _freeSpinsMusics;
	private readonly ControlNode _autoSpinMusic;

	/// <summary>
	/// Index of the next coin start sound; it wraps back to 0.
	/// </summary>
	private int _currentCoinStartSound;
	
	public Slot119MusicSwitcher(ContainerNode scene, Monosyne.Game game)
	{
		_freeSpinsMusics =
			scene.FindAllByPattern(MusicTemplate).Cast<ControlNode>().ToList();
		_coinFlyStartSounds = scene.FindAllByPattern(CoinStartTemplate)
			.Select(node => node.GetSound()).ToList();
		_autoSpinMusic = scene.FindById<ControlNode>("reels_spin");
		_coinFlyEndSound = scene.FindById<AbstractNode>(CoinEndTemplate).GetSound();
		_actionActivator = new ActionActivator(game.FramePulse);
	}

	public void PlayAutoSpinMusic()
	{
		if (_autoSpinMusic == null)
		{
			return;
		}

		// Stopping before starting restarts the music from the beginning if it is already playing.
		_autoSpinMusic.PostStateMachineEvent("stop_sound");
		_autoSpinMusic.PostStateMachineEvent("sound");
	}

	public void StopAutoSpinMusic()
	{
		_autoSpinMusic?.PostStateMachineEvent("stop_sound");
	}

	public void InitMusic(SpinResponse current)
	{
		if (current.FreeSpins.Count == 0 ||
		    current.ActiveGameZones == null ||
		    current.ActiveGameZones.Count == 0)
		{
			return;
		}

		// Zones 1–4 map to enum values 0–3; any other zone leaves the music unchanged.
		switch (current.ActiveGameZones[0])
		{
			case 1:
				PlayMusic(FreeSpinsMusic.FsStartMusic);
				break;
			case 2:
				PlayMusic(FreeSpinsMusic.FirstMusic);
				break;
			case 3:
				PlayMusic(FreeSpinsMusic.SecondMusic);
				break;
			case 4:
				PlayMusic(FreeSpinsMusic.ThirdMusic);
				break;
		}
	}

	public async void PlayMusic(FreeSpinsMusic sound, bool stopPrevious = true)
	{
		var index = (int)sound;
		// A track index beyond the matched nodes is ignored silently.
		if (index >= _freeSpinsMusics.Count)
		{
			return;
		}
		
		_freeSpinsMusics[index].PostStateMachineEvent("stop_sound");
		_freeSpinsMusics[index].PostStateMachineEvent("sound");
		// Only the track one index lower is faded; ThirdMusic (3), for example, fades and stops
		// track 2.
		if (index > 0 & stopPrevious)
		{
			// Because the method is async void, the caller continues before the fade finishes; the
			// stop runs after the action's Done event.
			await StartActionAsync(_freeSpinsMusics[index - 1].GetAnimation("fade_out"));
			StopMusicInternal(_freeSpinsMusics[index - 1]);
		}
	}

	private void StopMusicInternal(AbstractNode obj)
	{
		obj.FindByType<SoundPlayerNode>().ForEach(x => x.Stop());
	}

	public void StopMusic()
	{
		_freeSpinsMusics.ForEach(StopMusicInternal);
	}

	public void PlayCoinFlyStartSound()
	{
		if (_coinFlyStartSounds.Count == 0)
		{
			return;
		}
		
		_coinFlyStartSounds[_currentCoinStartSound].Stop();
		_coinFlyStartSounds[_currentCoinStartSound].Play();
		_currentCoinStartSound++;
		// With three sounds the order is 0, 1, 2, 0, …
		if (_currentCoinStartSound >= _coinFlyStartSounds.Count)
		{
			_currentCoinStartSound = 0;
		}
	}

	public void PlayCoinFlyEndSound()
	{
		if (_coinFlyEndSound == null)
		{
			return;
		}
		
		_coinFlyEndSound.Stop();
		_coinFlyEndSound.Play();
	}

	/// <summary>
	/// Sets the action on the shared activator, starts it, waits for the action's Done event, then
	/// stops the activator.
	/// </summary>
	private async Task StartActionAsync(AbstractIntervalAction action)
	{
		_actionActivator.Action = action;
		_actionActivator.Start();
		await TaskHelpers.FromEvent(s => action.Done += s,
			s => action.Done -= s);
		_actionActivator.Stop();
	}
}
}
