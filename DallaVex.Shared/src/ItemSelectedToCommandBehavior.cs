/*
 * Turns a ListView selection into a command call: once attached, the behavior copies the list's
 * binding context onto itself and runs Command with each chosen item, then clears the selection.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class ItemSelectedToCommandBehavior : Behavior<ListView>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(ICommand), typeof(ItemSelectedToCommandBehavior), null);

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }
        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ItemSelected += this.ListView_ItemSelected;
            bindable.BindingContextChanged += this.ListView_BindingContextChanged;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            base.OnDetachingFrom(bindable);
            // Removes the same two handlers added in OnAttachedTo, so the detached list keeps no
            // reference to this behavior.
            bindable.ItemSelected -= this.ListView_ItemSelected;
            bindable.BindingContextChanged -= this.ListView_BindingContextChanged;
        }

        private void ListView_BindingContextChanged(object sender, System.EventArgs eventArgs)
        {
            var bindable = sender as ListView;
            // Copying the list's context lets a Command binding set on this behavior resolve
            // against the same source as the list.
            this.BindingContext = bindable?.BindingContext;
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below re-enters this handler with a null item, and this check
            // skips that pass.
            if (e.SelectedItem != null)
            {
                var bindable = sender as ListView;
                this.Command.Execute(e.SelectedItem);
                // Resetting the selection lets the same row be tapped again and still raise
                // ItemSelected.
                bindable.SelectedItem = null;
            }
        }
    }
}
