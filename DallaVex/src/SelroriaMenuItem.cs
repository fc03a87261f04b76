/*
 * Menu entry pairing a title, a MenuItemName, an icon glyph string and a line-break flag.
 */
using System;

namespace DallaVex
{
    public class SelroriaMenuItem
    {
        public string Title { get; set; }
        public MenuItemName PropertyName { get; set; }
        public string Icon {get;set;}
        public bool IsLineBreakRequired {get;set;}


        public SelroriaMenuItem(String title, MenuItemName propertyName, string icon = null, bool? isLineBreakRequired = false)
        {
            this.Title = title;
            this.PropertyName = propertyName;
            // A null icon falls back to a fixed glyph.
            this.Icon = icon ?? "\uf072";
            // Both null and false give false.
            this.IsLineBreakRequired = isLineBreakRequired.HasValue && (isLineBreakRequired.Value !=false)?true:false;
        }
    }
}
