// Stand-in for Xamarin.Forms.Platform.Android's renderer bases (VisualElementRenderer, ViewRenderer,
// EntryRenderer, PickerRenderer, ElementChangedEventArgs): a renderer pairs a Forms element with
// its native view; SetElement raises OnElementChanged and element property changes reach
// OnElementPropertyChanged. Nothing is drawn.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; private set; }

        public TElement OldElement { get; private set; }
    }

    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement)
        {
        }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        AView View { get; }

        event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public AView View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChangedTyped;

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            if (!(element is TElement typed))
                throw new ArgumentException("Element is not of type " + typeof(TElement), nameof(element));
            SetElement(typed);
        }

        public void SetElement(TElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            TElement oldElement = Element;
            Element = element;
            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
            ElementChangedTyped?.Invoke(this, e);
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => default(TNativeView);

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            if (control != null)
                AddView(control);
        }
    }

    public class ViewRenderer : ViewRenderer<View, AView>
    {
        public ViewRenderer(Context context) : base(context)
        {
        }
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            if (Control == null)
                SetNativeControl(CreateNativeControl());
            Control.Text = e.NewElement.Text;
            Control.Hint = e.NewElement.Placeholder;
        }

        /// <summary>
        /// The base here does nothing, unlike Xamarin.Forms, whose VisualElementRenderer base
        /// reacts to visual properties such as background colour; this stub copies only Text and
        /// Placeholder from the element to the control and never writes typed text back to
        /// Entry.Text as the real renderer does.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control == null || Element == null)
                return;
            if (e.PropertyName == Entry.TextProperty.PropertyName)
                Control.Text = Element.Text;
            else if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
                Control.Hint = Element.Placeholder;
        }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            if (Control == null)
                SetNativeControl(CreateNativeControl());
            UpdatePicker();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Picker.SelectedIndexProperty.PropertyName || e.PropertyName == Picker.TitleProperty.PropertyName)
                UpdatePicker();
        }

        /// <summary>
        /// Only the title and the selected item are shown; unlike Xamarin.Forms, tapping this
        /// control opens no dialog to choose an item.
        /// </summary>
        void UpdatePicker()
        {
            if (Control == null || Element == null)
                return;
            var index = Element.SelectedIndex;
            Control.Hint = Element.Title;
            Control.Text = index >= 0 && index < Element.Items.Count ? Element.Items[index] : null;
        }
    }
}
