// Stand-in for the ShellMenu product's ShellMenuItemIcon (library ShellMenu.dll): a stock icon
// by name, or one made from an image, known by its size.
using System.Drawing;

namespace WindowsShellMenu
{
    public class ShellMenuItemIcon
    {
        private readonly string description;

        private ShellMenuItemIcon(string description)
        {
            this.description = description;
        }

        public static ShellMenuItemIcon CubeRainbow
        {
            get { return new ShellMenuItemIcon("CubeRainbow"); }
        }

        public static ShellMenuItemIcon MarkQuestionGray
        {
            get { return new ShellMenuItemIcon("MarkQuestionGray"); }
        }

        public static ShellMenuItemIcon CubeBlueBorder
        {
            get { return new ShellMenuItemIcon("CubeBlueBorder"); }
        }

        public static ShellMenuItemIcon FromImage(Image image)
        {
            return new ShellMenuItemIcon(image.Width + "x" + image.Height);
        }

        public override string ToString()
        {
            return description;
        }
    }
}
