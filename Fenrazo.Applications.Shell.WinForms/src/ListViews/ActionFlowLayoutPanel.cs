/*
 * Flow panel that holds action buttons and draws a dashed frame around its client area, always in
 * the designer and at run time only when DrawFrame is set. Its components container is created in
 * InitializeComponent and disposed with the panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Fenrazo.Applications.Shell.WinForms.ListViews
{
    /// <summary>
    /// ParentControlDesigner lets child controls be dropped into the panel in the designer.
    /// </summary>
    [Designer(typeof(ParentControlDesigner))]
    public class ActionFlowLayoutPanel : FlowLayoutPanel
    {
        private IContainer components;

        public ActionFlowLayoutPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because the panel adds itself to the given container, disposing that container disposes
        /// this panel.
        /// </summary>
        public ActionFlowLayoutPanel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [Category("Appearance"), Description("Specifies if the control has a design frame border.")]
        [DefaultValue(false)]
        public bool DrawFrame { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (DesignMode || DrawFrame)
            {
                using (Pen pen = new Pen(SystemColors.ControlDarkDark))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Rectangle rc = ClientRectangle; 
                    // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps
                    // the right and bottom edges visible. A 150x502 client area gives a 149x501
                    // rectangle spanning pixels 0 to 149.
                    rc.Height -= 1; rc.Width -= 1; 
                    e.Graphics.DrawRectangle(pen, rc);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if(components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
