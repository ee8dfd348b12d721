using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    public static class Utils
    {
        /// <summary>
        /// Warns in the log when the primary screen is smaller than the given size.
        /// </summary>
        public static bool CheckMonitorSize(int minWidth, int minHeight)
        {
            var bounds = Screen.PrimaryScreen.Bounds;
            if (bounds.Width >= minWidth && bounds.Height >= minHeight)
            {
                return true;
            }
            Log.WriteWarning(string.Format("Screen {0}x{1} is smaller than {2}x{3}.", bounds.Width, bounds.Height, minWidth, minHeight));
            return false;
        }

        /// <summary>
        /// Moves a control to another parent, keeping its place on the screen.
        /// </summary>
        public static void ReparentControl(Control control, Control newParent)
        {
            var screenLocation = control.Parent == null ? control.Location : control.Parent.PointToScreen(control.Location);
            control.Parent?.Controls.Remove(control);
            newParent.Controls.Add(control);
            control.Location = newParent.PointToClient(screenLocation);
            control.BringToFront();
        }

        /// <summary>
        /// False when <paramref name="date"/> is after <paramref name="limit"/>.
        /// </summary>
        public static bool CheckDatePrecedence(DateTime date, DateTime limit)
        {
            return date <= limit;
        }
    }

    public static class DateUtils
    {
        public static DateTime GetFirstDayOfMonth(int year, int month)
        {
            return new DateTime(year, month, 1);
        }

        public static DateTime GetLastDayOfMonth(int year, int month)
        {
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        public static DateTime GetLastDayOfMonth(DateTime date)
        {
            return GetLastDayOfMonth(date.Year, date.Month);
        }

        public static DateTime FirstDayOfCurrentMonth
        {
            get { return GetFirstDayOfMonth(DateTime.Today.Year, DateTime.Today.Month); }
        }

        public static DateTime LastDayOfCurrentMonth
        {
            get { return GetLastDayOfMonth(DateTime.Today); }
        }
    }

    public static class Dialogs
    {
        /// <summary>
        /// Shows the name, version and copyright of the assembly that holds the control's type.
        /// </summary>
        public static void ShowControlAboutBox(Control control)
        {
            var assembly = control.GetType().Assembly;
            var copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            Messages.ShowInfo(string.Format("{0}\n{1}\n{2}", control.GetType().FullName, assembly.GetName().Version, copyright));
        }
    }

    public static class CustomGraphics
    {
        /// <summary>
        /// Fills the control with a vertical gradient from a lighter shade to its back color.
        /// </summary>
        public static void DrawControlBackground(Graphics graphics, Control control)
        {
            var area = control.ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            using (var brush = new LinearGradientBrush(area, ControlPaint.LightLight(control.BackColor), control.BackColor, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(brush, area);
            }
        }
    }
}
