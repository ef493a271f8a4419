/*
 * Declares one call that runs a request and returns its network response, bound to the Java method
 * and to a connector in INetworkInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	[Register ("com/android/volley/Network", "", "Volley.INetworkInvoker")]
	public interface INetwork : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("performRequest", "(Lcom/android/volley/Request;)Lcom/android/volley/NetworkResponse;", "GetPerformRequest_Lcom_android_volley_Request_Handler:Volley.INetworkInvoker, Android.Volley.Bindings")]
		NetworkResponse PerformRequest (Request p0);
	}
}
