/*
 * Extension methods that color trees of WinForms controls from theme color sets. The list of theme
 * sets is resolved from the container once, when the class is first used, and all lookups share
 * it. A theme id comes either from the caller or from the settings through CurrentTheme, and
 * ResolveTheme turns that id into a color set. ApplyThemeColors walks the control tree recursively
 * and picks colors by control type, while ApplyCustomColors pushes one back/fore color pair down
 * the tree. Both skip labels and everything inside them. On forms, data validators held in the
 * form's components container are also given the theme's error colors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.WinForms.Properties;
using Unity;

namespace Fenrazo.Applications.Shell.WinForms.Themes
{
  #region Theme Extensions

  public static class ThemeExtensions
  {
    #region class-level variables

    /// <summary>
    /// Filled once, in the static initializer. Themes registered in the container after that do not
    /// appear in this list.
    /// </summary>
    private static IList<IThemeColors> availableThemes = Host.Container.SafeResolveAll<IThemeColors>().ToList();

    #endregion

    #region public methods

    /// <summary>
    /// Returns the shared cached list, not a copy, so every lookup in this class works on this same
    /// instance.
    /// </summary>
    public static IList<IThemeColors> AvailableThemes(this Control control)
    {
      /************************************************************
       * Resolve all available theme colors
       ************************************************************/

      return availableThemes;
    }

    public static Int32 CurrentTheme(this Control control)
    {
      // A zero setting counts as unset. The id falls back from current, to user, to default, and
      // finally to the id of StandardThemeColors. Example: current 0, user 0, default 3 gives 3.
      return Settings.Default.CurrentThemeColor == 0 ? Settings.Default.UserThemeColor != 0 ? Settings.Default.UserThemeColor : Settings.Default.DefaultThemeColor != 0
        ? Settings.Default.DefaultThemeColor : new StandardThemeColors().Id : Settings.Default.CurrentThemeColor;
    }

    public static Int32? ThemeIdByName(this Control control, String themeName)
    {
      // The name match ignores case under the current culture. Two themes whose names differ only
      // by case make SingleOrDefault throw. With no match, null is returned.
      return availableThemes.Where(theme => theme.Name.Equals(themeName, StringComparison.CurrentCultureIgnoreCase)).Select(theme => (Int32?)theme.Id).SingleOrDefault();
    }

    public static String ThemeNameById(this Control control, Int32 themeId)
    {
      // Gives null for an unknown id. Two themes with the same id make SingleOrDefault throw
      // InvalidOperationException.
      return availableThemes.Where(theme => theme.Id == themeId).Select(theme => theme.Name).SingleOrDefault();
    }

    /// <summary>
    /// Colors the control first, then recurses into its children. A label child is skipped along
    /// with everything it contains.
    /// </summary>
    public static void ApplyCustomColors(this Control control, Color backColor, Color foreColor)
    {
      control.BackColor = backColor;
      control.ForeColor = foreColor;

      foreach(Control currentControl in control.Controls)
      {
        if(currentControl is DataLabel || currentControl is Label)
          continue;

        currentControl.ApplyCustomColors(backColor, foreColor);
      }
    }

    public static void ApplyControlColors(this Control control, Int32? selectedTheme = null)
    {
      // A null id means the theme chosen by the settings.
      var themeToApply = ResolveTheme(control, selectedTheme);

      // An id that matches no theme leaves the controls unchanged.
      if(themeToApply != null)
      {
        control.ApplyCustomColors(themeToApply.ControlBackColor, themeToApply.ControlTextColor);
        control.ApplyCustomColors(themeToApply.ControlBackColor, themeToApply.ControlTextColor);
      }
    }

    public static void ApplyWindowColors(this Control control, Int32? selectedTheme = null)
    {
      var themeToApply = ResolveTheme(control, selectedTheme);

      if(themeToApply != null)
        control.ApplyCustomColors(themeToApply.WindowBackColor, themeToApply.WindowTextColor);
    }

    /// <summary>
    /// Same lookup as the other Apply methods, then full per-type theming through the IThemeColors
    /// overload.
    /// </summary>
    public static void ApplyThemeColors(this Control control, Int32? selectedTheme = null)
    {
      var themeToApply = ResolveTheme(control, selectedTheme);

      if(themeToApply != null)
        control.ApplyThemeColors(themeToApply);
    }

    /// <summary>
    /// Assignments pile up. Base control colors are set first, and any type-specific block that
    /// matches then overwrites them. For example, a TextBox ends up with window colors.
    /// </summary>
    public static void ApplyThemeColors(this Control control, IThemeColors theme)
    {
      /************************************************************
       * Apply colors for a variety of control types
       ************************************************************/

      // base controls
      control.BackColor = theme.ControlBackColor;
      control.ForeColor = theme.ControlTextColor;

      // button controls
      var buttonControl = control as Button;

      if(buttonControl != null)
      {
        buttonControl.BackColor = theme.ControlBackColor;
        buttonControl.ForeColor = theme.ControlTextColor;

        // Standard themes keep the standard button style; every other theme switches buttons to
        // flat.
        buttonControl.FlatStyle = theme.IsStandard ? FlatStyle.Standard : FlatStyle.Flat;
      }

      // banner controls
      var bannerControl = control as Banner;

      if(bannerControl != null)
      {
        bannerControl.BackColor = theme.WindowBackColor;
        bannerControl.ForeColor = theme.WindowTextColor;
      }

      // footer controls
      var footerControl = control as Footer;

      if(footerControl != null)
      {
        footerControl.BackColor = theme.ControlBackColor;
        footerControl.ForeColor = theme.ControlTextColor;
      }

      // text box controls
      var textBoxControl = control as TextBox;

      if(textBoxControl != null)
      {
        // this applies only to the window textbox;
        // the data editor will be handled in its own section below...

        textBoxControl.BackColor = theme.WindowBackColor;
        textBoxControl.ForeColor = theme.WindowTextColor;
      }

      // list box controls
      var listBoxControl = control as ListBox;

      if(listBoxControl != null)
      {
        // this applies only to the window listbox;
        // the data editor will be handled in its own section below...

        listBoxControl.BackColor = theme.WindowBackColor;
        listBoxControl.ForeColor = theme.WindowTextColor;
      }

      // data editor controls
      var dataEditorControl = control as DataEditor;

      if(dataEditorControl != null)
      {
        dataEditorControl.BackColor = theme.WindowBackColor;
        dataEditorControl.BorderColor = theme.WindowBorderColor;
        dataEditorControl.ForeColor = theme.WindowTextColor;

        dataEditorControl.EditBackColor = theme.ActiveBackColor;
        dataEditorControl.EditBorderColor = theme.ActiveBorderColor;
        dataEditorControl.EditForeColor = theme.ActiveTextColor;

        dataEditorControl.DisabledBackColor = theme.DisabledBackColor;
        dataEditorControl.DisabledForeColor = theme.DisabledTextColor;

        dataEditorControl.HighlightBackColor = theme.HighlightBackColor;
        dataEditorControl.HighlightForeColor = theme.HighlightTextColor;
      }

      // grid view controls
      var gridViewControl = control as GridControl;

      if(gridViewControl != null)
      {
        gridViewControl.BackColor = theme.ControlBackColor;
        gridViewControl.ForeColor = theme.ControlTextColor;
        gridViewControl.BackgroundColor = theme.WindowBackColor;
        gridViewControl.GridColor = theme.WindowBorderColor;

        // New style objects are built on each call, so grids never share one cell style instance.
        gridViewControl.ColumnHeadersDefaultCellStyle = GetGridHeaderCellStyle(theme);
        gridViewControl.RowsDefaultCellStyle = GetGridRowCellStyle(theme, false);
        // Alternating rows use the disabled back color, which gives the grid its stripes.
        gridViewControl.AlternatingRowsDefaultCellStyle = GetGridRowCellStyle(theme, true);
      }

      // calendar controls
      var calendarControl = control as MonthCalendar;

      if(calendarControl != null)
      {
        calendarControl.BackColor = theme.WindowBackColor;
        calendarControl.ForeColor = theme.WindowTextColor;
      }

      // tab controls
      var tabControl = control as TabControl;

      if(tabControl != null)
        foreach(TabPage tabPage in tabControl.TabPages)
        {
          tabPage.BackColor = theme.WindowBackColor;
          tabPage.ForeColor = theme.WindowTextColor;
        }

      // form controls
      var formControl = control as Form;

      if(formControl != null)
      {
        // validation errors
        foreach(var component in GetComponents(formControl).ToList())
        {
          // Components that are not data validators are ignored.
          var validator = component as DataValidator;

          if(validator != null)
          {
            validator.ErrorBackColor = theme.ErrorBackColor;
            validator.ErrorBorderColor = theme.ErrorBorderColor;
            validator.ErrorForeColor = theme.ErrorTextColor;
          }
        }
      }

      // process the embedded controls
      foreach(Control childControl in control.Controls)
      {
        // Depth-first recursion. Each child gets the full per-type treatment, apart from labels
        // and their subtrees.
        if(!(childControl is DataLabel || childControl is Label))
          childControl.ApplyThemeColors(theme);
      }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Header cells align top-left and wrap text; selection uses the theme's highlight colors.
    /// </summary>
    private static DataGridViewCellStyle GetGridHeaderCellStyle(IThemeColors theme)
    {
      return new DataGridViewCellStyle
      {
        Alignment = DataGridViewContentAlignment.TopLeft,
        BackColor = theme.ControlBackColor,
        ForeColor = theme.ControlTextColor,
        SelectionBackColor = theme.HighlightBackColor,
        SelectionForeColor = theme.HighlightTextColor,
        WrapMode = DataGridViewTriState.True
      };
    }

    /// <summary>
    /// Only the back color differs between normal and alternating rows.
    /// </summary>
    private static DataGridViewCellStyle GetGridRowCellStyle(IThemeColors theme, Boolean alternate)
    {
      return new DataGridViewCellStyle
      {
        Alignment = DataGridViewContentAlignment.NotSet,
        BackColor = alternate ? theme.DisabledBackColor : theme.WindowBackColor,
        ForeColor = theme.WindowTextColor,
        SelectionBackColor = theme.HighlightBackColor,
        SelectionForeColor = theme.HighlightTextColor,
        WrapMode = DataGridViewTriState.True
      };
    }

    /// <summary>
    /// A null id falls back to CurrentTheme. Returns null when no theme has the id, and throws when
    /// more than one does.
    /// </summary>
    private static IThemeColors ResolveTheme(Control control, Int32? selectedTheme = 0)
    {
      var themeToApply = selectedTheme ?? control.CurrentTheme();

      return
        availableThemes.Where(t => t.Id == themeToApply).SingleOrDefault();
    }

    private static IEnumerable<Component> GetComponents(Form form)
    {
      // Looks up an instance field named components on the form's runtime type, whether public or
      // not. A private field declared only on a base class is not found by this lookup.
      var field =
        form.GetType().GetField("components",
                                System.Reflection.BindingFlags.Instance |
                                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

      // A missing field, a null value or a value that is not an IContainer all lead to the empty
      // sequence.
      if(field != null)
      {
        var components = field.GetValue(form) as IContainer;

        if(components != null)
          return components.Components.OfType<Component>();
      }

      return Enumerable.Empty<Component>();
    }

    #endregion
  }

  #endregion
}
