/*
 * A list entry with text, description, image, check state and group name, plus a module prototype
 * in Tag. Both constructors leave Tag null, Check false and Group empty.
 */
using System.Drawing;

namespace RENRITIA.JALLAZO
{
    public class ListItem
    {
        public CModuleProto Tag;
        public string Text { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public bool Check { get; set; }
        public string Group { get; set; }

        public ListItem() { Text = string.Empty; Description = string.Empty; Image = null; Check = false; Group = string.Empty; }
        public ListItem(string text, string desc, Image image) { Text = text; Description = desc; Image = image; Check = false; Group = string.Empty; }
    }
}
