/*
 * Exposes a Java data-collector object to C# and lets C# subclasses override its members. Most
 * public members forward to the Java method of the same name through one shared JniPeerMembers
 * table. Each call turns C# strings, lists and dictionaries into JNI local references, fills a
 * stack-allocated argument array, invokes the method on this object's Java peer, wraps the result
 * and frees its local references in a finally block. In the other direction, each Get...Handler
 * builds and caches a delegate to an n_ callback, which Java reaches when a C# override exists.
 * The callback rebuilds C# values from borrowed JNI handles, calls the virtual member and returns
 * a fresh local reference. The event triggers share three private helpers that differ only in
 * argument shape.
 */
using Android.Runtime;
using Android.Webkit;
using Com.TormeRix.Mobilesdk.Contracts;
using Com.TormeRix.Mobilesdk.Event;
using Java.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Com.TormeRix.Mobilesdk
{
    /// <summary>
    /// The Register name ties this C# type to the Java class at that JNI path. DoNotGenerateAcw
    /// tells the build not to emit a Java wrapper for this type itself, because the Java class
    /// already exists; a C# subclass still gets its own Java wrapper.
    /// </summary>
    [Register("com/oracle/cx/mobilesdk/ORABaseDataCollector", DoNotGenerateAcw = true)]
    public class ORABaseDataCollector : Java.Lang.Object, IORAAppDataCollector, IORABaseDataCollector
    {
        /// <summary>
        /// One table serves the whole type and is built from the JNI class name and the C# type.
        /// Every field access, instance call and static call below looks up and caches its JNI IDs
        /// here by an encoded "name.signature" string, so each string must match the Java class
        /// exactly or the lookup fails at run time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/oracle/cx/mobilesdk/ORABaseDataCollector", typeof(ORABaseDataCollector));

        /// <summary>
        /// Delegate caches, one per overridable Java method, each filled on first use by the
        /// matching Get...Handler. Being static, one delegate is shared by all instances, and the
        /// static reference keeps it reachable for the life of the process while Java holds a
        /// native pointer to it.
        /// </summary>
        static Delegate cb_getConfig;
        static Delegate cb_getEventsCount;
        static Delegate cb_isAppInForeground;
        static Delegate cb_isRunning;
        static Delegate cb_isTaskQueueSuspended;
        static Delegate cb_getListenerSpec;
        /// <summary>
        /// The long suffix spells out the Java parameter list so that this cache stays distinct
        /// from any other overload of the same Java method name.
        /// </summary>
        static Delegate cb_addEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I;
        static Delegate cb_appendSessionParamsToUrl_Ljava_lang_String_;
        static Delegate cb_appendSessionParamsToUrlAsync_Ljava_lang_String_;
        static Delegate cb_enableORAInWebView_Landroid_webkit_WebView_;
        static Delegate cb_getSettingValue_Ljava_lang_String_;
        static Delegate cb_pauseEventTransmission;
        static Delegate cb_removeEventListener_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_resumeEventTransmission;
        static Delegate cb_scheduleSend;
        static Delegate cb_scheduleSendAll;
        static Delegate cb_setSessionInfo_Landroid_app_Activity_;
        static Delegate cb_setSetting_Ljava_lang_String_Ljava_lang_String_;
        /// <summary>
        /// Java has two setSetting overloads, so the trailing Z (the JNI code for boolean) keeps
        /// the three-argument version's cache apart from the two-argument one above it.
        /// </summary>
        static Delegate cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z;
        static Delegate cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
        static Delegate cb_triggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_;
        static Delegate cb_triggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_;
        static Delegate cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        static Delegate cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;

        /// <summary>
        /// The configuration object held by the Java collector.
        /// </summary>
        [Register("mConfig")]
        protected ORABaseConfig MConfig
        {
            get
            {
                // The field ID joins the Java field name and its JNI type descriptor with a dot.
                // The descriptor names ORABaseConfig, which is a different type from the
                // Observable that the Config property returns.
                const string fieldId = "mConfig.Lcom/oracle/cx/mobilesdk/ORABaseConfig;";
                // GetObjectValue reads the Java field directly without calling any Java getter,
                // and it returns a new local reference that the next line hands over.
                var fieldValue = _members.InstanceFields.GetObjectValue(fieldId, this);
                // TransferLocalRef makes the wrapper take over and release the local reference
                // from the field read, so this getter must not delete it as well.
                return Java.Lang.Object.GetObject<ORABaseConfig>(fieldValue.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // This ID must stay identical to the getter's, or the two accessors would resolve
                // different fields.
                const string fieldId = "mConfig.Lcom/oracle/cx/mobilesdk/ORABaseConfig;";
                // ToLocalJniHandle yields a local reference to the value's Java peer that this
                // setter owns and must release.
                IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    // After the store, the Java field keeps its own reference to the object, so
                    // the local reference is no longer needed once this returns.
                    _members.InstanceFields.SetValue(fieldId, this, new JniObjectReference(nativeValue));
                }
                finally
                {
                    // Releasing in finally frees the local reference even when SetValue throws, so
                    // repeated sets on a long-lived thread do not fill the JNI local reference
                    // table.
                    JNIEnv.DeleteLocalRef(nativeValue);
                }
            }
        }

        /// <summary>
        /// Exposes the raw Java class handle kept by the member table. The handle is borrowed from
        /// that table, not a new reference, so callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            // Returning the static table lets Java.Lang.Object base code find this type's cached
            // IDs instead of resolving them again for each instance.
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // Java.Lang.Object compares the object's runtime type against this class and
            // ThresholdType to choose between virtual and non-virtual JNI calls. This lets a C#
            // subclass whose override calls base reach the Java implementation instead of
            // recursing into its own override.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            // The C# type paired with the Java class in the member table. Instances whose runtime
            // type differs from it are treated as subclasses.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object. The transfer value
        /// says whether the new wrapper takes ownership of javaReference (TransferLocalRef) or only
        /// borrows it (DoNotTransfer). No public constructor is declared, so code outside
        /// subclasses obtains instances through Instance or GetInstance.
        /// </summary>
        protected ORABaseDataCollector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Connector named in the Register attribute on Config's getter. When a C# subclass
        /// overrides Config, the runtime calls this to get the function it binds to the Java
        /// getConfig method. The null check builds the delegate on first use and returns the cached
        /// one afterwards.
        /// </summary>
        static Delegate GetGetConfigHandler()
        {
            // JNINativeWrapper.CreateDelegate wraps n_GetConfig so that an exception thrown in C#
            // is handled at the JNI boundary rather than left to unwind through Java frames.
            if (cb_getConfig == null)
                cb_getConfig = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetConfig));
            return cb_getConfig;
        }

        /// <summary>
        /// Entry point Java reaches for getConfig on an object with a C# override. Both pointers
        /// are owned by the JNI frame and are only borrowed here.
        /// </summary>
        static IntPtr n_GetConfig(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because taking ownership would delete a reference that the calling
            // Java frame still uses. The resolved object is the C# instance, so the virtual Config
            // call below runs the subclass override.
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle creates a new local reference for the Observable. JNI hands it to
            // the Java caller as the return value and releases it when the native frame ends.
            return JNIEnv.ToLocalJniHandle(collector.Config);
        }

        /// <summary>
        /// Gets the observable configuration of the collector.
        /// </summary>
        public virtual unsafe Java.Util.Observable Config
        {
            // The attribute sits on the getter because the Java side is a method named getConfig.
            // Its connector lets overrides of this property be bound to that method.
            [Register("getConfig", "()Ljava/util/Observable;", "GetGetConfigHandler")]
            get
            {
                // Passes null as the argument pointer because getConfig takes no parameters.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getConfig.()Ljava/util/Observable;", this, null);
                // Wraps the returned Observable and takes over the local reference produced by the
                // call.
                return Java.Lang.Object.GetObject<Java.Util.Observable>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Connector for the getEventsCount override binding. It follows the same
        /// cache-on-first-use pattern as the other handlers.
        /// </summary>
        static Delegate GetGetEventsCountHandler()
        {
            if (cb_getEventsCount == null)
                cb_getEventsCount = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_I(n_GetEventsCount));
            return cb_getEventsCount;
        }

        /// <summary>
        /// An int result crosses JNI as a plain jint, so this callback has no reference to create
        /// or release on the way back.
        /// </summary>
        static int n_GetEventsCount(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual property, so a subclass's own count is what Java receives.
            return collector.EventsCount;
        }

        /// <summary>
        /// Gets the number of events held by the collector.
        /// </summary>
        public virtual unsafe int EventsCount
        {
            [Register("getEventsCount", "()I", "GetGetEventsCountHandler")]
            get
            {
                // The Int32 result is returned as is; there is no local reference to free.
                return _members.InstanceMethods.InvokeVirtualInt32Method("getEventsCount.()I", this, null);
            }
        }

        /// <summary>
        /// Gets the instance of data collector singleton.
        /// </summary>
        public static unsafe ORABaseDataCollector Instance
        {
            // The empty connector means there is no override binding, because a static Java method
            // cannot be overridden from a subclass.
            [Register("getInstance", "()Lcom/oracle/cx/mobilesdk/ORABaseDataCollector;", "")]
            get
            {
                // StaticMethods invokes on the Java class itself, so no object reference is passed
                // and the argument pointer is null.
                var result = _members.StaticMethods.InvokeObjectMethod("getInstance.()Lcom/oracle/cx/mobilesdk/ORABaseDataCollector;", null);
                // TransferLocalRef lets the returned wrapper own and release the local reference
                // produced by the static call.
                return Java.Lang.Object.GetObject<ORABaseDataCollector>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Connector for isAppInForeground, used only when a C# subclass overrides
        /// IsAppInForeground.
        /// </summary>
        static Delegate GetIsAppInForegroundHandler()
        {
            if (cb_isAppInForeground == null)
                cb_isAppInForeground = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_Z(n_IsAppInForeground));
            return cb_isAppInForeground;
        }

        /// <summary>
        /// A boolean crosses JNI as a jboolean, so the C# bool is returned directly.
        /// </summary>
        static bool n_IsAppInForeground(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the virtual property so that any C# override decides what Java sees.
            return collector.IsAppInForeground;
        }

        /// <summary>
        /// Gets whether the application is in the foreground.
        /// </summary>
        public virtual unsafe bool IsAppInForeground
        {
            [Register("isAppInForeground", "()Z", "GetIsAppInForegroundHandler")]
            get
            {
                // No arguments and a primitive result, so there is nothing to allocate or release.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isAppInForeground.()Z", this, null);
            }
        }

        /// <summary>
        /// Connector for isRunning, cached after the first call like the other handlers.
        /// </summary>
        static Delegate GetIsRunningHandler()
        {
            if (cb_isRunning == null)
                cb_isRunning = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_Z(n_IsRunning));
            return cb_isRunning;
        }

        /// <summary>
        /// Java reaches this callback only for objects whose C# type overrides IsRunning.
        /// </summary>
        static bool n_IsRunning(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the override's value straight back to Java as a jboolean.
            return collector.IsRunning;
        }

        /// <summary>
        /// Gets whether the collector is running.
        /// </summary>
        public virtual unsafe bool IsRunning
        {
            [Register("isRunning", "()Z", "GetIsRunningHandler")]
            get
            {
                // Asks the Java object directly; no state is cached on the C# side between calls.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isRunning.()Z", this, null);
            }
        }

        /// <summary>
        /// Connector for isTaskQueueSuspended, built and cached once per process.
        /// </summary>
        static Delegate GetIsTaskQueueSuspendedHandler()
        {
            if (cb_isTaskQueueSuspended == null)
                cb_isTaskQueueSuspended = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_Z(n_IsTaskQueueSuspended));
            return cb_isTaskQueueSuspended;
        }

        /// <summary>
        /// As with the other boolean callbacks, the result needs no conversion beyond the jboolean.
        /// </summary>
        static bool n_IsTaskQueueSuspended(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The virtual property is used so that an override's answer reaches Java.
            return collector.IsTaskQueueSuspended;
        }

        /// <summary>
        /// Gets whether the task queue is suspended.
        /// </summary>
        public virtual unsafe bool IsTaskQueueSuspended
        {
            [Register("isTaskQueueSuspended", "()Z", "GetIsTaskQueueSuspendedHandler")]
            get
            {
                // The result reflects the Java object's current state each time it is read.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isTaskQueueSuspended.()Z", this, null);
            }
        }

        /// <summary>
        /// Connector for getListenerSpec, whose Java return type is a HashMap.
        /// </summary>
        static Delegate GetGetListenerSpecHandler()
        {
            if (cb_getListenerSpec == null)
                cb_getListenerSpec = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetListenerSpec));
            return cb_getListenerSpec;
        }

        /// <summary>
        /// Returns an object reference, so the result must be turned into a new local reference
        /// before going back to Java.
        /// </summary>
        static IntPtr n_GetListenerSpec(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle converts the C# dictionary of listener lists into a Java map
            // reference that JNI returns to the Java caller.
            return JavaDictionary<string, IList<ORAEventListenerSpec>>.ToLocalJniHandle(collector.ListenerSpec);
        }

        /// <summary>
        /// Gets the registered event listeners grouped by key.
        /// </summary>
        public virtual unsafe IDictionary<string, IList<ORAEventListenerSpec>> ListenerSpec
        {
            // The JNI signature names java/util/HashMap because that is the Java return type; the
            // C# side exposes it as IDictionary keyed by string.
            [Register("getListenerSpec", "()Ljava/util/HashMap;", "GetGetListenerSpecHandler")]
            get
            {
                // The call yields a local reference to the map, which the next line takes over.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getListenerSpec.()Ljava/util/HashMap;", this, null);
                // FromJniHandle presents the Java HashMap as a dictionary and releases the local
                // reference when the wrapper is done with it.
                return JavaDictionary<string, IList<ORAEventListenerSpec>>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Connector for the five-parameter addEventListener. The handler and cache names encode
        /// every Java parameter type.
        /// </summary>
        static Delegate GetAddEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_IHandler()
        {
            if (cb_addEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I == null)
                cb_addEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLLLI_Z(n_AddEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I));
            return cb_addEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I;
        }

        /// <summary>
        /// All four object references are borrowed from the JNI frame; priority arrives as a plain
        /// int.
        /// </summary>
        static bool n_AddEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_I(IntPtr jnienv, IntPtr native__this, IntPtr native_listener, IntPtr native_moduleId, IntPtr native_listenerName, IntPtr native_groups, int priority)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves the Java listener reference to an IORAEventListener instance without taking
            // ownership of the handle.
            var listener = Java.Lang.Object.GetObject<IORAEventListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            var moduleId = JNIEnv.GetString(native_moduleId, JniHandleOwnership.DoNotTransfer);
            var listenerName = JNIEnv.GetString(native_listenerName, JniHandleOwnership.DoNotTransfer);
            // Wraps the borrowed Java list as a C# list of strings without taking its reference.
            var groups = JavaList<string>.FromJniHandle(native_groups, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual method so a subclass override handles the registration; its bool
            // becomes the jboolean Java receives.
            return collector.AddEventListener(listener, moduleId, listenerName, groups, priority);
        }

        /// <summary>
        /// An event listener can request to receive events of type event by specifying the module identifier, the
        /// listener identifier and the event groups.
        /// </summary>
        /// <param name="listener">Implementation of IORAEventListener.</param>
        /// <param name="moduleId">Unique Module Identifier.</param>
        /// <param name="listenerName">Unique Listener Name.</param>
        /// <param name="groups">Event groups.</param>
        /// <returns>
        /// true if module list does not contain the specified event listener, otherwise returns false. Same listener
        /// can only be added if it is only listening for other event-types. If same event-type is requested again,
        /// it'll be added to the list and will fail.
        /// </returns>
        /// <exception cref="Java.Lang.NullPointerException">
        /// if listener is null, or if any of the event groups is NULL.
        /// </exception>
        /// <exception cref="Java.Lang.IllegalArgumentException">
        /// if any of the argument is empty or NULL. Only priority can be 0.
        /// </exception>
        /// <exception cref="Java.Lang.UnsupportedOperationException">
        /// if listener is NULL, or if any of the event group is NULL.
        /// </exception>
        [Register("addEventListener", "(Lcom/oracle/cx/mobilesdk/contracts/IORAEventListener;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;I)Z", "GetAddEventListener_Lcom_tormerix_mobilesdk_contracts_IORAEventListener_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_IHandler")]
        public virtual unsafe bool AddEventListener(IORAEventListener listener, string moduleId, string listenerName, IList<string> groups, int priority)
        {
            // The strings and the list are converted before the try, so the finally block can
            // release all three local references.
            IntPtr nativeModuleId = JNIEnv.NewString(moduleId);
            IntPtr nativeListenerName = JNIEnv.NewString(listenerName);
            // JavaList.ToLocalJniHandle yields a Java List local reference for the groups
            // collection that this method owns.
            IntPtr nativeGroups = JavaList<string>.ToLocalJniHandle(groups);
            try
            {
                // Room for exactly five arguments, in the same order as the parameters in the JNI
                // signature below. A mismatch in count or order would pass wrong values to Java.
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // The listener is cast to Java.Lang.Object to reach its Handle, so any
                // implementation passed in must derive from Java.Lang.Object, or the cast throws
                // InvalidCastException before Java is called. A null listener is passed through as
                // a null Java reference.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                args[1] = new JniArgumentValue(nativeModuleId);
                args[2] = new JniArgumentValue(nativeListenerName);
                args[3] = new JniArgumentValue(nativeGroups);
                // Priority is passed by value as a jint, so there is nothing to release for it.
                args[4] = new JniArgumentValue(priority);
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("addEventListener.(Lcom/oracle/cx/mobilesdk/contracts/IORAEventListener;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;I)Z", this, args);
            }
            finally
            {
                // The three local references created above are freed here, whether the Java call
                // returned or threw.
                JNIEnv.DeleteLocalRef(nativeModuleId);
                JNIEnv.DeleteLocalRef(nativeListenerName);
                JNIEnv.DeleteLocalRef(nativeGroups);
                // KeepAlive keeps the listener and the groups list reachable until the Java call
                // has returned, so a garbage collection during the call cannot release the Java
                // peers whose handles sit in args.
                GC.KeepAlive(listener);
                GC.KeepAlive(groups);
            }
        }

        /// <summary>
        /// Connector for appendSessionParamsToUrl, bound only when a subclass overrides
        /// AppendSessionParamsToUrl.
        /// </summary>
        static Delegate GetAppendSessionParamsToUrl_Ljava_lang_String_Handler()
        {
            if (cb_appendSessionParamsToUrl_Ljava_lang_String_ == null)
                cb_appendSessionParamsToUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_AppendSessionParamsToUrl_Ljava_lang_String_));
            return cb_appendSessionParamsToUrl_Ljava_lang_String_;
        }

        /// <summary>
        /// Receives the URL as a borrowed Java string reference.
        /// </summary>
        static IntPtr n_AppendSessionParamsToUrl_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_url)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string into a C# string; DoNotTransfer leaves the borrowed
            // reference to the JNI frame.
            var url = JNIEnv.GetString(native_url, JniHandleOwnership.DoNotTransfer);
            // NewString builds a new Java string from the override's result; it is the local
            // reference that Java receives as the return value.
            return JNIEnv.NewString(collector.AppendSessionParamsToUrl(url));
        }

        /// <summary>
        /// Appends all the configured session parameters to the given URL.
        /// 
        /// Passed url can be in any format. If the same parameter already exists in the url, the session value will
        /// be appended next to the user defined value.
        /// 
        /// Use AppendSessionParamsToUrlAsync method if URL requires to be resolved.
        /// </summary>
        /// <param name="url">URL String should not be NULL or empty.</param>
        /// <returns>URL appended with all session information.</returns>
        /// <exception cref="Java.Lang.IllegalArgumentException">if url is NULL or empty.</exception>
        [Register("appendSessionParamsToUrl", "(Ljava/lang/String;)Ljava/lang/String;", "GetAppendSessionParamsToUrl_Ljava_lang_String_Handler")]
        public virtual unsafe string AppendSessionParamsToUrl(string url)
        {
            // The Java copy of the URL is a local reference owned by this method and freed in
            // finally.
            IntPtr nativeUrl = JNIEnv.NewString(url);
            try
            {
                // One argument slot, matching the single String parameter of the Java method.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeUrl);
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("appendSessionParamsToUrl.(Ljava/lang/String;)Ljava/lang/String;", this, args);
                // TransferLocalRef copies the returned Java string into a C# string and releases
                // the local reference in the same step.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeUrl);
            }
        }

        /// <summary>
        /// Connector for appendSessionParamsToUrlAsync, whose Java result is a Future rather than a
        /// string.
        /// </summary>
        static Delegate GetAppendSessionParamsToUrlAsync_Ljava_lang_String_Handler()
        {
            if (cb_appendSessionParamsToUrlAsync_Ljava_lang_String_ == null)
                cb_appendSessionParamsToUrlAsync_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_AppendSessionParamsToUrlAsync_Ljava_lang_String_));
            return cb_appendSessionParamsToUrlAsync_Ljava_lang_String_;
        }

        /// <summary>
        /// Same input handling as the synchronous version; only the result conversion differs.
        /// </summary>
        static IntPtr n_AppendSessionParamsToUrlAsync_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_url)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var url = JNIEnv.GetString(native_url, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle returns a reference to the override's IFuture peer, so the future
            // object itself, not its value, goes back to Java.
            return JNIEnv.ToLocalJniHandle(collector.AppendSessionParamsToUrlAsync(url));
        }

        /// <summary>
        /// Appends all the configured session parameters to the given URL asynchronously.
        /// Passed url can be in any format. If the same parameter already exists in the url, the session value will
        /// be appended next to the user defined value.
        /// 
        /// Note:
        /// This method doesn't guarantee the order of the parameters in the resultant URL. The parameters might
        /// not be in the order that we are appending the query string. The resultant URL will have the same final
        /// query string once the asynchronous processing is completed. This method resolves the URL based on URL
        /// settings configured as AppendQueryParamsOnly in Oracle DMP console.
        /// </summary>
        /// <param name="url">URL String should not be NULL or empty.</param>
        /// <returns>FutureTask object derived from Future interface.</returns>
        /// <exception cref="Java.Lang.IllegalArgumentException">url is NULL or empty.</exception>
        [Register("appendSessionParamsToUrlAsync", "(Ljava/lang/String;)Ljava/util/concurrent/Future;", "GetAppendSessionParamsToUrlAsync_Ljava_lang_String_Handler")]
        public virtual unsafe Java.Util.Concurrent.IFuture AppendSessionParamsToUrlAsync(string url)
        {
            // Converted before the try so that the finally can always release it.
            IntPtr nativeUrl = JNIEnv.NewString(url);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeUrl);
                // The Java signature returns java/util/concurrent/Future, and the encoded ID must
                // say so exactly.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("appendSessionParamsToUrlAsync.(Ljava/lang/String;)Ljava/util/concurrent/Future;", this, args);
                // The result arrives later through the Future: calling Get on it blocks until the
                // Java side completes, and the value comes back as a Java object.
                return Java.Lang.Object.GetObject<Java.Util.Concurrent.IFuture>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeUrl);
            }
        }

        /// <summary>
        /// Connector for enableORAInWebView, a void method that takes one WebView.
        /// </summary>
        static Delegate GetEnableORAInWebView_Landroid_webkit_WebView_Handler()
        {
            if (cb_enableORAInWebView_Landroid_webkit_WebView_ == null)
                cb_enableORAInWebView_Landroid_webkit_WebView_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_EnableORAInWebView_Landroid_webkit_WebView_));
            return cb_enableORAInWebView_Landroid_webkit_WebView_;
        }

        /// <summary>
        /// Void callback, so nothing is returned to Java; any effect happens through the override.
        /// </summary>
        static void n_EnableORAInWebView_Landroid_webkit_WebView_(IntPtr jnienv, IntPtr native__this, IntPtr native_webView)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves the borrowed WebView reference to its C# peer without taking ownership.
            var webView = Java.Lang.Object.GetObject<WebView>(native_webView, JniHandleOwnership.DoNotTransfer);
            collector.EnableORAInWebView(webView);
        }

        /// <summary>
        /// Activates injection of ORAJAvascriptDataBridgeInterface in the WebView client.
        /// This activation allows trio embedded in webpage to talk to native ORA SDK.
        /// </summary>
        /// <param name="webView">WebView object.</param>
        /// <exception cref="Java.Lang.NullPointerException">If <paramref name="webView"/> is null. This method can't be used with null objects.</exception>
        [Register("enableORAInWebView", "(Landroid/webkit/WebView;)V", "GetEnableORAInWebView_Landroid_webkit_WebView_Handler")]
        public virtual unsafe void EnableORAInWebView(WebView webView)
        {
            try
            {
                // A single slot for the WebView reference.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null WebView is passed to Java as a zero handle.
                args[0] = new JniArgumentValue(webView == null ? IntPtr.Zero : webView.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("enableORAInWebView.(Landroid/webkit/WebView;)V", this, args);
            }
            finally
            {
                // Keeps the WebView wrapper reachable until Java has finished using its handle.
                GC.KeepAlive(webView);
            }
        }

        /// <summary>
        /// Gets the instance of data collector singleton.
        /// </summary>
        /// <param name="context">ApplicationContext object.</param>
        [Obsolete("deprecated")]
        [Register("getInstance", "(Landroid/content/Context;)Lcom/oracle/cx/mobilesdk/ORABaseDataCollector;", "")]
        public static unsafe ORABaseDataCollector GetInstance(Android.Content.Context context)
        {
            // The static overload takes a Context. It has no connector because static methods
            // cannot be overridden.
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null context becomes a zero handle; otherwise the context's existing peer
                // handle is passed without creating a new reference.
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                // Static call on the class; its ID distinguishes this overload from the
                // parameterless getInstance by its signature.
                var result = _members.StaticMethods.InvokeObjectMethod("getInstance.(Landroid/content/Context;)Lcom/oracle/cx/mobilesdk/ORABaseDataCollector;", args);
                // The returned wrapper owns the local reference for the collector the Java method
                // returned.
                return Java.Lang.Object.GetObject<ORABaseDataCollector>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Holds the context wrapper alive across the static call.
                GC.KeepAlive(context);
            }
        }

        /// <summary>
        /// Connector for getSettingValue, cached after the first use.
        /// </summary>
        static Delegate GetGetSettingValue_Ljava_lang_String_Handler()
        {
            if (cb_getSettingValue_Ljava_lang_String_ == null)
                cb_getSettingValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_GetSettingValue_Ljava_lang_String_));
            return cb_getSettingValue_Ljava_lang_String_;
        }

        /// <summary>
        /// The key arrives as a borrowed Java string.
        /// </summary>
        static IntPtr n_GetSettingValue_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_key)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            // The override's string result is turned into a new Java string that becomes Java's
            // return value.
            return JNIEnv.NewString(collector.GetSettingValue(key));
        }

        /// <summary>
        /// Gets the setting value of the specified key
        /// </summary>
        /// <param name="key">Settings key</param>
        /// <returns>Value of the key</returns>
        /// <exception cref="Java.Lang.NullPointerException">If <paramref name="key"/> is null.</exception>
        [Register("getSettingValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetSettingValue_Ljava_lang_String_Handler")]
        public virtual unsafe string GetSettingValue(string key)
        {
            // The key's Java string is freed in finally even if the Java call throws.
            IntPtr nativeKey = JNIEnv.NewString(key);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeKey);
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getSettingValue.(Ljava/lang/String;)Ljava/lang/String;", this, args);
                // Copies the Java result into a C# string and releases the returned local
                // reference.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeKey);
            }
        }

        /// <summary>
        /// Connector for pauseEventTransmission, a void method with no arguments.
        /// </summary>
        static Delegate GetPauseEventTransmissionHandler()
        {
            if (cb_pauseEventTransmission == null)
                cb_pauseEventTransmission = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_V(n_PauseEventTransmission));
            return cb_pauseEventTransmission;
        }

        /// <summary>
        /// Only the environment and this are passed, because the Java method has no parameters.
        /// </summary>
        static void n_PauseEventTransmission(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards to the virtual method, so a subclass override receives the pause request.
            collector.PauseEventTransmission();
        }

        /// <summary>
        /// Pauses the transmission of events to DCS server.
        /// </summary>
        [Register("pauseEventTransmission", "()V", "GetPauseEventTransmissionHandler")]
        public virtual unsafe void PauseEventTransmission()
        {
            // No arguments and no result, so there is no marshalling or cleanup.
            _members.InstanceMethods.InvokeVirtualVoidMethod("pauseEventTransmission.()V", this, null);
        }

        /// <summary>
        /// Connector for removeEventListener, which takes two strings and returns a boolean.
        /// </summary>
        static Delegate GetRemoveEventListener_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_removeEventListener_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_removeEventListener_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_Z(n_RemoveEventListener_Ljava_lang_String_Ljava_lang_String_));
            return cb_removeEventListener_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Both identifiers arrive as borrowed Java strings.
        /// </summary>
        static bool n_RemoveEventListener_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_moduleId, IntPtr native_listenerName)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var moduleId = JNIEnv.GetString(native_moduleId, JniHandleOwnership.DoNotTransfer);
            var listenerName = JNIEnv.GetString(native_listenerName, JniHandleOwnership.DoNotTransfer);
            // The override's bool is returned as the jboolean result of the Java call.
            return collector.RemoveEventListener(moduleId, listenerName);
        }

        /// <summary>
        /// Removes the listing information specified by listener with moduleId and listenerName information.
        /// </summary>
        /// <param name="moduleId">Unique Module Identifier.</param>
        /// <param name="listenerName">Unique Listener Identifier.</param>
        /// <returns>true if module list contains the specified module information, otherwise returns false.</returns>
        /// <exception cref="Java.Lang.NullPointerException">if moduleId or listenerName is null.</exception>
        /// <exception cref="Java.Lang.IllegalArgumentException">
        /// if moduleId or listenerName information pair argument is empty or NULL.
        /// </exception>
        [Register("removeEventListener", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetRemoveEventListener_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe bool RemoveEventListener(string moduleId, string listenerName)
        {
            // Each identifier gets its own Java string local reference; both are released in
            // finally.
            IntPtr nativeModuleId = JNIEnv.NewString(moduleId);
            IntPtr nativeListenerName = JNIEnv.NewString(listenerName);
            try
            {
                // Two slots: the module identifier first, then the listener name, as in the
                // signature.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeModuleId);
                args[1] = new JniArgumentValue(nativeListenerName);
                // Returns Java's boolean directly.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("removeEventListener.(Ljava/lang/String;Ljava/lang/String;)Z", this, args);
            }
            finally
            {
                // Frees both string references regardless of how the Java call ended.
                JNIEnv.DeleteLocalRef(nativeModuleId);
                JNIEnv.DeleteLocalRef(nativeListenerName);
            }
        }

        /// <summary>
        /// Connector for resumeEventTransmission, the counterpart of the pause handler.
        /// </summary>
        static Delegate GetResumeEventTransmissionHandler()
        {
            if (cb_resumeEventTransmission == null)
                cb_resumeEventTransmission = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_V(n_ResumeEventTransmission));
            return cb_resumeEventTransmission;
        }

        /// <summary>
        /// Mirrors the pause callback and simply forwards to the virtual method.
        /// </summary>
        static void n_ResumeEventTransmission(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A subclass override sees resume requests that originate on the Java side.
            collector.ResumeEventTransmission();
        }

        /// <summary>
        /// Resumes the transmission of events to DCS server.
        /// </summary>
        [Register("resumeEventTransmission", "()V", "GetResumeEventTransmissionHandler")]
        public virtual unsafe void ResumeEventTransmission()
        {
            // Forwards with no arguments, just like PauseEventTransmission.
            _members.InstanceMethods.InvokeVirtualVoidMethod("resumeEventTransmission.()V", this, null);
        }

        /// <summary>
        /// Connector for scheduleSend.
        /// </summary>
        static Delegate GetScheduleSendHandler()
        {
            if (cb_scheduleSend == null)
                cb_scheduleSend = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_V(n_ScheduleSend));
            return cb_scheduleSend;
        }

        /// <summary>
        /// Reached from Java when a C# subclass overrides ScheduleSend.
        /// </summary>
        static void n_ScheduleSend(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The void virtual call lets an override run in place of the Java implementation.
            collector.ScheduleSend();
        }

        /// <summary>
        /// Triggers an immediate event upload.
        /// </summary>
        [Register("scheduleSend", "()V", "GetScheduleSendHandler")]
        public virtual unsafe void ScheduleSend()
        {
            // No parameters, so the argument pointer is null.
            _members.InstanceMethods.InvokeVirtualVoidMethod("scheduleSend.()V", this, null);
        }

        /// <summary>
        /// Connector for scheduleSendAll, a separate Java method from scheduleSend.
        /// </summary>
        static Delegate GetScheduleSendAllHandler()
        {
            if (cb_scheduleSendAll == null)
                cb_scheduleSendAll = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_V(n_ScheduleSendAll));
            return cb_scheduleSendAll;
        }

        /// <summary>
        /// Same shape as the scheduleSend callback.
        /// </summary>
        static void n_ScheduleSendAll(IntPtr jnienv, IntPtr native__this)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Dispatches to the virtual ScheduleSendAll.
            collector.ScheduleSendAll();
        }

        /// <summary>
        /// Triggers an immediate event upload of all events including moderated and prioritized events.
        /// </summary>
        [Register("scheduleSendAll", "()V", "GetScheduleSendAllHandler")]
        public virtual unsafe void ScheduleSendAll()
        {
            // Calls the Java method with no arguments and no return value.
            _members.InstanceMethods.InvokeVirtualVoidMethod("scheduleSendAll.()V", this, null);
        }

        /// <summary>
        /// Sets the parent application object used by the SDK.
        /// </summary>
        /// <param name="application">Parent application object.</param>
        [Register("setApplication", "(Landroid/app/Application;)V", "")]
        public static unsafe void SetApplication(Android.App.Application application)
        {
            // Static method with no connector, so subclasses cannot intercept it.
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Passes the application's existing peer handle, or zero when the argument is
                // null.
                args[0] = new JniArgumentValue(application == null ? IntPtr.Zero : application.Handle);
                // A void static call on the Java class, so no this reference is needed.
                _members.StaticMethods.InvokeVoidMethod("setApplication.(Landroid/app/Application;)V", args);
            }
            finally
            {
                // Keeps the application wrapper reachable until Java returns.
                GC.KeepAlive(application);
            }
        }

        /// <summary>
        /// Connector for setSessionInfo, which takes an Activity.
        /// </summary>
        static Delegate GetSetSessionInfo_Landroid_app_Activity_Handler()
        {
            if (cb_setSessionInfo_Landroid_app_Activity_ == null)
                cb_setSessionInfo_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetSessionInfo_Landroid_app_Activity_));
            return cb_setSessionInfo_Landroid_app_Activity_;
        }

        /// <summary>
        /// The activity arrives as a borrowed reference.
        /// </summary>
        static void n_SetSessionInfo_Landroid_app_Activity_(IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves the Activity peer without taking ownership of the JNI frame's reference.
            var activity = Java.Lang.Object.GetObject<Android.App.Activity>(native_activity, JniHandleOwnership.DoNotTransfer);
            // Forwards to the virtual method so that an override can read the activity itself.
            collector.SetSessionInfo(activity);
        }

        /// <summary>
        /// Retrieves the session measurement information from the Activity object passed include
        /// image resolution of the device, campaignID, clickID and other session measurement parameters and
        /// also sets the values in session context.
        /// 
        /// This information will be used to construct the session id.
        /// </summary>
        /// <param name="activity">Host Activity object.</param>
        [Register("setSessionInfo", "(Landroid/app/Activity;)V", "GetSetSessionInfo_Landroid_app_Activity_Handler")]
        public virtual unsafe void SetSessionInfo(Android.App.Activity activity)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Uses the activity's own peer handle; no local reference is created, so none is
                // deleted.
                args[0] = new JniArgumentValue(activity == null ? IntPtr.Zero : activity.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSessionInfo.(Landroid/app/Activity;)V", this, args);
            }
            finally
            {
                // Holds the activity wrapper alive for the duration of the Java call.
                GC.KeepAlive(activity);
            }
        }

        /// <summary>
        /// Connector for the two-argument setSetting overload, which returns void.
        /// </summary>
        static Delegate GetSetSetting_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_setSetting_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setSetting_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_V(n_SetSetting_Ljava_lang_String_Ljava_lang_String_));
            return cb_setSetting_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Key and value both arrive as borrowed Java strings.
        /// </summary>
        static void n_SetSetting_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            var value = JNIEnv.GetString(native_value, JniHandleOwnership.DoNotTransfer);
            // Calls the two-argument overload, so it is the void override that runs.
            collector.SetSetting(key, value);
        }

        /// <summary>
        /// Sets the specified key/value pair as a runtime setting in the SDK. This setting will remain for the current process
        /// only and will not be persisted. If the runtime setting is a data privacy setting, it will not be persisted even
        /// if the <see cref="SetSetting(string, string, bool)"/> API is called with persist flag set. The runtime data privacy
        /// key settings are- <see cref="ORASettingsKey.SettingOptInStatus"/> and <see cref="ORASettingsKey.SettingOptInForLocation"/>
        /// </summary>
        /// <param name="key">Setting key</param>
        /// <param name="value">Setting value</param>
        /// <exception cref="Java.Lang.NullPointerException">If <paramref name="key"/> or <paramref name="value"/> is null.</exception>
        [Register("setSetting", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetSetting_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void SetSetting(string key, string value)
        {
            // Two Java strings are created here, and each is released in finally.
            IntPtr nativeKey = JNIEnv.NewString(key);
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                // Key first, then value, matching the Java parameter order.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeKey);
                args[1] = new JniArgumentValue(nativeValue);
                // Void call; unlike the three-argument overload, no success flag comes back.
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSetting.(Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Frees both strings whether or not the Java call threw.
                JNIEnv.DeleteLocalRef(nativeKey);
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        /// <summary>
        /// Connector for the three-argument setSetting overload that returns a boolean.
        /// </summary>
        static Delegate GetSetSetting_Ljava_lang_String_Ljava_lang_String_ZHandler()
        {
            if (cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z == null)
                cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLZ_Z(n_SetSetting_Ljava_lang_String_Ljava_lang_String_Z));
            return cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z;
        }

        /// <summary>
        /// The persist flag crosses JNI as a jboolean and arrives as a C# bool.
        /// </summary>
        static bool n_SetSetting_Ljava_lang_String_Ljava_lang_String_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, bool persist)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            var value = JNIEnv.GetString(native_value, JniHandleOwnership.DoNotTransfer);
            // Calls the three-argument overload; its bool becomes the jboolean Java receives.
            return collector.SetSetting(key, value, persist);
        }

        /// <summary>
        /// Sets the specified key/value pair in the SDK with control to indicate if the setting needs to be persisted so that the
        /// setting remains available even after a device restart. <br/>
        /// Note: If the setting is a data privacy setting, it will not be persisted even if the persist flag set to <c>true</c>
        /// unless the playerID belongs to an EU player.
        /// </summary>
        /// <param name="key">Setting key</param>
        /// <param name="value">Setting value</param>
        /// <param name="persist">If true then the key/value pair will be persisted in the SDK so that the setting remains available
        /// even after a device restart.</param>
        /// <returns>Returns boolean value true if successful, otherwise returns false.</returns>
        [Register("setSetting", "(Ljava/lang/String;Ljava/lang/String;Z)Z", "GetSetSetting_Ljava_lang_String_Ljava_lang_String_ZHandler")]
        public virtual unsafe bool SetSetting(string key, string value, bool persist)
        {
            // Key and value become Java strings owned by this method.
            IntPtr nativeKey = JNIEnv.NewString(key);
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                // Three slots, for the two strings and the persist flag.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeKey);
                args[1] = new JniArgumentValue(nativeValue);
                // The flag is passed by value, so there is nothing to release for it.
                args[2] = new JniArgumentValue(persist);
                // Returns the Java result directly.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("setSetting.(Ljava/lang/String;Ljava/lang/String;Z)Z", this, args);
            }
            finally
            {
                // Only the two string references need freeing; the boolean has none.
                JNIEnv.DeleteLocalRef(nativeKey);
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        /// <summary>
        /// Connector for triggerActivityPauseEvent, one of the name-plus-map triggers that return a
        /// map.
        /// </summary>
        static Delegate GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// The activity name and the custom data map are both borrowed from the JNI frame.
        /// </summary>
        static IntPtr n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            // Wraps the borrowed Java map as a string dictionary without taking its reference.
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // The override's returned dictionary is converted into a Java map reference that Java
            // receives as the event data.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerActivityPauseEvent(activityName, customData));
        }

        /// <summary>
        /// Used to trigger the Activitypause event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerActivityPauseEvent(string activityName, IDictionary<string, string> customData)
        {
            // The shared helper builds exactly a String and a Map argument. For example, "Main"
            // with {"screen": "home"} become one Java string and one Java Map, and the Java
            // method's returned Map comes back as a dictionary.
            return InvokeNameMapEvent("triggerActivityPauseEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, customData);
        }

        /// <summary>
        /// Connector for triggerActivityResumeEvent.
        /// </summary>
        static Delegate GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Same conversions as the pause callback, for the resume method.
        /// </summary>
        static IntPtr n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // The returned dictionary becomes the Java map that the caller receives.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerActivityResumeEvent(activityName, customData));
        }

        /// <summary>
        /// Used to trigger the ActivityResume event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerActivityResumeEvent(string activityName, IDictionary<string, string> customData)
        {
            // Uses the name-plus-map helper; the ID must keep the (String, Map) to Map signature
            // that the helper expects.
            return InvokeNameMapEvent("triggerActivityResumeEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, customData);
        }

        /// <summary>
        /// Connector for triggerActivityStartEvent.
        /// </summary>
        static Delegate GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Java reaches this only when a C# subclass overrides TriggerActivityStartEvent.
        /// </summary>
        static IntPtr n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Passes the converted name and map to the virtual method and converts its result
            // back.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerActivityStartEvent(activityName, customData));
        }

        /// <summary>
        /// Used to trigger the ActivityStart event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerActivityStartEvent(string activityName, IDictionary<string, string> customData)
        {
            // Uses the two-argument helper, like the other activity lifecycle triggers.
            return InvokeNameMapEvent("triggerActivityStartEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, customData);
        }

        /// <summary>
        /// Connector for triggerActivityStopEvent.
        /// </summary>
        static Delegate GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Same borrowed-reference handling as the other activity callbacks.
        /// </summary>
        static IntPtr n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Returns a new Java map reference built from the override's dictionary.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerActivityStopEvent(activityName, customData));
        }

        /// <summary>
        /// Used to trigger the ActivityStop event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerActivityStopEvent(string activityName, IDictionary<string, string> customData)
        {
            // Only the method ID differs from the other activity triggers.
            return InvokeNameMapEvent("triggerActivityStopEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, customData);
        }

        /// <summary>
        /// Connector for triggerApplicationEnterBackgroundEvent.
        /// </summary>
        static Delegate GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Here the first string is an application name rather than an activity name, but the
        /// marshalling is the same.
        /// </summary>
        static IntPtr n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var applicationName = JNIEnv.GetString(native_applicationName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Converts the override's result into a Java map for the caller.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerApplicationEnterBackgroundEvent(applicationName, customData));
        }

        /// <summary>
        /// Used to trigger the ApplicationEnterBackground event.
        /// </summary>
        /// <param name="applicationName">Name of the current application.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerApplicationEnterBackgroundEvent(string applicationName, IDictionary<string, string> customData)
        {
            // Reuses the name-plus-map helper with the application name in the name slot.
            return InvokeNameMapEvent("triggerApplicationEnterBackgroundEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", applicationName, customData);
        }

        /// <summary>
        /// Connector for triggerApplicationEnterForegroundEvent.
        /// </summary>
        static Delegate GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Mirrors the enter-background callback.
        /// </summary>
        static IntPtr n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var applicationName = JNIEnv.GetString(native_applicationName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // The dictionary result is handed back to Java as a map reference.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerApplicationEnterForegroundEvent(applicationName, customData));
        }

        /// <summary>
        /// Used to trigger the ApplicationEnterForeground event.
        /// </summary>
        /// <param name="applicationName">Name of the current application.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerApplicationEnterForegroundEvent(string applicationName, IDictionary<string, string> customData)
        {
            // Same helper and signature shape as the background trigger.
            return InvokeNameMapEvent("triggerApplicationEnterForegroundEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", applicationName, customData);
        }

        /// <summary>
        /// Connector for triggerApplicationErrorEvent, which takes two strings and a map.
        /// </summary>
        static Delegate GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Application name, error message and map are all borrowed references.
        /// </summary>
        static IntPtr n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_errorMessage, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var applicationName = JNIEnv.GetString(native_applicationName, JniHandleOwnership.DoNotTransfer);
            // The error message is copied into a C# string like the name.
            var errorMessage = JNIEnv.GetString(native_errorMessage, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Passes all three values to the virtual method and converts its map result for Java.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerApplicationErrorEvent(applicationName, errorMessage, customData));
        }

        /// <summary>
        /// Used to trigger the ApplicationError event.   
        /// </summary>
        /// <param name="applicationName">Name of the current application.</param>
        /// <param name="errorMessage">Error Message to be sent.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerApplicationErrorEvent(string applicationName, string errorMessage, IDictionary<string, string> customData)
        {
            // Uses the name-text-map helper. The error message fills the second string slot, so
            // argument order must match the Java signature (String, String, Map).
            return InvokeNameTextMapEvent("triggerApplicationErrorEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", applicationName, errorMessage, customData);
        }

        /// <summary>
        /// Connector for triggerApplicationStartEvent.
        /// </summary>
        static Delegate GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Same conversions as the other application-name callbacks.
        /// </summary>
        static IntPtr n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var applicationName = JNIEnv.GetString(native_applicationName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Returns the override's dictionary to Java as a map reference.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerApplicationStartEvent(applicationName, customData));
        }

        /// <summary>
        /// Used to trigger the ApplicationStart event.
        /// </summary>
        /// <param name="applicationName">Name of the current application.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerApplicationStartEvent(string applicationName, IDictionary<string, string> customData)
        {
            // Name-plus-map helper with the start event's method ID.
            return InvokeNameMapEvent("triggerApplicationStartEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", applicationName, customData);
        }

        /// <summary>
        /// Connector for triggerApplicationTerminateEvent.
        /// </summary>
        static Delegate GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Mirrors the start callback, for the terminate method.
        /// </summary>
        static IntPtr n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var applicationName = JNIEnv.GetString(native_applicationName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // The converted map is the Java return value.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerApplicationTerminateEvent(applicationName, customData));
        }

        /// <summary>
        /// Used to trigger the ApplicationTerminate event.
        /// </summary>
        /// <param name="applicationName">Name of the current application.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerApplicationTerminateEvent(string applicationName, IDictionary<string, string> customData)
        {
            // Same helper as the other application lifecycle triggers.
            return InvokeNameMapEvent("triggerApplicationTerminateEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", applicationName, customData);
        }

        /// <summary>
        /// Connector for triggerCustomEvent, which takes a single event-meta object.
        /// </summary>
        static Delegate GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler()
        {
            if (cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
                cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_));
            return cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
        }

        /// <summary>
        /// The event-meta reference is borrowed from the JNI frame.
        /// </summary>
        static IntPtr n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_(IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves the ORAEventMeta peer without taking ownership.
            var eventMeta = Java.Lang.Object.GetObject<ORAEventMeta>(native_eventMeta, JniHandleOwnership.DoNotTransfer);
            // Converts the override's dictionary into the Java map that the caller receives.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerCustomEvent(eventMeta));
        }

        /// <summary>
        /// Used to trigger a custom event.
        /// </summary>
        /// <param name="eventMeta">Event meta information.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler")]
        public virtual IDictionary<string, string> TriggerCustomEvent(ORAEventMeta eventMeta)
        {
            // ORAEventMeta is passed to the helper as a Java.Lang.Object, so its existing handle
            // is used and no local reference is created.
            return InvokeObjectEvent("triggerCustomEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", eventMeta);
        }

        /// <summary>
        /// Connector for triggerEvent, which takes an ORAEventMap.
        /// </summary>
        static Delegate GetTriggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_Handler()
        {
            if (cb_triggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_ == null)
                cb_triggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_TriggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_));
            return cb_triggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_;
        }

        /// <summary>
        /// Same shape as the custom-event callback, but for an event map.
        /// </summary>
        static IntPtr n_TriggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_(IntPtr jnienv, IntPtr native__this, IntPtr native_eventMap)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves the borrowed event-map reference to its C# peer.
            var eventMap = Java.Lang.Object.GetObject<ORAEventMap>(native_eventMap, JniHandleOwnership.DoNotTransfer);
            // The override's returned dictionary goes back to Java as a map.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerEvent(eventMap));
        }

        /// <summary>
        /// Used to trigger an event.
        /// </summary>
        /// <param name="eventMap">Event map information.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMap;)Ljava/util/Map;", "GetTriggerEvent_Lcom_tormerix_mobilesdk_ORAEventMap_Handler")]
        public virtual IDictionary<string, string> TriggerEvent(ORAEventMap eventMap)
        {
            // Uses the single-object helper. The Java signature, not the helper, fixes the
            // parameter type as ORAEventMap.
            return InvokeObjectEvent("triggerEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMap;)Ljava/util/Map;", eventMap);
        }

        /// <summary>
        /// Connector for triggerEventImmediately, a separate Java method with the same signature as
        /// triggerEvent.
        /// </summary>
        static Delegate GetTriggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_Handler()
        {
            if (cb_triggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_ == null)
                cb_triggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_L(n_TriggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_));
            return cb_triggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_;
        }

        /// <summary>
        /// Identical marshalling to the triggerEvent callback.
        /// </summary>
        static IntPtr n_TriggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_(IntPtr jnienv, IntPtr native__this, IntPtr native_eventMap)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var eventMap = Java.Lang.Object.GetObject<ORAEventMap>(native_eventMap, JniHandleOwnership.DoNotTransfer);
            // Dispatches to the virtual TriggerEventImmediately and returns its map.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerEventImmediately(eventMap));
        }

        /// <summary>
        /// Used to trigger an event immediately.
        /// </summary>
        /// <param name="eventMap">Event map information.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerEventImmediately", "(Lcom/oracle/cx/mobilesdk/ORAEventMap;)Ljava/util/Map;", "GetTriggerEventImmediately_Lcom_tormerix_mobilesdk_ORAEventMap_Handler")]
        public virtual IDictionary<string, string> TriggerEventImmediately(ORAEventMap eventMap)
        {
            // Same helper as TriggerEvent; only the Java method name in the ID differs.
            return InvokeObjectEvent("triggerEventImmediately.(Lcom/oracle/cx/mobilesdk/ORAEventMap;)Ljava/util/Map;", eventMap);
        }

        /// <summary>
        /// Connector for triggerFragmentPauseEvent, which takes an activity name, a fragment name
        /// and a map.
        /// </summary>
        static Delegate GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// All three arguments are borrowed references.
        /// </summary>
        static IntPtr n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            // The fragment name is converted the same way as the activity name.
            var fragmentName = JNIEnv.GetString(native_fragmentName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Returns the override's dictionary as a new Java map reference.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerFragmentPauseEvent(activityName, fragmentName, customData));
        }

        /// <summary>
        /// Used to trigger the FragmentPause event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <param name="fragmentName">Name of the current fragment.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerFragmentPauseEvent(string activityName, string fragmentName, IDictionary<string, string> customData)
        {
            // Uses the name-text-map helper with the fragment name in the second string slot. For
            // example, ("Main", "Detail", map) reaches Java in that order.
            return InvokeNameTextMapEvent("triggerFragmentPauseEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, fragmentName, customData);
        }

        /// <summary>
        /// Connector for triggerFragmentResumeEvent.
        /// </summary>
        static Delegate GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Same three-argument marshalling as the fragment pause callback.
        /// </summary>
        static IntPtr n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var fragmentName = JNIEnv.GetString(native_fragmentName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // The converted result becomes Java's return value.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerFragmentResumeEvent(activityName, fragmentName, customData));
        }

        /// <summary>
        /// Used to trigger the FragmentResume event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <param name="fragmentName">Name of the current fragment.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerFragmentResumeEvent(string activityName, string fragmentName, IDictionary<string, string> customData)
        {
            // Same helper and argument order as the other fragment triggers.
            return InvokeNameTextMapEvent("triggerFragmentResumeEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, fragmentName, customData);
        }

        /// <summary>
        /// Connector for triggerFragmentStartEvent.
        /// </summary>
        static Delegate GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Java reaches this only when a subclass overrides TriggerFragmentStartEvent.
        /// </summary>
        static IntPtr n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var fragmentName = JNIEnv.GetString(native_fragmentName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Forwards activity name, fragment name and map to the virtual method.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerFragmentStartEvent(activityName, fragmentName, customData));
        }

        /// <summary>
        /// Used to trigger the FragmentStart event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <param name="fragmentName">Name of the current fragment.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerFragmentStartEvent(string activityName, string fragmentName, IDictionary<string, string> customData)
        {
            // Only the method ID differs from the other fragment triggers.
            return InvokeNameTextMapEvent("triggerFragmentStartEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, fragmentName, customData);
        }

        /// <summary>
        /// Connector for triggerFragmentStopEvent.
        /// </summary>
        static Delegate GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Mirrors the other fragment callbacks.
        /// </summary>
        static IntPtr n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            var fragmentName = JNIEnv.GetString(native_fragmentName, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Returns a Java map built from the override's dictionary.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerFragmentStopEvent(activityName, fragmentName, customData));
        }

        /// <summary>
        /// Used to trigger the FragmentStop event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <param name="fragmentName">Name of the current fragment.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerFragmentStopEvent(string activityName, string fragmentName, IDictionary<string, string> customData)
        {
            // Name-text-map helper with the stop event's method ID.
            return InvokeNameTextMapEvent("triggerFragmentStopEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, fragmentName, customData);
        }

        /// <summary>
        /// Connector for triggerNotificationEvent.
        /// </summary>
        static Delegate GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler()
        {
            if (cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLLL_L(n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// Activity name, notification message and map all arrive borrowed.
        /// </summary>
        static IntPtr n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_notificationMessage, IntPtr native_customData)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var activityName = JNIEnv.GetString(native_activityName, JniHandleOwnership.DoNotTransfer);
            // The message is copied into a C# string for the override.
            var notificationMessage = JNIEnv.GetString(native_notificationMessage, JniHandleOwnership.DoNotTransfer);
            var customData = JavaDictionary<string, string>.FromJniHandle(native_customData, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual method and converts its dictionary back into a Java map.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerNotificationEvent(activityName, notificationMessage, customData));
        }

        /// <summary>
        /// Used to trigger the Notification event.
        /// </summary>
        /// <param name="activityName">Name of the current activity.</param>
        /// <param name="notificationMessage">Notification Message string.</param>
        /// <param name="customData">Map of event parameters.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual IDictionary<string, string> TriggerNotificationEvent(string activityName, string notificationMessage, IDictionary<string, string> customData)
        {
            // The notification message fills the helper's second string slot.
            return InvokeNameTextMapEvent("triggerNotificationEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", activityName, notificationMessage, customData);
        }

        /// <summary>
        /// Connector for triggerScreenViewEvent, whose arguments are an object followed by a
        /// string.
        /// </summary>
        static Delegate GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler()
        {
            if (cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
                cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPLL_L(n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_));
            return cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
        }

        /// <summary>
        /// The event-meta and content-group references are both borrowed.
        /// </summary>
        static IntPtr n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup)
        {
            var collector = Java.Lang.Object.GetObject<ORABaseDataCollector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var eventMeta = Java.Lang.Object.GetObject<ORAEventMeta>(native_eventMeta, JniHandleOwnership.DoNotTransfer);
            // The content group is copied into a C# string.
            var contentGroup = JNIEnv.GetString(native_contentGroup, JniHandleOwnership.DoNotTransfer);
            // The override's dictionary is returned to Java as a map reference.
            return JavaDictionary<string, string>.ToLocalJniHandle(collector.TriggerScreenViewEvent(eventMeta, contentGroup));
        }

        /// <summary>
        /// Used to trigger a screenview event.
        /// </summary>
        /// <param name="contentGroup">Name of content group(e.g. N/A in case of Mobile app).</param>
        /// <param name="eventMeta">Event meta information.</param>
        /// <returns>Map containing the event data that was triggered.</returns>
        [Register("triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler")]
        public virtual unsafe IDictionary<string, string> TriggerScreenViewEvent(ORAEventMeta eventMeta, string contentGroup)
        {
            // This method does its own marshalling because an object followed by a string fits
            // none of the three shared helpers. Only the string needs a new local reference.
            IntPtr nativeContentGroup = JNIEnv.NewString(contentGroup);
            try
            {
                // Two slots: event meta first, then content group, as in the signature.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null eventMeta is passed as a zero handle; otherwise its existing peer handle
                // is used.
                args[0] = new JniArgumentValue(eventMeta == null ? IntPtr.Zero : eventMeta.Handle);
                args[1] = new JniArgumentValue(nativeContentGroup);
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("triggerScreenViewEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", this, args);
                // Wraps the returned Java map and takes over its local reference.
                return JavaDictionary<string, string>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Frees the content-group string and keeps the event-meta wrapper alive until
                // after the call.
                JNIEnv.DeleteLocalRef(nativeContentGroup);
                GC.KeepAlive(eventMeta);
            }
        }

        /// <summary>
        /// Calls a Java event method taking a name and a parameter map and returning the event data map.
        /// </summary>
        unsafe IDictionary<string, string> InvokeNameMapEvent(string methodId, string name, IDictionary<string, string> customData)
        {
            // Backs every trigger whose Java signature is (String, Map) returning Map. methodId
            // must name such a method, because exactly two arguments are built here.
            IntPtr nativeName = JNIEnv.NewString(name);
            // Converts the custom data into a Java Map local reference owned by this helper.
            IntPtr nativeCustomData = JavaDictionary<string, string>.ToLocalJniHandle(customData);
            try
            {
                // The argument count is fixed at two, matching the (String, Map) shape.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(nativeCustomData);
                // The method is looked up by the caller's encoded ID, so one helper serves several
                // Java methods.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod(methodId, this, args);
                // The returned Java map is wrapped as a dictionary, and the wrapper releases the
                // local reference.
                return JavaDictionary<string, string>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Both local references are released even if the Java method throws.
                JNIEnv.DeleteLocalRef(nativeName);
                JNIEnv.DeleteLocalRef(nativeCustomData);
                // Keeps the caller's dictionary reachable until the Java call has finished.
                GC.KeepAlive(customData);
            }
        }

        /// <summary>
        /// Calls a Java event method taking a name, a second string and a parameter map and returning the event data map.
        /// </summary>
        unsafe IDictionary<string, string> InvokeNameTextMapEvent(string methodId, string name, string text, IDictionary<string, string> customData)
        {
            // Backs the triggers shaped (String, String, Map) returning Map. The second string is
            // an error message, a fragment name or a notification message, depending on the
            // caller.
            IntPtr nativeName = JNIEnv.NewString(name);
            IntPtr nativeText = JNIEnv.NewString(text);
            // The map is converted after both strings; all three local references are freed in
            // finally.
            IntPtr nativeCustomData = JavaDictionary<string, string>.ToLocalJniHandle(customData);
            try
            {
                // Three slots, filled in the same order as the Java parameters.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(nativeText);
                args[2] = new JniArgumentValue(nativeCustomData);
                // Dispatched by the caller's encoded ID, exactly as in the two-argument helper.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod(methodId, this, args);
                // Takes over the returned map reference and presents it as a dictionary.
                return JavaDictionary<string, string>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Releases the two strings and the map whether or not the call succeeded.
                JNIEnv.DeleteLocalRef(nativeName);
                JNIEnv.DeleteLocalRef(nativeText);
                JNIEnv.DeleteLocalRef(nativeCustomData);
                GC.KeepAlive(customData);
            }
        }

        /// <summary>
        /// Calls a Java event method taking a single Java object and returning the event data map.
        /// </summary>
        unsafe IDictionary<string, string> InvokeObjectEvent(string methodId, Java.Lang.Object eventObject)
        {
            // Backs the triggers that take one Java object and return a map. Because the argument
            // is already a Java peer, no local reference is created and only KeepAlive is needed
            // afterwards.
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null event object is sent as a zero handle; otherwise its peer's handle is
                // used directly.
                args[0] = new JniArgumentValue(eventObject == null ? IntPtr.Zero : eventObject.Handle);
                // The Java parameter type comes from methodId, so the object passed in must be of
                // the type that signature names.
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod(methodId, this, args);
                // Wraps the event-data map that Java returns and takes over its local reference.
                return JavaDictionary<string, string>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the event object reachable until Java has finished with its handle.
                GC.KeepAlive(eventObject);
            }
        }
    }
}
