/*
 * Gives C# code a managed peer of Volley's Java Response class and its two callback interfaces.
 * IListener receives a successful result as an untyped Java object, and IErrorListener receives
 * the failure as a VolleyError. Each Register attribute ties a member to its Java name and JNI
 * signature, so Java code can call a C# implementation of either interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {

	// Binding of com.android.volley.Response: the Java class does the work; with no Java VM here its calls return defaults.
	[global::Android.Runtime.Register ("com/android/volley/Response", DoNotGenerateAcw=true)]
	public partial class Response : global::Java.Lang.Object {

		/// <summary>
		/// Resolved once from the JNI class name and shared by all Response peers; the Threshold
		/// properties below expose its class handle and managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Response", typeof (Response));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java Response handle; transfer decides who owns that JNI reference.
		/// </summary>
		protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley']/class[@name='Response']/interface[@name='Response.Listener']"
		[Register ("com/android/volley/Response$Listener", "", "")]
		public interface IListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// The JNI signature takes any java.lang.Object, so an implementation must cast the
			/// response to whatever type its request produces.
			/// </summary>
			[Register ("onResponse", "(Ljava/lang/Object;)V", "")]
			void OnResponse (global::Java.Lang.Object response);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley']/class[@name='Response']/interface[@name='Response.ErrorListener']"
		[Register ("com/android/volley/Response$ErrorListener", "", "")]
		public interface IErrorListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// Only a VolleyError or a subclass of it, such as ServerError, can arrive here, as the
			/// JNI signature fixes the parameter type.
			/// </summary>
			[Register ("onErrorResponse", "(Lcom/android/volley/VolleyError;)V", "")]
			void OnErrorResponse (global::Volley.VolleyError error);
		}
	}
}
