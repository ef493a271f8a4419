/*
 * Builds the scatter popup controller from the popup data provider's dto, starts it, and waits for
 * its Result. The using declaration disposes the controller whenever the method exits.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot293.Scatter;
using Slots.Common.Controllers;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

public class Slot293OpenScatterPopupWorker : IWorker
{
	private readonly IControllerFactory _controllerFactory;

	private readonly Slot293ScatterGamePopupDataProvider _popupDataProvider;

	public Slot293OpenScatterPopupWorker(Slot293ScatterGamePopupDataProvider popupDataProvider, IControllerFactory controllerFactory)
	{
		_popupDataProvider = popupDataProvider;
		_controllerFactory = controllerFactory;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		Slot293ScatterGamePopupDto dto = _popupDataProvider.GetData();
		using Slot293ScatterGamePopupController slotBonusGamePopupController = await _controllerFactory.CreateEx<Slot293ScatterGamePopupController, Slot293ScatterGamePopupDto>(dto).BuildAsync();
		// The token is checked only after the build finishes. If cancellation arrived in the
		// meantime, the popup is built but never started, then disposed.
		if (!token.IsCancellationRequested)
		{
			slotBonusGamePopupController.Start();
			await slotBonusGamePopupController.Result;
		}
	}
}
