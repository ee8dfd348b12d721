/*
 * Base user control for list view filters. On its own it adds no filter conditions and returns the
 * status message unchanged. Subclasses override GetFilters and DecorateMessage to add their own
 * conditions and describe them.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Filters
{
  #region Filter UserControls

  public class FilterUserControl : UserControl, IListViewFilter
  {
    private IContainer components;

    #region constructors

    /// <summary>
    /// Protected, so only subclasses can create it; it sets up the control's font and default size.
    /// </summary>
    protected FilterUserControl()
    {
      InitializeComponent();
    }

    #endregion

    #region IListViewFilter methods

    public virtual FiltersCollection GetFilters()
    {
      return new FiltersCollection();
    }

    public virtual string DecorateMessage(string message)
    {
      return message;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      SuspendLayout();
      
      // FilterUserControl
      AutoScaleMode = AutoScaleMode.None;
      Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      Name = "FilterUserControl";
      Size = new System.Drawing.Size(150, 29);
      ResumeLayout(false);
    }
  }

  #endregion
}
