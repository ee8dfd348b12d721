/*
 * Extends the action and list layout with a horizontal splitter placed inside panelList. The upper
 * pane becomes ListContainer, and the lower pane holds a ListViewControl exposed as
 * DetailsContainer. The base constructor builds both panels before this InitializeComponent adds
 * the splitter into panelList.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Orientation = Fenrazo.Applications.Shell.Enums.Orientation;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.ListViews
{
    public class DetailsListViewControl : ActionsListViewControl, IActionDetailsListViewContainer, IDetailsListViewContainer
    {
        #region Constructors

        public DetailsListViewControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties

        public override System.Windows.Forms.Control ListContainer
        {
            get
            {
                return splitContainerList.Panel1;
            }
        }
        #endregion

        #region Details plugin
        private ListViewControl listViewControlDetails;

        public virtual IListViewContainer DetailsContainer
        {
            get { return listViewControlDetails; }
        }



        public SplitContainer splitContainerList;
        #endregion
        #region Private fields

        /// <summary>
        /// Separate from the base's private InitializeComponent, so both run, the base one first.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainerList = new SplitContainer();
            listViewControlDetails = new ListViewControl();
            panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerList)).BeginInit();
            splitContainerList.Panel2.SuspendLayout();
            splitContainerList.SuspendLayout();
            SuspendLayout();
            // 
            // panelActions
            // 
            panelActions.Size = new System.Drawing.Size(150, 528);
            // 
            // panelList
            // 
            panelList.Controls.Add(splitContainerList);
            panelList.Location = new System.Drawing.Point(150, 0);
            panelList.Size = new System.Drawing.Size(1335, 528);
            // 
            // listViewControlDetails
            // 
            listViewControlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewControlDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            listViewControlDetails.Location = new System.Drawing.Point(0, 0);
            listViewControlDetails.Name = "listViewControlDetails";
            listViewControlDetails.Size = new System.Drawing.Size(1323, 87);
            listViewControlDetails.TabIndex = 0;
            //splitContainerList
            // 
            splitContainerList.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerList.Location = new System.Drawing.Point(6, 6);
            splitContainerList.Name = "splitContainerList";
            splitContainerList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainerList.Panel2.Controls.Add(listViewControlDetails);
            splitContainerList.Size = new System.Drawing.Size(1323, 516);
            splitContainerList.SplitterDistance = 425;
            splitContainerList.TabIndex = 1;
            // 
            // DetailsListViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Name = "DetailsListViewControl";
            this.Size = new System.Drawing.Size(1485, 528);
            panelList.ResumeLayout(false);
            splitContainerList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerList)).EndInit();
            splitContainerList.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
