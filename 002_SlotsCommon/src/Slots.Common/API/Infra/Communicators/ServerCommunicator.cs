/*
 * Per-server strategies that turn a response body into a UniformResponse. The caller passes a
 * delegate that deserializes the body into a requested type, and each communicator picks the
 * envelope type, extracts the payload and derives an error code. ProcessResponse handles a body in
 * which a non-zero code marks an error alongside the payload. ProcessErrorResponse handles a
 * failed request and returns an error-only response, falling back to the HTTP status when the body
 * yields no code and throwing InvalidResponseException when neither source does. Name is the
 * server type's name, which other code compares against ServerType names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using Slots.Common.Exceptions;
using Slots.Common.Network;

namespace Slots.Common.API.Infra.Communicators
{
    public abstract class ServerCommunicator : IServerCommunicator
    {
        /// <summary>
        /// Name comes from the enum member's name, so ServerType.GameRoom gives "GameRoom".
        /// </summary>
        protected ServerCommunicator(Slots.Common.Network.ServerType serverType)
        {
            Name = serverType.ToString();
        }

        public abstract UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate);

        public abstract UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null);

        /// <summary>
        /// Every communicator here reports that it can parse error bodies.
        /// </summary>
        public bool SupportsErrorResponse => true;
        public string Name { get; }

        /// <summary>
        /// The method prefers service.errorCode, then service.code, and uses 0 when there is no
        /// response or no service block. Only a result of 0 falls back to the HTTP status. For
        /// example, errorCode 0 with code 7 gives 7, and no service block with status 404 gives
        /// 404.
        /// </summary>
        public long GetErrorCode(ServerResponseBase response, HttpStatusCode? httpStatusCode = null)
        {
            var code = response?.service != null ? (response.service.errorCode != 0 ? response.service.errorCode : response.service.code) : 0L;
            if (code == 0 && httpStatusCode.HasValue)
            {
                code = (int) httpStatusCode;
            }

            return code;
        }

        /// <summary>
        /// The string form is the server type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Reads a ServerResponseWithDataDto envelope, taking the payload from data and the code from
    /// the shared GetErrorCode rule.
    /// </summary>
    public class BaseServerCommunicator : ServerCommunicator
    {
        public BaseServerCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var response = (ServerResponseWithDataDto<T>) responseDataDelegate(typeof(ServerResponseWithDataDto<T>));
            var errorCode = GetErrorCode(response);
            // A non-zero code still keeps data in the result alongside the code.
            return errorCode == 0 ? new UniformResponse<T>(response.data) : new UniformResponse<T>(response.data, errorCode);
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (ServerResponseBase) responseDataDelegate(typeof(ServerResponseBase));
            var errorCode = GetErrorCode(response, httpStatusCode);
            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            // This is reached when neither the body nor the status supplies a non-zero code.
            throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
        }
    }

    /// <summary>
    /// Reads an envelope holding result and two codes. resultCode wins, and code is used only when
    /// resultCode is 0.
    /// </summary>
    public class ClientApiServerCommunicator : ServerCommunicator
    {
        public ClientApiServerCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var response = (ClientApiServerResponseDto<T>) responseDataDelegate(typeof(ClientApiServerResponseDto<T>));
            var errorCode = response.resultCode == 0 ? response.code : response.resultCode;
            return errorCode == 0 ? new UniformResponse<T>(response.result) : new UniformResponse<T>(response.result, errorCode);
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (ClientApiServerErrorResponseDto) responseDataDelegate(typeof(ClientApiServerErrorResponseDto));
            // A missing error body gives 0 here, which leaves the HTTP status as the only source.
            var errorCode = response != null ? response.resultCode == 0 ? response.code : response.resultCode : 0L;
            if (errorCode == 0 && httpStatusCode.HasValue)
            {
                errorCode = (int) httpStatusCode;
            }

            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized");
        }
    }

    /// <summary>
    /// Treats the whole body as the payload with no envelope, so a successful response never
    /// carries an error code. Failures are read like ClientApiServerCommunicator's error body.
    /// </summary>
    public class EmptyServerCommunicator : ServerCommunicator
    {
        public EmptyServerCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            return new UniformResponse<T>((T) responseDataDelegate(typeof(T)));
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (ClientApiServerErrorResponseDto) responseDataDelegate(typeof(ClientApiServerErrorResponseDto));
            var errorCode = response != null ? response.resultCode == 0 ? response.code : response.resultCode : 0L;
            if (errorCode == 0 && httpStatusCode.HasValue)
            {
                errorCode = (int) httpStatusCode;
            }

            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized");
        }
    }

    /// <summary>
    /// Reads a dictionary of envelopes keyed by string and uses only the first entry's value, so an
    /// empty dictionary makes First throw InvalidOperationException. Codes follow the
    /// resultCode-then-code rule.
    /// </summary>
    public class BonusSettingsServerCommunicator : ServerCommunicator
    {
        public BonusSettingsServerCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var response = ((Dictionary<string, ClientApiServerResponseDto<T>>) responseDataDelegate(typeof(Dictionary<string, ClientApiServerResponseDto<T>>))).First().Value;
            var errorCode = response.resultCode == 0 ? response.code : response.resultCode;
            return errorCode == 0 ? new UniformResponse<T>(response.result) : new UniformResponse<T>(response.result, errorCode);
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (ClientApiServerErrorResponseDto) responseDataDelegate(typeof(ClientApiServerErrorResponseDto));
            var errorCode = response != null ? response.resultCode == 0 ? response.code : response.resultCode : 0L;
            if (errorCode == 0 && httpStatusCode.HasValue)
            {
                errorCode = (int) httpStatusCode;
            }

            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized");
        }
    }

    /// <summary>
    /// Reads a SlotsServerResponseDto, whose parsed result is the payload.
    /// </summary>
    internal class JackpotEligibleTotalBetServerCommunicator : ServerCommunicator
    {
        public JackpotEligibleTotalBetServerCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var response = (SlotsServerResponseDto<T>) responseDataDelegate(typeof(SlotsServerResponseDto<T>));
            // With neither a result nor a service block the body cannot be interpreted, so the
            // method fails fast instead of returning a default payload.
            if (response.ParsedResult == null && response.service == null)
            {
                throw new InvalidResponseException("Both result and service are null. Probably response is incorrectly formed");
            }

            var errorCode = GetErrorCode(response);
            return errorCode == 0 ? new UniformResponse<T>(response.ParsedResult) : new UniformResponse<T>(response.ParsedResult, errorCode);
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (SlotsServerErrorResponseDto) responseDataDelegate(typeof(SlotsServerErrorResponseDto));
            var errorCode = GetErrorCode(response, httpStatusCode);
            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
        }
    }

    /// <summary>
    /// Fixed to the UserProfile server type.
    /// </summary>
    internal class UserProfileServiceCommunicator : ServerCommunicator
    {
        public UserProfileServiceCommunicator() : base(Slots.Common.Network.ServerType.UserProfile)
        {
        }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            // The body is deserialized twice: first as ServerResponseBase only to check the code,
            // then as T for the payload. As a result, any code other than -11 is not reported in
            // the result.
            var response = (ServerResponseBase) responseDataDelegate(typeof(ServerResponseBase));
            var errorCode = GetErrorCode(response);
            // A code of -11 is raised as SessionLostException instead of being returned as a code.
            if (errorCode == -11)
            {
                throw new SessionLostException(errorCode);
            }

            return new UniformResponse<T>((T) responseDataDelegate(typeof(T)));
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var response = (ServerResponseBase) responseDataDelegate(typeof(ServerResponseBase));
            var errorCode = GetErrorCode(response, httpStatusCode);
            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
        }
    }

    /// <summary>
    /// Reads a wrapper whose service block holds statusCode. A missing service block counts as code
    /// 0.
    /// </summary>
    internal class UserServiceCommunicator : ServerCommunicator
    {
        public UserServiceCommunicator(Slots.Common.Network.ServerType serverType) : base(serverType) { }

        public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var responseWrapper = (UserServiceServerResponse<T>) responseDataDelegate(typeof(UserServiceServerResponse<T>));
            var errorCode = responseWrapper.service?.statusCode ?? 0;
            return errorCode == 0 ? new UniformResponse<T>(responseWrapper.result) : new UniformResponse<T>(responseWrapper.result, errorCode);
        }

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, HttpStatusCode? httpStatusCode = null)
        {
            var responseWrapper = (UserServiceServerResponse<T>) responseDataDelegate(typeof(UserServiceServerResponse<T>));
            // Unlike ProcessResponse, this path also tolerates a null wrapper.
            var errorCode = responseWrapper?.service?.statusCode ?? 0;
            if (errorCode == 0 && httpStatusCode.HasValue)
            {
                errorCode = (int) httpStatusCode;
            }

            if (errorCode != 0)
            {
                return new UniformResponse<T>(errorCode);
            }

            throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
        }

        /// <summary>
        /// Envelope for this service: result is the payload, and service carries the status.
        /// </summary>
        public class UserServiceServerResponse<T>
        {
            public T result;
            public UserServiceMessage service;
        }

        public class UserServiceMessage
        {
            public int statusCode;
            public string errorDescription;
        }
    }
}
