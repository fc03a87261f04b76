// Stand-in for Com.Airbnb.Android.Lottie (Com.Airbnb.Lottie) and Lottie.Forms' Android renderer
// (Lottie.Forms.Droid): plain, nothing is drawn. The animation keeps time: with lottie_autoPlay in
// its layout it starts when attached to the window (the activity resumes), its listeners hear
// OnAnimationStart, and OnAnimationEnd comes after its duration through the main looper.
using System;
using Android.Animation;
using Android.Content;
using Android.Util;

namespace Com.Airbnb.Lottie
{
    public sealed class RenderMode : Java.Lang.Object
    {
        RenderMode(string name) { Name = name; }
        public string Name { get; }
        public static readonly RenderMode Automatic = new RenderMode("AUTOMATIC");
        public static readonly RenderMode Hardware = new RenderMode("HARDWARE");
        public static readonly RenderMode Software = new RenderMode("SOFTWARE");
        public override string ToString() => Name;
    }

    public class LottieAnimationView : Android.Widget.ImageView
    {
        const string App = "http://schemas.android.com/apk/res-auto";
        readonly ValueAnimator animator = ValueAnimator.OfFloat(0f, 1f);

        public LottieAnimationView(Context context) : base(context) { }
        public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AutoPlay = attrs?.GetAttributeBooleanValue(App, "lottie_autoPlay", false) ?? false;
            Loop = attrs?.GetAttributeBooleanValue(App, "lottie_loop", false) ?? false;
            AnimationName = attrs?.GetAttributeValue(App, "lottie_fileName");
        }

        public bool AutoPlay { get; private set; }
        public bool Loop { get; private set; }
        public string AnimationName { get; private set; }
        public RenderMode RenderMode { get; private set; } = RenderMode.Automatic;
        /// <summary>Length of the animation in milliseconds.</summary>
        public long Duration { get => animator.Duration; set => animator.Duration = value; }
        public bool IsAnimating => animator.IsRunning;

        public void SetRenderMode(RenderMode renderMode) => RenderMode = renderMode;
        public void SetAnimation(string assetName) => AnimationName = assetName;
        public void AddAnimatorListener(Animator.IAnimatorListener listener) => animator.AddListener(listener);
        public void RemoveAnimatorListener(Animator.IAnimatorListener listener) => animator.RemoveListener(listener);
        public void PlayAnimation() => animator.Start();
        public void CancelAnimation() => animator.Cancel();

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (AutoPlay) PlayAnimation();
        }
    }
}

namespace Lottie.Forms.Droid
{
    /// <summary>Lottie.Forms' renderer; Init keeps it from being linked away on the phone.</summary>
    public class AnimationViewRenderer
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}
