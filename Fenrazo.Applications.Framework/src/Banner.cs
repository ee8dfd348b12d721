using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Chooses the side the logo is drawn on. Left also pushes the labels to the right of the logo;
    /// Right keeps them at their designed left edge.
    /// </summary>
    public enum LogoAlign
    {
        Left,
        Right
    }

    /// <summary>
    /// Custom control to display a banner on startup.
    /// </summary>
    [System.ComponentModel.Designer(typeof(BannerDesigner))]
    public class Banner : UserControl
    {
        internal class BannerDesigner : System.Windows.Forms.Design.ParentControlDesigner
        {
            public override SelectionRules SelectionRules
            {
                get
                {
                    SelectionRules result = base.SelectionRules;

                    // A locked control keeps the base rules untouched; otherwise only the sizing
                    // handles are removed, so the banner can still be moved in the designer but
                    // never resized.
                    if ((result & SelectionRules.Locked) == SelectionRules.Locked)
                        return result;
                    else
                        return result & ~SelectionRules.AllSizeable;
                }
            }

            public override DesignerVerbCollection Verbs
            {
                get
                {
                    DesignerVerb aboutVerb = new DesignerVerb("About...", new EventHandler(OnAbout));
                    DesignerVerbCollection verbs = base.Verbs;
                    if (verbs == null)
                        verbs = new DesignerVerbCollection(new DesignerVerb[] { aboutVerb });
                    else
                    {
                        // Make sure we do not alter collection received from base class.
                        bool found = false;
                        // Matching by Text keeps repeated reads of Verbs from adding a second
                        // About entry to the collection returned by the base designer.
                        foreach (DesignerVerb verb in verbs)
                            if (verb.Text == aboutVerb.Text)
                            {
                                found = true;
                                break;
                            }
                        if (!found)
                            verbs.Add(aboutVerb);
                    }
                    return verbs;
                }
            }

            private void OnAbout(Object sender, EventArgs e)
            {
                // Control is the component being designed, so the About box is shown for that
                // banner instance.
                Dialogs.ShowControlAboutBox(Control);
            }
        }

        static readonly Color defaultBackColor = Color.White;
        static readonly Color defaultForeColor = Color.Black;
        const DockStyle defaultDock = DockStyle.Top;
        const int defaultHeight = 64;
        const LogoAlign defaultLogoAlign = LogoAlign.Right;
        const bool defaultShowCopyright = true;
        const bool defaultShowVersion = true;

        Image logo;
        bool showCopyright = defaultShowCopyright;
        bool showVersion = defaultShowVersion;
        /// <summary>
        /// Captured right after InitializeComponent, so it holds the designed label left edge (6).
        /// Painting falls back to it when the logo sits on the right.
        /// </summary>
        readonly int defaultLabelsLeft;
        LogoAlign logoAlign = defaultLogoAlign;

        #region Designer code

        public Banner()
        {
            InitializeComponent();

            // The control paints itself double-buffered and redraws on every resize, so the logo
            // position is recomputed whenever the size changes. It is neither selectable nor a tab
            // stop.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ContainerControl, true);

            Dock = defaultDock;
            TabStop = false;

            BackColor = defaultBackColor;
            ForeColor = defaultForeColor;
            lblCopyright.Visible = showCopyright;
            lblVersion.Visible = showVersion;
            defaultLabelsLeft = lblTitle.Left;

            // Without version info, the placeholder label texts set in InitializeComponent stay in
            // place.
            if (Configuration.VersionInfo != null)
            {
                lblTitle.Text = Configuration.ProductTitle;
                lblVersion.Text = Configuration.ApplicationVersion;
                lblCopyright.Text = Configuration.VersionInfo.LegalCopyright;
            }
        }

        #endregion

        #region Properties

        [Description("Gets/sets an image to be displayed as a logo")]
        [Category("Appearance")]
        public Image Logo
        {
            get { return logo; }
            set
            {
                // Compares references, so assigning the same Image instance again does not
                // repaint.
                if (!Object.ReferenceEquals(logo, value))
                {
                    logo = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The designer writes Logo only when one is set; a null logo makes painting fall back to
        /// Configuration.ApplicationLogo.
        /// </summary>
        private bool ShouldSerializeLogo()
        {
            return logo != null;
        }

        [DefaultValue(defaultLogoAlign)]
        [Description("Determines tha location of the logo inside the control.")]
        [Category("Appearance")]
        public LogoAlign LogoAlign
        {
            get { return logoAlign; }
            set
            {
                if (logoAlign != value)
                {
                    logoAlign = value;
                    Invalidate();
                }
            }
        }

        [Category("Layout")]
        [DefaultValue(defaultDock)]
        [Description("Gets/sets which edge of the parent container a control is docked to")]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            // The setter ignores the given value and stores defaultDock.
            set { base.Dock = defaultDock; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
        /// <summary>
        /// Only a color that differs from the defaults (white back, black fore) is written out by
        /// the designer; the overrides exist so these ShouldSerialize methods apply.
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            return base.BackColor != defaultBackColor;
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        private bool ShouldSerializeForeColor()
        {
            return base.ForeColor != defaultForeColor;
        }

        /// <summary>
        /// TabIndex and TabStop are hidden from the property grid and from designer serialization.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets the tab order of the control within its container.")]
        public new int TabIndex { get { return base.TabIndex; } set { base.TabIndex = value; } }

        [Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.")]
        public new bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

        [Category("Behavior")]
        [DefaultValue(defaultShowCopyright)]
        [Description("Gets/sets a value indicating whether the copyright notice is shown or not.")]
        public bool ShowCopyright
        {
            get { return showCopyright; }
            set
            {
                // Visibility goes straight to the child label; no invalidation is needed because
                // the label paints itself.
                showCopyright = value;
                lblCopyright.Visible = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(defaultShowVersion)]
        [Description("Gets/sets a value indicating whether the version number is shown or not.")]
        public bool ShowVersion
        {
            get { return showVersion; }
            set
            {
                showVersion = value;
                lblVersion.Visible = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Description
        {
            get { return lblVersion.Text; }
            set
            {
                lblVersion.Text = value;
                lblVersion.Visible = true;
                lblCopyright.Visible = false;
            }
        }
        #endregion

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            CustomGraphics.DrawControlBackground(e.Graphics, this);

            // Painting needs one of these two images to be non-null.
            Image logoImage = logo ?? Configuration.ApplicationLogo;
            Rectangle logoLocation = this.ClientRectangle;
            // Centers the logo vertically. For a height of 64 and a 48x48 image, Y = (64-48)/2 =
            // 8; an image taller than the control gives Y = 0.
            logoLocation.Y = Math.Max(0, logoLocation.Height - logoImage.Height);
            logoLocation.Y = logoLocation.Y / 2;
            // The vertical margin is reused as the horizontal one. For width 500, a left logo gets
            // X = 8 and a right logo gets X = 500-48-8 = 444.
            logoLocation.X = (logoAlign == LogoAlign.Left) ? logoLocation.Y : Math.Max(0, logoLocation.Width - logoImage.Width - logoLocation.Y);
            logoLocation.Size = logoImage.Size;
            // With a left logo, the labels start one margin past it: 8*2+48 = 64. Label positions
            // are reassigned on every paint.
            int labelLeft = (logoAlign == LogoAlign.Left) ? logoLocation.X * 2 + logoLocation.Size.Width : defaultLabelsLeft;
            lblTitle.Left = labelLeft;
            lblVersion.Left = labelLeft;
            lblCopyright.Left = labelLeft;
            e.Graphics.DrawImage(logoImage, logoLocation);

            // Draw border so it looks like it is docked below the header
            Border3DSide sides;
            // The border goes on the edge facing away from the docked side; Fill hits the default
            // branch and draws no border.
            switch (Dock)
            {
                case DockStyle.Top: sides = Border3DSide.Bottom; break;
                case DockStyle.Bottom: sides = Border3DSide.Top; break;
                case DockStyle.Left: sides = Border3DSide.Right; break;
                case DockStyle.Right: sides = Border3DSide.Left; break;
                case DockStyle.None: sides = Border3DSide.All; break;
                default: return;
            }
            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Etched, sides);
        }

        /// <summary>
        /// Resetting Height raises another size change. On that pass the height equals 64, so the
        /// base handler runs then. Width is not pinned.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // In designer we want to keep the size
            if (DesignMode && Height != defaultHeight)
                Height = defaultHeight;
            else
                base.OnSizeChanged(e);
        }

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lblCopyright;
        private Label lblVersion;
        private Label lblTitle;

        /// <summary>
        /// Stacks the three labels at left 6 and tops 6, 23 and 39 within a 500x64 control. The
        /// texts are placeholders that the constructor may replace.
        /// </summary>
        private void InitializeComponent()
        {
            lblCopyright = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            lblTitle = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblCopyright
            // 
            lblCopyright.AutoSize = true;
            lblCopyright.BackColor = System.Drawing.Color.Transparent;
            lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCopyright.Location = new System.Drawing.Point(6, 39);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new System.Drawing.Size(169, 16);
            lblCopyright.TabIndex = 10;
            lblCopyright.Text = "Copyright, Company Name";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = System.Drawing.Color.Transparent;
            lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblVersion.Location = new System.Drawing.Point(6, 23);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(93, 16);
            lblVersion.TabIndex = 9;
            lblVersion.Text = "Version: 1.0.*.*";
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(6, 6);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(106, 16);
            lblTitle.TabIndex = 8;
            lblTitle.Text = "Product Name";
            // 
            // Banner
            // 
            BackColor = System.Drawing.Color.White;
            Controls.Add(lblCopyright);
            Controls.Add(lblVersion);
            Controls.Add(lblTitle);
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.Black;
            Name = "Banner";
            Size = new System.Drawing.Size(500, 64);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
