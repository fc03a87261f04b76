// Stand-in for the Rg.Plugins.Popup package (not served by NuGet here): the popup animations the
// XAML names (ScaleAnimation with its bindable settings), run through Xamarin.Forms' own animations.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom,
    }
}

namespace Rg.Plugins.Popup.Animations.Base
{
    public abstract class BaseAnimation : IPopupAnimation
    {
        private const uint DefaultDuration = 200;

        [TypeConverter(typeof(UintTypeConverter))]
        public uint DurationIn { get; set; } = DefaultDuration;

        [TypeConverter(typeof(UintTypeConverter))]
        public uint DurationOut { get; set; } = DefaultDuration;

        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingIn { get; set; } = Easing.Linear;

        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingOut { get; set; } = Easing.Linear;

        public abstract void Preparing(View content, PopupPage page);
        public abstract void Disposing(View content, PopupPage page);
        public abstract Task Appearing(View content, PopupPage page);
        public abstract Task Disappearing(View content, PopupPage page);
    }

    public class UintTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return uint.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace Rg.Plugins.Popup.Animations
{
    using Rg.Plugins.Popup.Animations.Base;
    using Rg.Plugins.Popup.Enums;

    public class FadeAnimation : BaseAnimation
    {
        private double defaultOpacity;

        public bool HasBackgroundAnimation { get; set; } = true;

        public override void Preparing(View content, PopupPage page)
        {
            if (HasBackgroundAnimation)
            {
                defaultOpacity = page.Opacity;
                page.Opacity = 0;
            }
            else if (content != null)
            {
                defaultOpacity = content.Opacity;
                content.Opacity = 0;
            }
        }

        public override void Disposing(View content, PopupPage page)
        {
            if (HasBackgroundAnimation)
                page.Opacity = defaultOpacity;
            else if (content != null)
                content.Opacity = defaultOpacity;
        }

        public override Task Appearing(View content, PopupPage page)
        {
            if (HasBackgroundAnimation)
                return page.FadeTo(1, DurationIn, EasingIn);
            return content?.FadeTo(1, DurationIn, EasingIn) ?? Task.CompletedTask;
        }

        public override Task Disappearing(View content, PopupPage page)
        {
            defaultOpacity = HasBackgroundAnimation ? page.Opacity : content?.Opacity ?? 1;
            if (HasBackgroundAnimation)
                return page.FadeTo(0, DurationOut, EasingOut);
            return content?.FadeTo(0, DurationOut, EasingOut) ?? Task.CompletedTask;
        }
    }

    public class ScaleAnimation : FadeAnimation
    {
        private double defaultScale;

        public ScaleAnimation()
            : this(MoveAnimationOptions.Center, MoveAnimationOptions.Center)
        {
        }

        public ScaleAnimation(MoveAnimationOptions positionIn, MoveAnimationOptions positionOut)
        {
            PositionIn = positionIn;
            PositionOut = positionOut;
            EasingIn = Easing.SinOut;
            EasingOut = Easing.SinIn;
        }

        public double ScaleIn { get; set; } = 0.8;

        public double ScaleOut { get; set; } = 0.8;

        /// <summary>
        /// PositionIn and PositionOut are stored but never read in this stub, so the content only
        /// scales and fades; in the package these positions also slide the content in from, or out
        /// to, the given side.
        /// </summary>
        public MoveAnimationOptions PositionIn { get; set; }

        public MoveAnimationOptions PositionOut { get; set; }

        public override void Preparing(View content, PopupPage page)
        {
            base.Preparing(content, page);
            if (content != null)
            {
                defaultScale = content.Scale;
                content.Scale = ScaleIn;
            }
        }

        public override void Disposing(View content, PopupPage page)
        {
            base.Disposing(content, page);
            if (content != null)
                content.Scale = defaultScale;
        }

        public override Task Appearing(View content, PopupPage page)
        {
            var scale = content?.ScaleTo(defaultScale, DurationIn, EasingIn) ?? Task.CompletedTask;
            return Task.WhenAll(scale, base.Appearing(content, page));
        }

        public override Task Disappearing(View content, PopupPage page)
        {
            var scale = content?.ScaleTo(ScaleOut, DurationOut, EasingOut) ?? Task.CompletedTask;
            return Task.WhenAll(scale, base.Disappearing(content, page));
        }
    }
}
