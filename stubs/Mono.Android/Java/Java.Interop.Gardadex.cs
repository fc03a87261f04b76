// Stand-in for Java.Interop's JniPeerMembers.JniInstanceMethods calls made with a JniArgumentValue[] (as Com.Gardadex's UISettings bindings do) rather than a pointer: the array is pinned and handed on.
using System;

namespace Java.Interop {
	public static class JniInstanceMethodsArrayExtensions {
		public static unsafe JniObjectReference StartCreateInstance (this JniInstanceMethods methods, string constructorSignature, Type declaringType, JniArgumentValue[] parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				return methods.StartCreateInstance (constructorSignature, declaringType, p);
		}

		public static unsafe void FinishCreateInstance (this JniInstanceMethods methods, string constructorSignature, IJavaPeerable self, JniArgumentValue[] parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.FinishCreateInstance (constructorSignature, self, p);
		}

		public static unsafe void InvokeVirtualVoidMethod (this JniInstanceMethods methods, string encodedMember, IJavaPeerable self, JniArgumentValue[] parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeVirtualVoidMethod (encodedMember, self, p);
		}

		/// <summary>
		/// This runs no Java code, even for a class registered with JavaCode, because the pointer
		/// overload it forwards to is empty.
		/// </summary>
		public static unsafe void InvokeNonvirtualVoidMethod (this JniInstanceMethods methods, string encodedMember, IJavaPeerable self, JniArgumentValue[] parameters)
		{
			fixed (JniArgumentValue* p = parameters)
				methods.InvokeNonvirtualVoidMethod (encodedMember, self, p);
		}
	}
}
