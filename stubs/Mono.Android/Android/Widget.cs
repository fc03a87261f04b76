// Stand-in for Mono.Android's Android.Widget (TextView, Button, EditText, ImageView, layouts,
// Toast): plain .NET, no Java behind it. Toast.Show() adds the toast to Toast.Shown (newest last)
// for a host to print with the page; it leaves after its duration (Short 2 s, Long 3.5 s).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { text = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "text"); }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public TextView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

        string text;
        public virtual string Text { get => text ?? ""; set => text = value; }
        public virtual void SetText(string value, BufferType type) => Text = value;
        public virtual string Hint { get; set; }
        public virtual float TextSize { get; set; } = 14f * 2.625f;
        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public virtual Android.Graphics.Typeface Typeface { get; set; }
        public virtual int MaxLines { get; set; } = int.MaxValue;
        public Android.Graphics.Color CurrentTextColor { get; private set; } = Android.Graphics.Color.Black;
        public virtual void SetTextColor(Android.Graphics.Color color) => CurrentTextColor = color;
        public virtual void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
        /// <summary>
        /// The style argument is dropped and only the typeface is kept, where Android applies the
        /// bold or italic style and fakes it when the typeface lacks that style.
        /// </summary>
        public virtual void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => Typeface = tf;
        public virtual void SetTypeface(Android.Graphics.Typeface tf) => Typeface = tf;
        public virtual void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public virtual void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
        public virtual void SetIncludeFontPadding(bool includepad) { }
        Android.Text.IInputFilter[] filters = new Android.Text.IInputFilter[0];
        /// <summary>
        /// Only EditText runs these filters when its text is set, where Android's TextView.setText
        /// runs them for every TextView. A null array becomes an empty one here, where Android
        /// throws an IllegalArgumentException.
        /// </summary>
        public virtual void SetFilters(Android.Text.IInputFilter[] filters) => this.filters = filters ?? new Android.Text.IInputFilter[0];
        public virtual Android.Text.IInputFilter[] GetFilters() => filters;
        public virtual Android.Text.InputTypes InputType { get; set; }
        public virtual Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
        /// <summary>
        /// No drawables are set here, where Android loads the four resource ids and draws them
        /// around the text, with 0 meaning none.
        /// </summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>Text typed in passes the filters, as on the phone (a LengthFilter cuts it).</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                var v = value ?? "";
                foreach (var f in GetFilters())
                {
                    var r = f.Filter(v, 0, v.Length, "", 0, 0);
                    if (r != null) v = r;
                }
                base.Text = v;
            }
        }
        /// <summary>
        /// The cursor position is not kept, where Android moves it and throws when the index lies
        /// outside the text.
        /// </summary>
        public virtual void SetSelection(int index) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public int ImageResource { get; private set; }
        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
        /// <summary>
        /// ImageResource and Drawable are kept apart, so setting one leaves the other as it was,
        /// whereas Android's ImageView shows only the image set last.
        /// </summary>
        public virtual void SetImageResource(int resId) => ImageResource = resId;
        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bm) => Drawable = new Android.Graphics.Drawables.BitmapDrawable(bm);
        public virtual ScaleType ScaleType { get; set; }
        public virtual void SetScaleType(ScaleType scaleType) => ScaleType = scaleType;
    }

    public enum ScaleType { Matrix, FitXy, FitStart, FitCenter, FitEnd, Center, CenterCrop, CenterInside }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public GravityFlags Gravity { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public virtual Orientation Orientation { get; set; }
        public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public GravityFlags Gravity { get; private set; }
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        static readonly List<Toast> shown = new List<Toast>();
        /// <summary>Toasts on screen now, newest last (host side: print them with the page).</summary>
        public static IReadOnlyList<Toast> Shown { get { lock (shown) { shown.RemoveAll(t => DateTime.UtcNow > t.until); return shown.ToArray(); } } }
        /// <summary>Every toast shown since start, oldest first.</summary>
        public static readonly List<string> History = new List<string>();

        DateTime until;
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public GravityFlags Gravity { get; private set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);
        public virtual void SetText(string s) => Text = s;
        /// <summary>
        /// The x and y offsets are dropped, where Android keeps them to place the toast.
        /// </summary>
        public virtual void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;
        public virtual void Show()
        {
            until = DateTime.UtcNow + (Duration == ToastLength.Long ? TimeSpan.FromSeconds(3.5) : TimeSpan.FromSeconds(2));
            lock (shown) { shown.Add(this); History.Add(Text); }
        }
        public virtual void Cancel() { lock (shown) shown.Remove(this); }
        public override string ToString() => Text;
    }
}
