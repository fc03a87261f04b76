/*
 * Wraps a Java OCR options object so C# code can configure it; every member crosses JNI into the
 * Java class named in the Register attribute. The constructors create the Java instance and bind
 * its handle to this wrapper. The Add… and Set… methods pass their arguments to the Java method of
 * the same name and wrap the options object it returns, so calls can be chained. The Is… and
 * height properties read the current values back from Java. All members resolve their Java methods
 * through the one static _members table, using "name.signature" strings, and the wrapper holds no
 * option state of its own beyond the Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Ocrengine.Legacy {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']"
	[global::Android.Runtime.Register ("com/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions", DoNotGenerateAcw=true)]
	public sealed class BlinkOCREngineOptions : global::Com.Gardadex.Entities.Ocrengine.Legacy.AbstractOCREngineOptions {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Reads the Java static field CREATOR again on every access and caches nothing.
				// The string is the field name followed by its JNI type descriptor, and both must
				// match the Java field exactly or the lookup fails. TransferLocalRef gives the
				// returned local reference to the wrapper, which then owns and releases it.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// One shared lookup table for the Java class, keyed by its JNI name and tied to this
		/// managed type. Every constructor, method and property here resolves its Java member
		/// through it, so the class path string must stay identical to the one in the Register
		/// attribute.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions", typeof (BlinkOCREngineOptions));
		
		/// <summary>
		/// Raw JNI handle of the Java class, read from the table's peer type. No method in this
		/// class uses it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The table's peer type holds this handle, so the same value comes back on every
				// read.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Hands the base Java.Lang.Object machinery this class's own table, so its lookups resolve
		/// against this Java class and not the base options class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns this type's Java class handle to the base binding code as the threshold class,
		/// which it compares against the runtime class of the object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass. Both must name the same class for the base
		/// binding checks to agree.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. The transfer value
		/// tells the base class whether the wrapper takes ownership of javaReference or leaves it
		/// with the caller.
		/// </summary>
		internal BlinkOCREngineOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/constructor[@name='BlinkOCREngineOptions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BlinkOCREngineOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the wrapper is being bound to an existing Java object.
			// Creating a second Java instance here would orphan that binding, so the constructor
			// stops.
			if (Handle != IntPtr.Zero)
				return;

			// Starts building a Java object through the no-argument constructor "()V". Passing
			// this.GetType() lets the table handle a managed subclass type as well as this exact
			// one.
			JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// Binds the new reference to this wrapper before the Java constructor finishes.
			// Java-side work during construction can then already find the managed peer.
			SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature used at the start. Calling this
			// before SetHandle would leave the Java object with no managed peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/constructor[@name='BlinkOCREngineOptions' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.lang.Object']]"
		[Register (".ctor", "(JLjava/lang/Object;)V", "")]
		public unsafe BlinkOCREngineOptions (long p0, global::Java.Lang.Object p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the default constructor, for the case where the wrapper is bound
			// to an existing Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Argument buffer on the stack, valid only during this call. Its order must match the
			// signature: a Java long first, then an object.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// A null p1 is sent as a zero handle, which Java receives as null.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
			// Uses the two-argument signature "(JLjava/lang/Object;)V" so the right Java
			// constructor is picked from the overloads.
			JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/Object;)V", this.GetType (), __args);
			SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
			// Passes the same argument buffer again, so the completed construction sees the values
			// given at the start.
			_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/Object;)V", this, __args);
			// Keeps p1's wrapper reachable until the Java calls above have returned. Without this
			// the collector could release its handle while Java is still reading it.
			GC.KeepAlive (p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addAllDigitsToWhitelist' and count(parameter)=1 and parameter[1][@type='com.gardadex.results.ocr.OcrFont']]"
		[Register ("addAllDigitsToWhitelist", "(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddAllDigitsToWhitelist (global::Com.Gardadex.Results.Ocr.OcrFont p0)
		{
			// The id joins the Java method name and its JNI signature with a dot. Here it takes an
			// OcrFont and returns the options type, and _members uses it to find and cache the
			// Java method.
			const string __id = "addAllDigitsToWhitelist.(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The cast reaches Handle through Java.Lang.Object. An OcrFont instance that is not a
			// Java.Lang.Object makes the cast throw InvalidCastException, and null becomes a Java
			// null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A nonvirtual call runs this Java class's own implementation. GetObject wraps the
			// returned reference, takes ownership of the local ref, and gives null when Java
			// returns null.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Holds p0 alive until after the JNI call so its handle stays valid for the whole
			// call.
			GC.KeepAlive (p0);
			// Returns the wrapped object from Java so callers can chain the next call. The code
			// does not check whether it is the same wrapper as this.
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addCharIntervalToWhitelist' and count(parameter)=3 and parameter[1][@type='char'] and parameter[2][@type='char'] and parameter[3][@type='com.gardadex.results.ocr.OcrFont']]"
		[Register ("addCharIntervalToWhitelist", "(CCLcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddCharIntervalToWhitelist (char p0, char p1, global::Com.Gardadex.Results.Ocr.OcrFont p2)
		{
			// The signature "(CCL…)" takes two Java chars and then a font. Java char is 16-bit
			// like C# char, so each value passes unchanged.
			const string __id = "addCharIntervalToWhitelist.(CCLcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// p0 goes first and p1 second, as in the signature. Swapping them would swap the two
			// ends of the interval sent to Java.
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// Null maps to a Java null as in the other font methods. A non-null font must be
			// castable to Java.Lang.Object.
			__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// Same nonvirtual invoke and wrapping as AddAllDigitsToWhitelist, with three
			// arguments.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Only the font needs keeping alive. The two chars are copied by value into the
			// argument buffer.
			GC.KeepAlive (p2);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addCharToWhitelist' and count(parameter)=2 and parameter[1][@type='char'] and parameter[2][@type='com.gardadex.results.ocr.OcrFont']]"
		[Register ("addCharToWhitelist", "(CLcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddCharToWhitelist (char p0, global::Com.Gardadex.Results.Ocr.OcrFont p1)
		{
			// This overload takes one char plus a font. The BlinkOCRCharKey overload below has a
			// different signature, so _members resolves the two to separate Java methods.
			const string __id = "addCharToWhitelist.(CLcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// Cast and null handling are the same as in the other font arguments.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Returns the options object from Java, wrapped, for chaining.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addCharToWhitelist' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.ocrengine.legacy.BlinkOCRCharKey']]"
		[Register ("addCharToWhitelist", "(Lcom/gardadex/entities/ocrengine/legacy/BlinkOCRCharKey;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddCharToWhitelist (global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCRCharKey p0)
		{
			// The key-based overload. Its signature names BlinkOCRCharKey, so changing either type
			// name in the string breaks the lookup.
			const string __id = "addCharToWhitelist.(Lcom/gardadex/entities/ocrengine/legacy/BlinkOCRCharKey;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// BlinkOCRCharKey exposes Handle directly, so no cast is needed. A null key still
			// becomes a Java null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// Same nonvirtual invoke and wrapping as the other whitelist methods.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the key's wrapper alive across the JNI call.
			GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addLowercaseCharsToWhitelist' and count(parameter)=1 and parameter[1][@type='com.gardadex.results.ocr.OcrFont']]"
		[Register ("addLowercaseCharsToWhitelist", "(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddLowercaseCharsToWhitelist (global::Com.Gardadex.Results.Ocr.OcrFont p0)
		{
			// Follows the same one-font pattern as AddAllDigitsToWhitelist, with only the Java
			// method name changed.
			const string __id = "addLowercaseCharsToWhitelist.(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The result is wrapped the same way and may be null if Java returns null.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='addUppercaseCharsToWhitelist' and count(parameter)=1 and parameter[1][@type='com.gardadex.results.ocr.OcrFont']]"
		[Register ("addUppercaseCharsToWhitelist", "(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AddUppercaseCharsToWhitelist (global::Com.Gardadex.Results.Ocr.OcrFont p0)
		{
			// The same one-font pattern again, for the uppercase Java method.
			const string __id = "addUppercaseCharsToWhitelist.(Lcom/gardadex/results/ocr/OcrFont;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Returns the options object Java gives back, for chaining.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='allowAllCharsAndAllFonts' and count(parameter)=0]"
		[Register ("allowAllCharsAndAllFonts", "()Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions AllowAllCharsAndAllFonts ()
		{
			// Takes no arguments, so null is passed as the argument buffer and there is nothing to
			// keep alive.
			const string __id = "allowAllCharsAndAllFonts.()Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			// Nonvirtual invoke that wraps Java's return value directly.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setCasePostprocessorEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCasePostprocessorEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetCasePostprocessorEnabled (bool p0)
		{
			// Every boolean setter uses the "(Z)" signature. Z is the JNI code for a Java boolean.
			const string __id = "setCasePostprocessorEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The C# bool is stored as a Java boolean in a one-slot buffer.
			__args [0] = new JniArgumentValue (p0);
			// There is no object argument, so no KeepAlive is needed before the result is
			// returned.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setCutoffCharFilterEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCutoffCharFilterEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetCutoffCharFilterEnabled (bool p0)
		{
			// Boolean setter following the same pattern as SetCasePostprocessorEnabled.
			const string __id = "setCutoffCharFilterEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the options object from Java for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setDetectFlippedTextEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDetectFlippedTextEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetDetectFlippedTextEnabled (bool p0)
		{
			// Boolean setter following the same pattern. The value is read back through
			// IsDetectFlippedTextEnabled.
			const string __id = "setDetectFlippedTextEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setDocumentType' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.ocrengine.legacy.OcrDocumentType']]"
		[Register ("setDocumentType", "(Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetDocumentType (global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType p0)
		{
			// The only setter that takes an object. Its value is read back through the
			// DocumentType property.
			const string __id = "setDocumentType.(Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null document type is sent to Java as null, and any rejection of it happens in the
			// Java method.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Same nonvirtual invoke and wrapping as the whitelist methods.
			global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the document type's wrapper alive until the call returns.
			GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setImageProcessingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setImageProcessingEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetImageProcessingEnabled (bool p0)
		{
			// Boolean setter, read back through IsImageProcessingEnabled.
			const string __id = "setImageProcessingEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the options object from Java for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setMaximumLineHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaximumLineHeight", "(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetMaximumLineHeight (int p0)
		{
			// Integer setter with signature "(I)". The value is read back through
			// MaximumLineHeight.
			const string __id = "setMaximumLineHeight.(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int passes to Java unchanged and is not range-checked on the managed side, so
			// for example a negative value such as -5 reaches Java as -5.
			__args [0] = new JniArgumentValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setMinimumCharHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMinimumCharHeight", "(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetMinimumCharHeight (int p0)
		{
			// Integer setter in the same form as SetMaximumLineHeight, read back through
			// MinimumCharHeight.
			const string __id = "setMinimumCharHeight.(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the options object from Java for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setMinimumLineHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMinimumLineHeight", "(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetMinimumLineHeight (int p0)
		{
			// Integer setter read back through MinimumLineHeight. Nothing here makes it stay at or
			// below MaximumLineHeight.
			const string __id = "setMinimumLineHeight.(I)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the options object from Java for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setNoisePostprocessingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setNoisePostprocessingEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetNoisePostprocessingEnabled (bool p0)
		{
			// Boolean setter, read back through IsNoisePostprocessingEnabled.
			const string __id = "setNoisePostprocessingEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setRatioPostprocessorEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRatioPostprocessorEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetRatioPostprocessorEnabled (bool p0)
		{
			// Boolean setter, read back through IsRatioPostprocessorEnabled.
			const string __id = "setRatioPostprocessorEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the options object from Java for chaining.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='setWordProcessingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setWordProcessingEnabled", "(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;", "")]
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions SetWordProcessingEnabled (bool p0)
		{
			// Boolean setter, read back through IsWordProcessingEnabled.
			const string __id = "setWordProcessingEnabled.(Z)Lcom/gardadex/entities/ocrengine/legacy/BlinkOCREngineOptions;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Last chained setter; it returns the options object from Java like the others.
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.BlinkOCREngineOptions> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='getDocumentType' and count(parameter)=0]"
		public unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType DocumentType {
			// The Register attribute is on the getter, because the Java getter method maps to this
			// property accessor.
			[Register ("getDocumentType", "()Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;", "")]
			get {
				const string __id = "getDocumentType.()Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;";
				// Asks Java for the current document type on every read. A null Java result comes
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isCasePostprocessorEnabled' and count(parameter)=0]"
		public unsafe bool IsCasePostprocessorEnabled {
			[Register ("isCasePostprocessorEnabled", "()Z", "")]
			get {
				const string __id = "isCasePostprocessorEnabled.()Z";
				// Each Is… property calls its Java getter on every read and caches nothing, so it
				// reflects the latest Set… call made through any wrapper of the same Java object.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isCutoffCharFilterEnabled' and count(parameter)=0]"
		public unsafe bool IsCutoffCharFilterEnabled {
			[Register ("isCutoffCharFilterEnabled", "()Z", "")]
			get {
				const string __id = "isCutoffCharFilterEnabled.()Z";
				// Boolean read with the same pattern, paired with SetCutoffCharFilterEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isDetectFlippedTextEnabled' and count(parameter)=0]"
		public unsafe bool IsDetectFlippedTextEnabled {
			[Register ("isDetectFlippedTextEnabled", "()Z", "")]
			get {
				const string __id = "isDetectFlippedTextEnabled.()Z";
				// Boolean read, paired with SetDetectFlippedTextEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isImageProcessingEnabled' and count(parameter)=0]"
		public unsafe bool IsImageProcessingEnabled {
			[Register ("isImageProcessingEnabled", "()Z", "")]
			get {
				const string __id = "isImageProcessingEnabled.()Z";
				// Boolean read, paired with SetImageProcessingEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isNoisePostprocessingEnabled' and count(parameter)=0]"
		public unsafe bool IsNoisePostprocessingEnabled {
			[Register ("isNoisePostprocessingEnabled", "()Z", "")]
			get {
				const string __id = "isNoisePostprocessingEnabled.()Z";
				// Boolean read, paired with SetNoisePostprocessingEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isRatioPostprocessorEnabled' and count(parameter)=0]"
		public unsafe bool IsRatioPostprocessorEnabled {
			[Register ("isRatioPostprocessorEnabled", "()Z", "")]
			get {
				const string __id = "isRatioPostprocessorEnabled.()Z";
				// Boolean read, paired with SetRatioPostprocessorEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='isWordProcessingEnabled' and count(parameter)=0]"
		public unsafe bool IsWordProcessingEnabled {
			[Register ("isWordProcessingEnabled", "()Z", "")]
			get {
				const string __id = "isWordProcessingEnabled.()Z";
				// Boolean read, paired with SetWordProcessingEnabled.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='getMaximumLineHeight' and count(parameter)=0]"
		public unsafe int MaximumLineHeight {
			[Register ("getMaximumLineHeight", "()I", "")]
			get {
				const string __id = "getMaximumLineHeight.()I";
				// Reads the Java int through the "()I" signature on each access. A value set with
				// SetMaximumLineHeight comes back as Java stores it.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='getMinimumCharHeight' and count(parameter)=0]"
		public unsafe int MinimumCharHeight {
			[Register ("getMinimumCharHeight", "()I", "")]
			get {
				const string __id = "getMinimumCharHeight.()I";
				// Integer read in the same form, paired with SetMinimumCharHeight.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='BlinkOCREngineOptions']/method[@name='getMinimumLineHeight' and count(parameter)=0]"
		public unsafe int MinimumLineHeight {
			[Register ("getMinimumLineHeight", "()I", "")]
			get {
				const string __id = "getMinimumLineHeight.()I";
				// Integer read in the same form, paired with SetMinimumLineHeight.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

	}
}
