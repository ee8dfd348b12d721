/*
 * Describes a bundled PDF library component to the shell through IComponentProvider, with fixed
 * strings and no icon; IsInstalled is constantly true, so no machine check is done.
 */
using System.Drawing;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications.Shell.Reports.Components;

public class TextSharpComponent : IComponentProvider
{
    public Icon Icon => null;
    public string Name => "iTextSharp";
    public string Description => "iTextSharp PDF Library";
    public string FullName => "iTextSharp | iText PDF";
    public string Company => "iText Software Corp.";
    public string License => "GNU Affero General Public License (AGPL), iText Software Corp.";
    public string Version => "5.4.2";
    public string Url => "http://sourceforge.net/projects/itextsharp/";
    public bool IsInstalled => true;
}
