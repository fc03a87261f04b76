/*
 * Lets a Xamarin.Forms Switch run a bindable command each time it is toggled, copying the switch's
 * binding context onto the behavior so a Command binding resolves against the switch's own view
 * model.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class ToggleSwitchToCommandBehavior: Behavior<Switch>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                "Command",
                typeof(ICommand),
                typeof(ToggleSwitchToCommandBehavior),
                null,
                BindingMode.OneWay);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(Switch bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Toggled += Switch_Toggled;
            bindable.BindingContextChanged += Switch_BindingContextChanged;
        }

        protected override void OnDetachingFrom(Switch bindable)
        {
            base.OnDetachingFrom(bindable);
            // Removes both handlers added in OnAttachedTo, so a detached switch stops raising the
            // command.
            bindable.Toggled -= Switch_Toggled;
            bindable.BindingContextChanged -= Switch_BindingContextChanged;
        }

        void Switch_BindingContextChanged(object sender, EventArgs eventArgs)
        {
            var switchItem = sender as Switch;
            // A Command binding on the behavior draws its source from this copy; a null sender
            // leaves the context null.
            BindingContext = switchItem?.BindingContext;
        }

        private void Switch_Toggled(object sender, EventArgs args)
        {
            // Fires on every toggle, on or off, with a null parameter; when no command is bound,
            // nothing happens.
            Command?.Execute(null);
        }
    }
}
