/*
 * Builds the shared parts of a slot game: custom config for a sub-game, slot parameters, provider
 * registrar and factory, request configuration, components, footer and feature manager. It also
 * starts a game as a cancellable task. The builder is disposable, so its owner must end its
 * lifetime.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.CheatArea.Area;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Logging;
using ReelsEngine;
using Slots.Common.Machines;
using Slots.Common.Screen;
using System;

namespace TelmeRia.Slot.Factory.Components;

public interface ICommonComponentsBuilder : IDisposable
{
    void BuildCustomGameConfig(int subGameId);
    IGraphicsSlotParams GetSlotParameters();
    IProviderRegistrar BuildProviderRegistrar();
    IProviderFactory BuildResponseProviderFactory();
    IMaasRequestDtoConfiguration GetRequestDtoConfiguration();
    void BuildComponents();
    ISlotComponent[] GetComponents();
    FooterComponent FooterComponent { get; }
    GameFeatureManager BuildFeatureManager(StartGameResponse startGame);
    /// <summary>
    /// The return type is written out in full, so it is the Slots.Common.API.Model.Machine type
    /// whatever the usings above import.
    /// </summary>
    System.Threading.Tasks.Task<Slots.Common.API.Model.Machine.StartGameResponse> StartMaasGameAsync(System.Threading.CancellationToken token);
}
