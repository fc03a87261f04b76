/*
 * Declares setting a text badge, with its colors, on a page's toolbar item.
 */
using Xamarin.Forms;

namespace DallaVex
{
    public interface IToolbarItemBadgeService
    {
        void SetBadge(Page page, ToolbarItem item, string value, Color backgroundColor, Color textColor);
    }
}
