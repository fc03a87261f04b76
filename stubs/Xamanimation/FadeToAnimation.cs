// Stand-in for the Xamanimation package (not served by NuGet here): FadeToAnimation and the
// VisualElement.Animate extension, which runs the fade through Xamarin.Forms' own FadeTo.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamanimation
{
    public interface IAnimation
    {
        Task Begin();
    }

    public abstract class AnimationBase : BindableObject, IAnimation
    {
        public static readonly BindableProperty TargetProperty =
            BindableProperty.Create(nameof(Target), typeof(VisualElement), typeof(AnimationBase));
        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(string), typeof(AnimationBase), "1000");
        public static readonly BindableProperty EasingProperty =
            BindableProperty.Create(nameof(Easing), typeof(EasingType), typeof(AnimationBase), EasingType.Linear);
        public static readonly BindableProperty DelayProperty =
            BindableProperty.Create(nameof(Delay), typeof(int), typeof(AnimationBase), 0);

        public VisualElement Target { get => (VisualElement)GetValue(TargetProperty); set => SetValue(TargetProperty, value); }
        public string Duration { get => (string)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }
        public EasingType Easing { get => (EasingType)GetValue(EasingProperty); set => SetValue(EasingProperty, value); }
        public int Delay { get => (int)GetValue(DelayProperty); set => SetValue(DelayProperty, value); }

        protected uint GetDuration() => uint.TryParse(Duration, out var d) ? d : 1000;

        protected Xamarin.Forms.Easing GetEasing()
        {
            switch (Easing)
            {
                case EasingType.SinIn: return Xamarin.Forms.Easing.SinIn;
                case EasingType.SinOut: return Xamarin.Forms.Easing.SinOut;
                case EasingType.SinInOut: return Xamarin.Forms.Easing.SinInOut;
                case EasingType.CubicIn: return Xamarin.Forms.Easing.CubicIn;
                case EasingType.CubicOut: return Xamarin.Forms.Easing.CubicOut;
                case EasingType.CubicInOut: return Xamarin.Forms.Easing.CubicInOut;
                default: return Xamarin.Forms.Easing.Linear;
            }
        }

        public async Task Begin()
        {
            if (Delay > 0)
                await Task.Delay(Delay);
            if (Target != null)
                await BeginAnimation();
        }

        protected abstract Task BeginAnimation();
    }

    /// <summary>
    /// Only seven easing kinds exist here; Xamanimation's EasingType also has bounce and spring
    /// kinds.
    /// </summary>
    public enum EasingType
    {
        Linear,
        SinIn,
        SinOut,
        SinInOut,
        CubicIn,
        CubicOut,
        CubicInOut,
    }

    public class FadeToAnimation : AnimationBase
    {
        public static readonly BindableProperty OpacityProperty =
            BindableProperty.Create(nameof(Opacity), typeof(double), typeof(FadeToAnimation), 0.0d);

        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }

        protected override Task BeginAnimation()
        {
            return Target.FadeTo(Opacity, GetDuration(), GetEasing());
        }
    }

    public static class AnimationExtension
    {
        public static async void Animate(this VisualElement visualElement, AnimationBase animation, System.Action onFinishedCallback = null)
        {
            animation.Target = visualElement;
            await animation.Begin();
            onFinishedCallback?.Invoke();
        }
    }
}
