/*
 * Plain user control that is its own list container, since ListContainer returns the control
 * itself. DetailsListViewControl uses it as its details pane.
 */
using System.Windows.Forms;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Interfaces;
using Orientation = Fenrazo.Applications.Shell.Enums.Orientation;

namespace Fenrazo.Applications.Shell.WinForms.ListViews
{
    public class ListViewControl : UserControl, IListViewContainer
    {
        #region Constructors

        public ListViewControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public vars

        public System.Windows.Forms.Control ListContainer { get { return this; } }

        #endregion
        #region Private fields

        private void InitializeComponent()
        {
            SuspendLayout();
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Name = "ListViewControl";
            ResumeLayout(false);
        }
        #endregion
    }
}
