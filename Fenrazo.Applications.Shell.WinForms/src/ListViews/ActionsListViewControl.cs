/*
 * User control split into an action panel docked to one edge and a list panel filling the rest,
 * with ActionsAlign choosing the edge. Changing ActionsAlign triggers a layout, and OnLayout then
 * re-docks, resizes and pads panelActions and sets its flow direction, using padding 3 inside a
 * TabPage and 6 elsewhere. That flow direction drives Orientation, which WndProc reads on each
 * resize to hide the scroll bar that is not in the flow direction. Derived controls reach the two
 * panels through ActionContainer and ListContainer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Interfaces;
using Orientation = Fenrazo.Applications.Shell.Enums.Orientation;

namespace Fenrazo.Applications.Shell.WinForms.ListViews
{
    [Designer(typeof(ControlDesigner))]
    public class ActionsListViewControl : System.Windows.Forms.UserControl, IActionListViewContainer
    {
        private const ActionsAlign DefaultActionsAlign = ActionsAlign.Left;
        private const DockStyle DefaultDock = DockStyle.Fill;
        /// <summary>
        /// Size of one action slot: the panel's width (side docking) or height (top or bottom
        /// docking) is this value plus the padding.
        /// </summary>
        private const int PreferedActionWidth = 144;
        private const int PreferedActionHeight = 28;

        #region Privates variables
        private ActionsAlign actionsAlign;
        /// <summary>
        /// Padding used at the last full arrangement. It starts at 0, so the first layout always
        /// differs from it and applies the arrangement.
        /// </summary>
        private int preferredPadding;
        #endregion

        #region Constructors

        public ActionsListViewControl()
        {
            InitializeComponent();
            // With wrapping off, actions stay in a single column or row, and overflow scrolls
            // because panelActions has AutoScroll.
            panelActions.WrapContents = false;
            Dock = DefaultDock;
            TabStop = false;
        }
        #endregion

        #region Layout properties

        [Category("Appearance"), Description("Determines the alignment of the action buttons inside the control.")]
        [DefaultValue(DefaultActionsAlign)]
        public ActionsAlign ActionsAlign
        {
            get { return actionsAlign; }
            set 
            { 
                // Only a real change triggers layout. The "ActionsAlign" property name makes
                // OnLayout redo the arrangement even when the padding is unchanged.
                if(actionsAlign != value)
                {
                    actionsAlign = value;
                    PerformLayout(this, "ActionsAlign");
                }
            }
        }
        #endregion

        #region Not implemented base class fields
        [Description("Gets/sets which edge of the parent container a control is docked to"),
        Category("Layout"),
        DefaultValue(DefaultDock)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }

            // The assigned value is ignored, and the control always docks Fill.
            set
            {
                base.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Anchor, TabIndex and TabStop pass straight through to the base, but they are hidden from
        /// the property grid and not serialized by the designer.
        /// </summary>
        [Description("Gets/sets the edges of the container to which a control is bound and determines how a control is resized with its parent."),
        Category("Layout"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override AnchorStyles Anchor
        {
            get
            {
                return base.Anchor;
            }

            set
            {
                base.Anchor = value;
            }
        }

        [Description("Gets or sets the tab order of the control within its container."),
        Category("Appearance"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int TabIndex
        {
            get
            {
                return base.TabIndex;
            }

            set
            {
                base.TabIndex = value;
            }
        }

        /// <summary>
        /// Declared with new rather than override, so a call through a Control reference goes to
        /// the base member directly.
        /// </summary>
        [Description("Gets or sets a value indicating whether the user can give the focus to this control using the TAB key."),
        Category("Appearance"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }

            set
            {
                base.TabStop = value;
            }
        }
        #endregion
        #region Layout procedures
        protected override void OnLayout(LayoutEventArgs e)
        {
            try
            {
                int localPadding = 3;

                //Detecta si el parent es un TabPage
                if ((Parent != null) && Parent is TabPage)
                    localPadding = 3;
                else
                    localPadding = 6;

                // Re-arranges only when the padding changed (the parent switched between a TabPage
                // and something else) or the layout came from the ActionsAlign setter. Any other
                // layout just runs the base layout.
                if (preferredPadding != localPadding || e.AffectedProperty == "ActionsAlign")
                {
                    preferredPadding = localPadding;

                    switch (actionsAlign)
                    {
                        // Example with a non-TabPage parent: padding is 6 and the panel width is
                        // 144+6=150. The list gets padding 6 on every side, and the actions get
                        // 6,6,0,6, so no extra gap is added on the side facing the list.
                        case ActionsAlign.Left:
                            panelActions.Dock = DockStyle.Left;
                            panelActions.Width = PreferedActionWidth + localPadding;
                            panelList.Padding = new Padding(localPadding);
                            panelActions.Padding = new Padding(localPadding, localPadding, 0, localPadding);
                            panelActions.FlowDirection = FlowDirection.TopDown;
                            break;
                        // Top and Bottom size the height instead, 28+6=34 with padding 6, and flow
                        // left to right.
                        case ActionsAlign.Top:
                            panelActions.Dock = DockStyle.Top;
                            panelActions.Height = PreferedActionHeight + localPadding;
                            panelList.Padding = new Padding(localPadding);
                            panelActions.Padding = new Padding(localPadding, localPadding, localPadding, 0);
                            panelActions.FlowDirection = FlowDirection.LeftToRight;
                            break;
                        case ActionsAlign.Right:
                            panelActions.Dock = DockStyle.Right;
                            panelActions.Width = PreferedActionWidth + localPadding;
                            panelList.Padding = new Padding(localPadding);
                            panelActions.Padding = new Padding(0, localPadding, localPadding, localPadding);
                            panelActions.FlowDirection = FlowDirection.TopDown;
                            break;
                        case ActionsAlign.Bottom:
                            panelActions.Dock = DockStyle.Bottom;
                            panelActions.FlowDirection = FlowDirection.LeftToRight;
                            panelActions.Height = PreferedActionHeight + localPadding;
                            panelList.Padding = new Padding(localPadding);
                            panelActions.Padding = new Padding(localPadding, 0, localPadding, localPadding);
                            break;
                        default:
                            // An undefined enum value throws, but the finally block still runs the
                            // base layout and the repaint.
                            throw new NotSupportedException();
                    }
                }
            }
            finally
            {
                base.OnLayout(e);

                Invalidate();
            }
        }
        #endregion
        #region WndProc

        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);

            // Procesa solamente los mensajes de la ventana propiamente dicha
            if (msg.HWnd != Handle)
                return;

            // After a size or position change, the scroll bar across the flow of actions is
            // disabled and hidden. A vertical stack hides the horizontal bar, and a horizontal row
            // hides the vertical one.
            switch (msg.Msg)
            {
                case (int)Win32.WindowMessage.WM_SIZE:
                case (int)Win32.WindowMessage.WM_WINDOWPOSCHANGED:
                    // Any exception from the native calls, or from creating panelActions' handle,
                    // is swallowed, so a resize message never fails here.
                    try
                    {
                        switch (Orientation)
                        {
                            case Orientation.Vertical:
                                Win32.EnableScrollBar(panelActions.Handle, (int)Win32.ScrollBarDirection.SB_HORZ, 3);
                                Win32.ShowScrollBar(panelActions.Handle, (int)Win32.ScrollBarDirection.SB_HORZ, false);
                                break;
                            case Orientation.Horizontal:
                                Win32.EnableScrollBar(panelActions.Handle, (int)Win32.ScrollBarDirection.SB_VERT, 3);
                                Win32.ShowScrollBar(panelActions.Handle, (int)Win32.ScrollBarDirection.SB_VERT, false);
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }
        #endregion
        #region Public properties

        // Determina la orientación de los controles de acción
        [Browsable(false)]
        public Orientation Orientation
        {
            get
            {
                // TopDown and BottomUp count as vertical, while LeftToRight, RightToLeft and any
                // other value count as horizontal.
                switch (panelActions.FlowDirection)
                {
                    case FlowDirection.TopDown:
                    case FlowDirection.BottomUp:
                        return Orientation.Vertical;
                    default:
                        return Orientation.Horizontal;
                }
            }
        }
        [Browsable(false)]
        public Control ActionContainer
        {
            get { return panelActions; }
        }
        /// <summary>
        /// Virtual so a derived control can place the list elsewhere; DetailsListViewControl
        /// returns the upper pane of its splitter.
        /// </summary>
        [Browsable(false)]
        public virtual Control ListContainer
        {
            get { return panelList; }
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Owns panelActions, which registered itself here in its constructor, so disposing this
        /// container also disposes the action panel.
        /// </summary>
        private IContainer components;
        protected ActionFlowLayoutPanel panelActions;
        protected System.Windows.Forms.Panel panelList;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// panelList is added before panelActions because docking is resolved from the last-added
        /// control backwards. panelActions therefore claims its edge first, and the Fill panel gets
        /// the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.panelList = new System.Windows.Forms.Panel();
            this.panelActions = new ActionFlowLayoutPanel(components);
            this.SuspendLayout();
            // 
            // panelList
            // 
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Location = new System.Drawing.Point(150, 0);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(464, 502);
            this.panelList.TabIndex = 2;
            // 
            // panelActions
            // 
            this.panelActions.AutoScroll = true;
            this.panelActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelActions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelActions.Location = new System.Drawing.Point(0, 0);
            this.panelActions.Name = "panelActions";
            this.panelActions.Size = new System.Drawing.Size(150, 502);
            this.panelActions.TabIndex = 1;
            // 
            // ActionsListViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelActions);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Name = "ActionsListViewControl";
            this.Size = new System.Drawing.Size(614, 502);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
