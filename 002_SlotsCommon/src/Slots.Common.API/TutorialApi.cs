/*
 * Wraps the tutorial calls: listing available tutorials, reading one step or all steps of a
 * tutorial type, moving to the next step and skipping. All addresses are built once in the
 * constructor on a BaseServerCommunicator. Every call except the list sends a URL-encoded
 * TutorialRequest that holds only the tutorial type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Tutorial;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class TutorialApi : ApiBaseWithSessionCheck, ITutorialApi
	{
		private readonly RpcAddress _availableTutorialsAddress;
		private readonly RpcAddress _tutorialStepAddress;
		private readonly RpcAddress _tutorialStepsAddress;
		private readonly RpcAddress _proceedStepAddress;
		private readonly RpcAddress _skipAddress;

		public TutorialApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Tutorial))
		{
			// Only this path ends with a trailing slash.
			_availableTutorialsAddress = CreateAddressGet("tutorials/");
			_tutorialStepAddress = CreateAddressGet("tutorial/step");
			_tutorialStepsAddress = CreateAddressGet("tutorial/steps");
			// The proceed path carries a "v2/" prefix, while the skip path has none.
			_proceedStepAddress = CreateAddressPost("v2/proceed");
			_skipAddress = CreateAddressPost("skip");
		}
		
		/// <summary>
		/// The response is typed as object, so callers get no typed payload back.
		/// </summary>
		public Task<object> SkipTutorial(string tutorialType)
		{
			return RequestConveyor.MakeRequestAsync<object>(_skipAddress,
				() => new TutorialRequest
				{
					type = tutorialType
				},
				contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<AvailableTutorialsResponse> GetAvailableTutorials()
		{
			return RequestConveyor.MakeRequestAsync<AvailableTutorialsResponse>(_availableTutorialsAddress,
				() => new {}, contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<TutorialStepResponse> GetTutorialStep(string tutorialType)
		{
			return RequestConveyor.MakeRequestAsync<TutorialStepResponse>(_tutorialStepAddress,
				() => new TutorialRequest
				{
					type = tutorialType
				},
				contentType: ContentTypeProvider.UrlEncoded);
		}

		/// <summary>
		/// Differs from GetTutorialStep only in its address and in expecting a list of steps rather
		/// than one.
		/// </summary>
		public Task<IList<TutorialStepResponse>> GetTutorialSteps(string tutorialType)
		{
			return RequestConveyor.MakeRequestAsync<IList<TutorialStepResponse>>(_tutorialStepsAddress,
				() => new TutorialRequest
				{
					type = tutorialType
				},
				contentType: ContentTypeProvider.UrlEncoded);
		}

		/// <summary>
		/// Sent as a POST, like skip, while the step reads use GET.
		/// </summary>
		public Task<TutorialProceedResponse> MoveToNextStep(string tutorialType)
		{
			return RequestConveyor.MakeRequestAsync<TutorialProceedResponse>(_proceedStepAddress,
				() => new TutorialRequest
				{
					type = tutorialType
				},
				contentType: ContentTypeProvider.UrlEncoded);
		}
	}
}
