namespace Fenrazo.Applications.Shell.Reports.Crystal.Filters
{
    partial class SickLeaveNominalIndemnification
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataEditorDeclarationType = new Fenrazo.Applications.Framework.DataEditor();
            this.dataLabelDeclType = new Fenrazo.Applications.Framework.DataLabel();
            this.SuspendLayout();
            // 
            // dataEditorDeclarationType
            // 
            this.dataEditorDeclarationType.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dataEditorDeclarationType.Location = new System.Drawing.Point(269, 4);
            this.dataEditorDeclarationType.Name = "dataEditorDeclarationType";
            this.dataEditorDeclarationType.Size = new System.Drawing.Size(154, 19);
            this.dataEditorDeclarationType.Style = Fenrazo.Applications.Framework.DataEditorStyle.DropDownList;
            this.dataEditorDeclarationType.TabIndex = 13;
            // 
            // dataLabelDeclType
            // 
            this.dataLabelDeclType.AutoSize = true;
            this.dataLabelDeclType.Location = new System.Drawing.Point(179, 6);
            this.dataLabelDeclType.Name = "dataLabelDeclType";
            this.dataLabelDeclType.Size = new System.Drawing.Size(84, 13);
            this.dataLabelDeclType.TabIndex = 14;
            this.dataLabelDeclType.Text = "Declaration type";
            // 
            // SickLeaveNominalIndemnification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataEditorDeclarationType);
            this.Controls.Add(this.dataLabelDeclType);
            this.Name = "SickLeaveNominalIndemnification";
            this.Size = new System.Drawing.Size(445, 55);
            this.Controls.SetChildIndex(this.dataLabelDeclType, 0);
            this.Controls.SetChildIndex(this.dataEditorDeclarationType, 0);
            this.Controls.SetChildIndex(this.dateTimePickerMonth, 0);
            this.Controls.SetChildIndex(this.dateTimePickerYear, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Fenrazo.Applications.Framework.DataLabel dataLabelDeclType;
        public Fenrazo.Applications.Framework.DataEditor dataEditorDeclarationType;
    }
}
