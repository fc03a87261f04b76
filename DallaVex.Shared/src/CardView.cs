namespace DallaVex.Shared
{
    using Xamarin.Forms;

    /// <summary>
    /// A card: a frame with rounded corners and a shadow around its content.
    /// </summary>
    public class CardView : Frame
    {
        public CardView()
        {
            CornerRadius = 5;
            HasShadow = true;
            Padding = 0;
        }
    }

    /// <summary>
    /// A one-pixel grey line between a header and the content below it.
    /// </summary>
    public class HeaderDivider : BoxView
    {
        public HeaderDivider()
        {
            HeightRequest = 1;
            Color = Color.LightGray;
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }

        /// <summary>
        /// Space kept around the line (callers inset the divider with it).
        /// </summary>
        public Thickness Padding
        {
            get => Margin;
            set => Margin = value;
        }
    }

    /// <summary>
    /// A card's section title: a bold label.
    /// </summary>
    public class LabelSection : Label
    {
        public LabelSection()
        {
            FontAttributes = FontAttributes.Bold;
        }
    }
}
