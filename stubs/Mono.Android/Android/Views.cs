// Stand-in for Mono.Android's Android.Views (View, ViewGroup, Window, LayoutInflater,
// ContextThemeWrapper, flags, menus): plain .NET, no Java behind it.
//
// LayoutInflater.Inflate(layoutId) reads the layout's XML the way the phone reads it from the APK:
// the id is found by name in the app's generated Resource class (a type named "Resource" with a
// nested "Layout" class, in any loaded assembly), the file is res/layout/<name>.xml (or
// Resources/layout/<name>.xml) beside the program, and each element becomes the .NET view class of
// the same simple name (LottieAnimationView, Toolbar, LinearLayout...), falling back to ViewGroup
// or View. android:id="@+id/x" becomes Resource.Id.x.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Views here are plain .NET objects in a parent and child tree that nothing measures, draws or
    /// touches. A Window owns a decor ViewGroup, and setting its Content swaps the single child
    /// under it. Attachment runs once per view, from DispatchAttachedToWindow down through each
    /// ViewGroup's children, and a child added to an already attached group is attached at once.
    /// LayoutInflater maps resource ids to names and back by reflection over Resource classes, then
    /// turns each layout element into a view of the matching .NET type, caching the type chosen for
    /// each element name.
    /// </summary>
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context context, int themeResId) : base(context) { SetTheme(themeResId); }
        public ContextThemeWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public int ThemeResId { get; private set; }
        public virtual void SetTheme(int resid) { ThemeResId = resid; }
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, Left = 3, Top = 48, Right = 5, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17,
        FillVertical = 112, FillHorizontal = 7, Fill = 119, Start = 8388611, End = 8388613
    }
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags]
    public enum SoftInput { StateUnspecified = 0, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4 }
    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128, Fullscreen = 1024, ForceNotFullscreen = 2048, LayoutNoLimits = 512, Secure = 8192,
        TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = int.MinValue
    }
    [Flags]
    public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LightStatusBar = 8192, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096 }
    [Flags]
    public enum StatusBarVisibility { Visible = 0, Hidden = 1 }
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { Attributes = attrs; }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

        public Context Context { get; }
        /// <summary>The layout attributes the view was inflated with (null when made in code).</summary>
        public IAttributeSet Attributes { get; }
        public virtual int Id { get; set; } = -1;
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual float Alpha { get; set; } = 1f;
        public virtual float Elevation { get; set; }
        public virtual StatusBarVisibility SystemUiVisibility { get; set; }
        public virtual LayoutDirection LayoutDirection { get; set; }
        public IViewParent Parent { get; internal set; }
        public virtual Android.Graphics.Drawables.Drawable Background { get; set; }
        public int BackgroundResource { get; private set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual int Width { get; set; }
        public virtual int Height { get; set; }
        public bool IsAttachedToWindow { get; private set; }
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;
        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }

        public virtual void SetBackgroundColor(Android.Graphics.Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);
        public virtual void SetBackgroundResource(int resid) { BackgroundResource = resid; }
        public virtual void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;
        public virtual void SetPadding(int left, int top, int right, int bottom) { Padding = (left, top, right, bottom); }
        public (int left, int top, int right, int bottom) Padding { get; private set; }
        public virtual void SetOnClickListener(IOnClickListener l) => clickListener = l;
        IOnClickListener clickListener;
        public event EventHandler Click;
        /// <summary>Host side: the user taps the view.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }
        /// <summary>
        /// Nothing is measured or drawn in this stub, so both calls do nothing, where Android
        /// schedules a redraw or a layout pass.
        /// </summary>
        public virtual void Invalidate() { }
        public virtual void RequestLayout() { }
        /// <summary>
        /// Always true here, where Android returns false when the view cannot take focus, for
        /// instance when it is not focusable.
        /// </summary>
        public virtual bool RequestFocus() => true;
        public virtual void ClearFocus() { }
        public virtual bool Post(Action action) => new Android.OS.Handler().Post(action);
        public virtual bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler().PostDelayed(action, delayMillis);

        /// <summary>
        /// A view with no id (Id -1) returns itself for FindViewById(-1) here, where Android
        /// returns null for that id; the ViewGroup override does the same.
        /// </summary>
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        internal virtual void DispatchAttachedToWindow()
        {
            if (IsAttachedToWindow) return;
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        public interface IOnClickListener { void OnClick(View v); }
    }

    public interface IViewParent { }

    public class ViewGroup : View, IViewParent
    {
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ViewGroup(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

        readonly List<View> children = new List<View>();
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
            child.Parent = this;
            // An index past the end appends the child here, where Android throws
            // IndexOutOfBoundsException.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            if (IsAttachedToWindow) child.DispatchAttachedToWindow();
        }
        public virtual void AddView(View child, LayoutParams lp) { child.LayoutParameters = lp; AddView(child); }
        public virtual void AddView(View child, int width, int height) { child.LayoutParameters = new LayoutParams(width, height); AddView(child); }
        /// <summary>
        /// A removed child keeps IsAttachedToWindow and never gets OnDetachedFromWindow here, where
        /// Android detaches a view taken out of an attached parent; RemoveAllViews behaves the same
        /// way.
        /// </summary>
        public virtual void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }
        public virtual int IndexOfChild(View child) => children.IndexOf(child);

        public override View FindViewById(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) { var v = c.FindViewById(id); if (v != null) return v; }
            return null;
        }
        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var c in children.ToArray()) c.DispatchAttachedToWindow();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class Window : Java.Lang.Object
    {
        readonly Context context;
        public Window(Context context) { this.context = context; DecorView = new FrameLayoutDecor(context); }
        public View DecorView { get; }
        View content;
        public View Content
        {
            get => content;
            internal set
            {
                var decor = (ViewGroup)DecorView;
                if (content != null) decor.RemoveView(content);
                content = value;
                if (value != null && value.Parent == null) decor.AddView(value);
            }
        }
        public WindowManagerFlags Flags { get; private set; } = WindowManagerFlags.DrawsSystemBarBackgrounds;
        public SoftInput SoftInputMode { get; private set; }
        public Android.Graphics.Color StatusBarColor { get; private set; } = Android.Graphics.Color.Black;
        public Android.Graphics.Color NavigationBarColor { get; private set; } = Android.Graphics.Color.Black;
        public virtual void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
        public virtual void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public virtual void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public virtual void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public virtual void SetStatusBarColor(Android.Graphics.Color color) => StatusBarColor = color;
        public virtual void SetNavigationBarColor(Android.Graphics.Color color) => NavigationBarColor = color;
        public virtual View FindViewById(int id) => DecorView.FindViewById(id);

        sealed class FrameLayoutDecor : ViewGroup { public FrameLayoutDecor(Context c) : base(c) { } }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        View ActionView { get; }
        IMenuItem SetActionView(View view);
        IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon);
        Android.Graphics.Drawables.Drawable Icon { get; }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
    }

    /// <summary>A plain menu (Toolbar.Menu).</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();
        public int Size() => items.Count;
        public IMenuItem GetItem(int index) => items[index];
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem Add(int id, string title) { var item = new MenuItem(id, title); items.Add(item); return item; }
        public void Clear() => items.Clear();

        sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public MenuItem(int id, string title) { ItemId = id; TitleFormatted = title; }
            public int ItemId { get; }
            public string TitleFormatted { get; }
            public View ActionView { get; private set; }
            public Android.Graphics.Drawables.Drawable Icon { get; private set; }
            public IMenuItem SetActionView(View view) { ActionView = view; return this; }
            public IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
        }
    }

    public class KeyEvent : Java.Lang.Object { public int KeyCode { get; set; } }
    public class MotionEvent : Java.Lang.Object { public float RawX { get; set; } public float RawY { get; set; } }

    public class LayoutInflater : Java.Lang.Object
    {
        public interface IFactory { View OnCreateView(string name, Context context, IAttributeSet attrs); }
        public interface IFactory2 : IFactory { View OnCreateView(View parent, string name, Context context, IAttributeSet attrs); }

        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context => context;

        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        /// <summary>Finds a resource's name by its id in the app's Resource class (type "Layout", "Id", "Drawable"...).</summary>
        public static string ResourceName(string kind, int id)
        {
            foreach (var t in ResourceClasses(kind))
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int) && (int)f.GetValue(null) == id) return f.Name;
            return null;
        }
        /// <summary>Finds a resource's id by its name (0 when the app has none).</summary>
        public static int ResourceId(string kind, string name)
        {
            foreach (var t in ResourceClasses(kind))
            {
                var f = t.GetField(name, BindingFlags.Public | BindingFlags.Static);
                if (f != null && f.FieldType == typeof(int)) return (int)f.GetValue(null);
            }
            return 0;
        }
        static IEnumerable<Type> ResourceClasses(string kind)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                    if (t.Name == "Resource" && !t.IsNested)
                    {
                        var nested = t.GetNestedType(kind);
                        if (nested != null) yield return nested;
                    }
            }
        }

        static string LayoutFile(string name)
        {
            foreach (var dir in new[] { "res", "Resources" })
                foreach (var file in new[] { name, name.ToLowerInvariant() })
                {
                    var path = Path.Combine(AppContext.BaseDirectory, dir, "layout", file + ".xml");
                    if (File.Exists(path)) return path;
                }
            return null;
        }

        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = ResourceName("Layout", resource);
            var file = name == null ? null : LayoutFile(name);
            if (file == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + (name == null ? "" : " (layout/" + name + ".xml)"));
            // The layout is read as plain XML from disk, and layout_width, layout_height and the
            // other layout attributes never become LayoutParameters here, where Android builds
            // them from the root's attributes when a root is given.
            var view = Create(XDocument.Load(file).Root, root);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        View Create(XElement element, View parent)
        {
            var name = element.Name.LocalName;
            // A merge element becomes an ordinary view here instead of adding its children
            // straight to the root, where Android throws if merge is inflated without a root to
            // attach to. An include's own android:id is also not applied to the included view, as
            // Android would do.
            if (name == "merge" || name == "include")
            {
                var layout = element.Attribute("layout")?.Value;
                if (name == "include" && layout != null && layout.StartsWith("@layout/"))
                    return Create(XDocument.Load(LayoutFile(layout.Substring(8))).Root, parent);
            }
            var attrs = new XmlAttributeSet(element);
            View view = null;
            // The stub asks the Context for a factory, where Android uses the factories set on the
            // inflater with SetFactory or SetFactory2.
            if (context is IFactory2 f2) view = f2.OnCreateView(parent, name, context, attrs);
            else if (context is IFactory f) view = f.OnCreateView(name, context, attrs);
            if (view == null) view = Instantiate(name, attrs, element.HasElements);
            var id = element.Attribute(android + "id")?.Value;
            if (id != null && (id.StartsWith("@+id/") || id.StartsWith("@id/")))
                view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            if (view is ViewGroup group)
                foreach (var child in element.Elements()) group.AddView(Create(child, group));
            return view;
        }

        static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();
        View Instantiate(string name, IAttributeSet attrs, bool hasChildren)
        {
            var simple = name.Substring(name.LastIndexOf('.') + 1);
            Type type;
            lock (viewTypes)
            {
                if (!viewTypes.TryGetValue(name, out type))
                {
                    var candidates = new List<Type>();
                    foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (a.IsDynamic) continue;
                        Type[] types;
                        try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                        candidates.AddRange(types.Where(t => t.Name == simple && typeof(View).IsAssignableFrom(t) && !t.IsAbstract));
                    }
                    // a class in a namespace matching the Java package wins (androidx.appcompat.widget.Toolbar -> AndroidX.AppCompat.Widget.Toolbar)
                    type = candidates.OrderByDescending(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase) ? 2 : (t.Namespace ?? "").Replace(".", "").Length > 0 && name.Replace(".", "").StartsWith((t.Namespace ?? "").Replace(".", ""), StringComparison.OrdinalIgnoreCase) ? 1 : 0).FirstOrDefault();
                    viewTypes[name] = type;
                }
            }
            if (type != null)
            {
                var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                if (ctor != null) return (View)ctor.Invoke(new object[] { context, attrs });
                ctor = type.GetConstructor(new[] { typeof(Context) });
                if (ctor != null) return (View)ctor.Invoke(new object[] { context });
            }
            // An element with no matching .NET type becomes a plain ViewGroup (if it has child
            // elements) or View here, where Android fails with an InflateException.
            return hasChildren ? new ViewGroup(context, attrs) : new View(context, attrs);
        }

        sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly List<XAttribute> list;
            public XmlAttributeSet(XElement e) { list = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList(); }
            public int AttributeCount => list.Count;
            public string GetAttributeName(int index) => list[index].Name.LocalName;
            public string GetAttributeValue(int index) => list[index].Value;
            public string GetAttributeValue(string namespaceUri, string name) => list.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
            public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) { var v = GetAttributeValue(namespaceUri, attribute); return v == null ? defaultValue : v == "true"; }
            public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
            {
                var v = GetAttributeValue(namespaceUri, attribute);
                if (v == null || !v.StartsWith("@")) return defaultValue;
                var slash = v.IndexOf('/');
                var kind = v.Substring(1, slash - 1).TrimStart('+');
                var id = ResourceId(char.ToUpperInvariant(kind[0]) + kind.Substring(1), v.Substring(slash + 1));
                return id == 0 ? defaultValue : id;
            }
            public string IdAttribute => GetAttributeValue("http://schemas.android.com/apk/res/android", "id");
        }
    }
}
