using System.Drawing;
using System.Windows.Forms;
using Fenrazo.Applications.Shell.Controllers;

namespace Fenrazo.Applications.Shell.Features
{
    /// <summary>
    /// A feature that a module adds to the main window's menus and tool bar.
    /// </summary>
    public interface IShellFeature
    {
        /// <summary>
        /// The menu entry; null for none.
        /// </summary>
        ShellMenuItem MenuItem { get; }

        /// <summary>
        /// The tool bar entry; null for none.
        /// </summary>
        ShellToolItem ToolItem { get; }

        /// <summary>
        /// Decides whether the feature is available; null when it always is.
        /// </summary>
        IShellFeatureBehavior Behavior { get; }

        ScreenStyle ScreenStyle { get; }

        /// <summary>
        /// Opens the feature's MDI child; null when nothing was opened.
        /// </summary>
        IScreenController ShowChildForm(Form mdiParent);

        void ShowDialog(IWin32Window owner);
    }

    /// <summary>
    /// A menu entry: text, image, menu, 0-based separator group and optional submenu text.
    /// </summary>
    public class ShellMenuItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public MenuCategory Category { get; set; }
        public int Group { get; set; }
        public string Parent { get; set; }
    }

    /// <summary>
    /// A tool bar entry: text, image and 0-based separator group.
    /// </summary>
    public class ShellToolItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public int Group { get; set; }
    }

    public interface IShellFeatureBehavior
    {
        bool IsAvailable();
    }
}
