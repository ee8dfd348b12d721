using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Controllers;

namespace Fenrazo.Applications.Shell.Features
{
    /// <summary>
    /// Base of a module's feature. Its text is the resource <c>{prefix}_Text</c>, the prefix
    /// coming from its FeatureLocalizationAttribute (the class name less "ShellFeature").
    /// Override ShowChildForm for an MDI child, or ShowDialog with ScreenStyle ModalDialog.
    /// </summary>
    public abstract class ShellFeature : IShellFeature
    {
        public virtual ShellMenuItem MenuItem
        {
            get { return null; }
        }

        public virtual ShellToolItem ToolItem
        {
            get { return null; }
        }

        public virtual IShellFeatureBehavior Behavior
        {
            get { return null; }
        }

        public virtual ScreenStyle ScreenStyle
        {
            get { return ScreenStyle.MdiChild; }
        }

        public string Text
        {
            get { return Localize("Text"); }
        }

        public virtual IScreenController ShowChildForm(Form mdiParent)
        {
            return null;
        }

        public virtual void ShowDialog(IWin32Window owner)
        {
        }

        /// <summary>
        /// The resource <c>{prefix}_{name}</c> through Host.LocalizeString.
        /// </summary>
        protected string Localize(string name)
        {
            var attribute = GetType().GetCustomAttributes(typeof(FeatureLocalizationAttribute), true).OfType<FeatureLocalizationAttribute>().FirstOrDefault()
                            ?? new FeatureLocalizationAttribute();
            return Host.LocalizeString(attribute.GetResourcesPrefix(GetType()) + "_" + name, Thread.CurrentThread.CurrentUICulture);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
