using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// The web view the web pages' XAML names; a plain Forms WebView that also hands its
    /// JavaScript, back and reload actions out through bindable properties (pages bind them
    /// OneWayToSource so their view models can call them).
    /// </summary>
    public class WebViewer : WebView
    {
        public static readonly BindableProperty EvaluateJavascriptProperty =
            BindableProperty.Create(nameof(EvaluateJavascript), typeof(Func<string, Task<string>>), typeof(WebViewer), null, BindingMode.OneWayToSource);

        public static readonly BindableProperty GoBackProperty =
            BindableProperty.Create(nameof(GoBack), typeof(Action), typeof(WebViewer), null, BindingMode.OneWayToSource);

        public static readonly BindableProperty RefreshProperty =
            BindableProperty.Create(nameof(Refresh), typeof(Action), typeof(WebViewer), null, BindingMode.OneWayToSource);

        public WebViewer()
        {
            EvaluateJavascript = script => EvaluateJavaScriptAsync(script);
            GoBack = () => base.GoBack();
            Refresh = () => Reload();
        }

        public Func<string, Task<string>> EvaluateJavascript
        {
            get => (Func<string, Task<string>>)GetValue(EvaluateJavascriptProperty);
            set => SetValue(EvaluateJavascriptProperty, value);
        }

        public new Action GoBack
        {
            get => (Action)GetValue(GoBackProperty);
            set => SetValue(GoBackProperty, value);
        }

        public Action Refresh
        {
            get => (Action)GetValue(RefreshProperty);
            set => SetValue(RefreshProperty, value);
        }
    }
}
