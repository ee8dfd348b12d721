/*
 * Shows a month and a year picker and turns the chosen values into list filters and a message
 * text. The constructor builds the controls, sets their label texts from resources and then fills
 * both boxes with today's date. GetFilters adds the month, the year and that month's first and
 * last day to the base filters. DecorateMessage puts the same month and year into the message
 * text.
 */
using System;

using System.Windows.Forms;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Properties;
using MonthYearFilterEnum = Fenrazo.Applications.Shell.Enums.MonthYearFilter;
using ValidPeriodFilterEnum = Fenrazo.Applications.Shell.Enums.ValidPeriodFilter;

namespace Fenrazo.Applications.Shell.WinForms.Filters
{
  /// <summary>
  /// UI Filter
  /// </summary>
  public class MonthYearFilter : FilterUserControl
  {
    #region controls

    protected GroupBox groupBoxTimeFrame;
    protected NumericUpDown numericUpDownYear;
    protected NumericUpDown numericUpDownMonth;
    private DataLabel dataLabelYear;
    private DataLabel dataLabelMonth;

    #endregion

    #region public properties

    /// <summary>
    /// Outside the 1 to 12 range, NumericUpDown throws ArgumentOutOfRangeException on set.
    /// </summary>
    public int Month
    {
      get { return (int)numericUpDownMonth.Value; }
      set { numericUpDownMonth.Value = value; }
    }

    /// <summary>
    /// The year box allows 0 up to Int32.MaxValue. Values outside that range throw on set.
    /// </summary>
    public int Year
    {
      get { return (int)numericUpDownYear.Value; }
      set { numericUpDownYear.Value = value; }
    }

    #endregion

    #region constructors

    public MonthYearFilter()
    {
      InitializeComponent();
      // Must follow InitializeComponent, because the group box and labels it sets are created
      // there.
      LocalizeComponent();

      // Replaces the designer's starting month of 1 with today's month and year.
      numericUpDownMonth.Value = DateTime.Now.Month;
      // The year box gets no Value from the designer, so without this line it would start at 0.
      numericUpDownYear.Value = DateTime.Now.Year;
    }

    #endregion

    #region initialization

    private void LocalizeComponent()
    {
      groupBoxTimeFrame.Text = Resources.LabelTimeFrameText;
      dataLabelMonth.Text = Resources.LabelMonthText;
      dataLabelYear.Text = Resources.LabelYearText;
    }

    #endregion

    #region IListViewFilter implementation

    public override FiltersCollection GetFilters()
    {
      var filters = base.GetFilters();

      filters.Add(MonthYearFilterEnum.Month, (int)numericUpDownMonth.Value);
      filters.Add(MonthYearFilterEnum.Year, (int)numericUpDownYear.Value);
      // The period bounds come from the same month and year as the two entries above, so all four
      // filters always describe one month.
      filters.Add(ValidPeriodFilterEnum.ValidFrom, DateUtils.GetFirstDayOfMonth((int)numericUpDownYear.Value, (int)numericUpDownMonth.Value));
      // Both DateUtils calls take the year first and the month second, the reverse of the Add
      // order above.
      filters.Add(ValidPeriodFilterEnum.ValidTo, DateUtils.GetLastDayOfMonth((int)numericUpDownYear.Value, (int)numericUpDownMonth.Value));

      return filters;
    }

    public override string DecorateMessage(string message)
    {
      // The base decoration runs first, so the month and year are added to the already decorated
      // message.
      message = base.DecorateMessage(message);

      // Placeholder {0} is the incoming message, {1} the month and {2} the year.
      return string.Format(Resources.MonthYearFilterDecorateMessage, message, Month, Year);
    }

    #endregion

    /// <summary>
    /// The month box is placed above the year box and comes first in tab order.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBoxTimeFrame = new System.Windows.Forms.GroupBox();
      this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownMonth = new System.Windows.Forms.NumericUpDown();
      this.dataLabelYear = new DataLabel();
      this.dataLabelMonth = new DataLabel();
      this.groupBoxTimeFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxTimeFrame
      // 
      this.groupBoxTimeFrame.Controls.Add(this.numericUpDownYear);
      this.groupBoxTimeFrame.Controls.Add(this.numericUpDownMonth);
      this.groupBoxTimeFrame.Controls.Add(this.dataLabelYear);
      this.groupBoxTimeFrame.Controls.Add(this.dataLabelMonth);
      this.groupBoxTimeFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxTimeFrame.Location = new System.Drawing.Point(0, 0);
      this.groupBoxTimeFrame.Name = "groupBoxTimeFrame";
      this.groupBoxTimeFrame.Size = new System.Drawing.Size(147, 85);
      this.groupBoxTimeFrame.TabIndex = 2;
      this.groupBoxTimeFrame.TabStop = false;
      this.groupBoxTimeFrame.Text = "Time Frame";
      // 
      // numericUpDownYear
      // 
      this.numericUpDownYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.numericUpDownYear.Location = new System.Drawing.Point(70, 49);
      this.numericUpDownYear.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.numericUpDownYear.Name = "numericUpDownYear";
      this.numericUpDownYear.Size = new System.Drawing.Size(71, 22);
      this.numericUpDownYear.TabIndex = 2;
      // 
      // numericUpDownMonth
      // 
      this.numericUpDownMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.numericUpDownMonth.Location = new System.Drawing.Point(70, 21);
      this.numericUpDownMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.numericUpDownMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownMonth.Name = "numericUpDownMonth";
      this.numericUpDownMonth.Size = new System.Drawing.Size(71, 22);
      this.numericUpDownMonth.TabIndex = 1;
      this.numericUpDownMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // dataLabelYear
      // 
      this.dataLabelYear.Location = new System.Drawing.Point(6, 49);
      this.dataLabelYear.Name = "dataLabelYear";
      this.dataLabelYear.Size = new System.Drawing.Size(58, 22);
      this.dataLabelYear.TabIndex = 0;
      this.dataLabelYear.Text = "Year";
      // 
      // dataLabelMonth
      // 
      this.dataLabelMonth.Location = new System.Drawing.Point(6, 21);
      this.dataLabelMonth.Name = "dataLabelMonth";
      this.dataLabelMonth.Size = new System.Drawing.Size(58, 22);
      this.dataLabelMonth.TabIndex = 0;
      this.dataLabelMonth.Text = "Month";
      // 
      // MonthYearFilter
      // 
      this.Controls.Add(this.groupBoxTimeFrame);
      this.Name = "MonthYearFilter";
      this.Size = new System.Drawing.Size(147, 85);
      this.groupBoxTimeFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
