// BadgeDrawable, used by ToolbarItemBadgeService: draws a count badge over a toolbar item's icon:
// the item's own icon stays underneath and the badge (text on a round background) is layered on top.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace DallaVex.Droid
{
    public class BadgeDrawable : Drawable
    {
        public BadgeDrawable(Context context, string text, Color backgroundColor, Color textColor)
        {
            Context = context;
            Text = text;
            BackgroundColor = backgroundColor;
            TextColor = textColor;
        }

        public Context Context { get; }
        public string Text { get; private set; }
        public Color BackgroundColor { get; }
        public Color TextColor { get; }

        public void SetCount(string text)
        {
            Text = text;
            InvalidateSelf();
        }

        /// <summary>
        /// Puts the badge text on the menu item: an icon already badged gets its text replaced, any other icon is kept
        /// under a new badge layer.
        /// </summary>
        public static void SetBadgeText(Context context, IMenuItem menuItem, string text, Color backgroundColor, Color textColor)
        {
            if (menuItem == null)
                return;
            var icon = menuItem.Icon;
            if (icon is LayerDrawable layers && layers.Layers.Length > 0 && layers.Layers[layers.Layers.Length - 1] is BadgeDrawable existing)
            {
                existing.SetCount(text);
                return;
            }
            var badge = new BadgeDrawable(context, text, backgroundColor, textColor);
            menuItem.SetIcon(icon != null ? new LayerDrawable(new Drawable[] { icon, badge }) : badge);
        }
    }
}
