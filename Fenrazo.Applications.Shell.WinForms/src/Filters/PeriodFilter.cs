/*
 * A date-range filter control with two date editors, which default to the first and last day of
 * the current month. Each editor adds an optional valid-from or valid-to condition to the filter
 * collection. The status message names both dates only when both are set. The constructor has to
 * build the controls before it sets their captions and default values, because both of those steps
 * use the fields that InitializeComponent creates.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Properties;
using ValidPeriodFilterEnum = Fenrazo.Applications.Shell.Enums.ValidPeriodFilter;

namespace Fenrazo.Applications.Shell.WinForms.Filters
{
  /// <summary>
  /// UI Filter
  /// </summary>
  public class PeriodFilter : FilterUserControl
  {
    protected internal GroupBox groupBoxTimeFrame;
    private DataLabel dataLabelEndDate;
    public DataEditor dataEditorEndDate;
    private DataLabel dataLabelStartDate;
    public DataEditor dataEditorStartDate;

    #region constructors

    public PeriodFilter()
    {
      InitializeComponent();
      LocalizeComponents();

      // These defaults mean the filter starts out limited to the current month, not left open.
      this.dataEditorStartDate.Value = DateUtils.FirstDayOfCurrentMonth;
      this.dataEditorEndDate.Value = DateUtils.LastDayOfCurrentMonth;
    }

    #endregion

    #region initialization

    private void LocalizeComponents()
    {
      this.groupBoxTimeFrame.Text = Resources.LabelTimeFrameText;
      this.dataLabelStartDate.Text = Resources.LabelStartDateText;
      this.dataLabelEndDate.Text = Resources.LabelEndDateText;
    }

    #endregion

    #region IListViewFilter implementation

    /// <summary>
    /// Each bound is added only when its editor has a value. With one editor empty the range has no
    /// limit on that side, and with both empty the collection is empty.
    /// </summary>
    public override FiltersCollection GetFilters()
    {
      var filters = new FiltersCollection();

      if(this.dataEditorStartDate.HasValue)
        filters.Add(ValidPeriodFilterEnum.ValidFrom, this.dataEditorStartDate.Value);

      if(this.dataEditorEndDate.HasValue)
        filters.Add(ValidPeriodFilterEnum.ValidTo, this.dataEditorEndDate.Value);

      return filters;
    }

    public override string DecorateMessage(string message)
    {
      // The base decoration is applied first, so whatever it does to the message is kept.
      message = base.DecorateMessage(message);

      // If only one date is set, the message is returned without any date text.
      if(this.dataEditorStartDate.HasValue && this.dataEditorEndDate.HasValue)
      {
        // Both dates use the UI culture's short date pattern, so the text matches the user's
        // display language.
        var dateFormatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;

        message = string.Format(Resources.PeriodFilterDecorateMessageFromDateToDate, message, Convert.ToDateTime(this.dataEditorStartDate.Value).ToString(dateFormatInfo.ShortDatePattern, dateFormatInfo), Convert.ToDateTime(this.dataEditorEndDate.Value).ToString(dateFormatInfo.ShortDatePattern, dateFormatInfo));
      }

      return message;
    }

    #endregion

    private void InitializeComponent()
    {
      this.groupBoxTimeFrame = new System.Windows.Forms.GroupBox();
      this.dataLabelEndDate = new DataLabel();
      this.dataEditorEndDate = new DataEditor();
      this.dataLabelStartDate = new DataLabel();
      this.dataEditorStartDate = new DataEditor();
      this.groupBoxTimeFrame.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxTimeFrame
      // 
      this.groupBoxTimeFrame.Controls.Add(this.dataLabelEndDate);
      this.groupBoxTimeFrame.Controls.Add(this.dataEditorEndDate);
      this.groupBoxTimeFrame.Controls.Add(this.dataLabelStartDate);
      this.groupBoxTimeFrame.Controls.Add(this.dataEditorStartDate);
      this.groupBoxTimeFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxTimeFrame.Location = new System.Drawing.Point(0, 0);
      this.groupBoxTimeFrame.Name = "groupBoxTimeFrame";
      this.groupBoxTimeFrame.Size = new System.Drawing.Size(201, 111);
      this.groupBoxTimeFrame.TabIndex = 2;
      this.groupBoxTimeFrame.TabStop = false;
      this.groupBoxTimeFrame.Text = "Time Frame";
      // 
      // dataLabelEndDate
      // 
      this.dataLabelEndDate.Location = new System.Drawing.Point(6, 62);
      this.dataLabelEndDate.Name = "dataLabelEndDate";
      this.dataLabelEndDate.Size = new System.Drawing.Size(98, 16);
      this.dataLabelEndDate.TabIndex = 2;
      this.dataLabelEndDate.Text = "End Date";
      // 
      // dataEditorEndDate
      // 
      this.dataEditorEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.dataEditorEndDate.Location = new System.Drawing.Point(6, 81);
      this.dataEditorEndDate.Name = "dataEditorEndDate";
      this.dataEditorEndDate.Size = new System.Drawing.Size(189, 22);
      this.dataEditorEndDate.Style = Fenrazo.Applications.Framework.DataEditorStyle.DateTextBox;
      this.dataEditorEndDate.TabIndex = 3;
      // 
      // dataLabelStartDate
      // 
      this.dataLabelStartDate.Location = new System.Drawing.Point(6, 18);
      this.dataLabelStartDate.Name = "dataLabelStartDate";
      this.dataLabelStartDate.Size = new System.Drawing.Size(98, 16);
      this.dataLabelStartDate.TabIndex = 0;
      this.dataLabelStartDate.Text = "Start Date";
      // 
      // dataEditorStartDate
      // 
      this.dataEditorStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.dataEditorStartDate.Location = new System.Drawing.Point(6, 37);
      this.dataEditorStartDate.Name = "dataEditorStartDate";
      this.dataEditorStartDate.Size = new System.Drawing.Size(189, 22);
      this.dataEditorStartDate.Style = Fenrazo.Applications.Framework.DataEditorStyle.DateTextBox;
      this.dataEditorStartDate.TabIndex = 1;
      // 
      // PeriodFilterUserControl
      // 
      this.Controls.Add(this.groupBoxTimeFrame);
      this.Name = "PeriodFilterUserControl";
      this.Size = new System.Drawing.Size(201, 111);
      this.groupBoxTimeFrame.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
