/*
 * Declares a Java retry policy: int getters for the current retry count and timeout, plus a retry
 * call taking the error. The getters carry their Register attribute on the get accessor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	[Register ("com/android/volley/RetryPolicy", "", "Volley.IRetryPolicyInvoker")]
	public interface IRetryPolicy : IJavaObject, IDisposable, IJavaPeerable
	{
		int CurrentRetryCount {
			[Register ("getCurrentRetryCount", "()I", "GetGetCurrentRetryCountHandler:Volley.IRetryPolicyInvoker, Android.Volley.Bindings")]
			get;
		}

		int CurrentTimeout {
			[Register ("getCurrentTimeout", "()I", "GetGetCurrentTimeoutHandler:Volley.IRetryPolicyInvoker, Android.Volley.Bindings")]
			get;
		}

		[Register ("retry", "(Lcom/android/volley/VolleyError;)V", "GetRetry_Lcom_android_volley_VolleyError_Handler:Volley.IRetryPolicyInvoker, Android.Volley.Bindings")]
		void Retry (VolleyError p0);
	}
}
