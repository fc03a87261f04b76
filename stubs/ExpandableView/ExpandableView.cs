// Stand-in for the ExpandableView package (not served by NuGet here): Expandable.ExpandableView, a
// StackLayout whose PrimaryView toggles IsExpanded when tapped, showing or hiding the secondary view.
using System;
using Xamarin.Forms;

namespace Expandable
{
    public enum ExpandStatus
    {
        Collapsing,
        Collapsed,
        Expanding,
        Expanded,
    }

    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(ExpandStatus status)
        {
            Status = status;
        }

        public ExpandStatus Status { get; }
    }

    public class ExpandableView : StackLayout
    {
        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        public static readonly BindableProperty PrimaryViewProperty =
            BindableProperty.Create(nameof(PrimaryView), typeof(View), typeof(ExpandableView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableView)bindable).SetPrimaryView((View)oldValue, (View)newValue));

        public static readonly BindableProperty SecondaryViewTemplateProperty =
            BindableProperty.Create(nameof(SecondaryViewTemplate), typeof(DataTemplate), typeof(ExpandableView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableView)bindable).ResetSecondaryView());

        public static readonly BindableProperty SecondaryViewProperty =
            BindableProperty.Create(nameof(SecondaryView), typeof(View), typeof(ExpandableView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableView)bindable).ResetSecondaryView((View)oldValue));

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(ExpandableView), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableView)bindable).ApplyExpanded((bool)newValue));

        public static readonly BindableProperty IsTouchToExpandEnabledProperty =
            BindableProperty.Create(nameof(IsTouchToExpandEnabled), typeof(bool), typeof(ExpandableView), true);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(ExpandableView));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ExpandableView));

        readonly TapGestureRecognizer tap;
        View shownSecondaryView;

        public ExpandableView()
        {
            Spacing = 0;
            tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                if (!IsTouchToExpandEnabled)
                    return;
                Command?.Execute(CommandParameter);
                IsExpanded = !IsExpanded;
            };
        }

        public View PrimaryView { get => (View)GetValue(PrimaryViewProperty); set => SetValue(PrimaryViewProperty, value); }
        public DataTemplate SecondaryViewTemplate { get => (DataTemplate)GetValue(SecondaryViewTemplateProperty); set => SetValue(SecondaryViewTemplateProperty, value); }
        public View SecondaryView { get => (View)GetValue(SecondaryViewProperty); set => SetValue(SecondaryViewProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public bool IsTouchToExpandEnabled { get => (bool)GetValue(IsTouchToExpandEnabledProperty); set => SetValue(IsTouchToExpandEnabledProperty, value); }
        public System.Windows.Input.ICommand Command { get => (System.Windows.Input.ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        void SetPrimaryView(View oldView, View newView)
        {
            if (oldView != null)
            {
                oldView.GestureRecognizers.Remove(tap);
                Children.Remove(oldView);
            }
            if (newView != null)
            {
                // Added after the view's own recognizers, so their handlers see the state before the toggle.
                newView.GestureRecognizers.Add(tap);
                Children.Insert(0, newView);
            }
        }

        View CreateSecondaryView()
        {
            if (SecondaryView != null)
                return SecondaryView;
            return SecondaryViewTemplate?.CreateContent() as View;
        }

        void ResetSecondaryView(View oldView = null)
        {
            if (oldView != null && shownSecondaryView == oldView)
            {
                Children.Remove(oldView);
                shownSecondaryView = null;
            }
            if (IsExpanded)
                ApplyExpanded(true);
        }

        /// <summary>
        /// Nothing is animated here: Expanding and Expanded, or Collapsing and Collapsed, fire back
        /// to back within this one call, and the secondary view is simply added to or removed from
        /// Children, whereas the package animates the view's height between the two statuses.
        /// </summary>
        void ApplyExpanded(bool expanded)
        {
            if (expanded)
            {
                StatusChanged?.Invoke(this, new StatusChangedEventArgs(ExpandStatus.Expanding));
                if (shownSecondaryView == null)
                {
                    shownSecondaryView = CreateSecondaryView();
                    if (shownSecondaryView != null)
                        Children.Add(shownSecondaryView);
                }
                StatusChanged?.Invoke(this, new StatusChangedEventArgs(ExpandStatus.Expanded));
            }
            else
            {
                StatusChanged?.Invoke(this, new StatusChangedEventArgs(ExpandStatus.Collapsing));
                if (shownSecondaryView != null)
                {
                    Children.Remove(shownSecondaryView);
                    shownSecondaryView = null;
                }
                StatusChanged?.Invoke(this, new StatusChangedEventArgs(ExpandStatus.Collapsed));
            }
        }
    }
}
