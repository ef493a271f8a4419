/*
 * Declares the managed view of a Java authenticator: a read-only token property and a call that
 * invalidates a given token, each tied by Register to its Java name, JNI signature and a connector
 * in IAuthenticatorInvoker.
 */
using System;
using Android.Runtime;
using Android.Content;
using Java.Interop;

namespace Volley.Toolbox
{
	[Register ("com/android/volley/toolbox/Authenticator", "", "Volley.Toolbox.IAuthenticatorInvoker")]
	public interface IAuthenticator : IJavaObject, IDisposable, IJavaPeerable
	{
		string AuthToken {
			[Register ("getAuthToken", "()Ljava/lang/String;", "GetGetAuthTokenHandler:Volley.Toolbox.IAuthenticatorInvoker, Android.Volley.Bindings")]
			get;
		}

		[Register ("invalidateAuthToken", "(Ljava/lang/String;)V", "GetInvalidateAuthToken_Ljava_lang_String_Handler:Volley.Toolbox.IAuthenticatorInvoker, Android.Volley.Bindings")]
		void InvalidateAuthToken (string p0);
	}
}
