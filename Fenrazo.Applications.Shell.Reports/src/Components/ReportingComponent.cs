/*
 * Describes a reporting runtime component to the shell through IComponentProvider, with fixed
 * descriptive strings and no icon. IsInstalled checks the machine-wide registry for a build number
 * value and reports the component as installed only when that value is present.
 */
using System.Drawing;
using Fenrazo.Applications.Shell.Services;
using Microsoft.Win32;

namespace Fenrazo.Applications.Shell.Reports.Components;

public class ReportingComponent : IComponentProvider
{
    public Icon Icon => null;
    public string Name => "SAP Crystal Reports";
    public string Description => "SAP Crystal Reports runtime engine for .NET Framework 4";
    public string FullName => "SAP Crystal Reports";
    public string Company => "SAP";
    public string License => "Copyright ©, SAP AG";
    public string Version => "13.0";
    public string Url => "http://www.crystalreports.com/";
    public bool IsInstalled
    {
        get
        {
            string crystalRegistryBase = @"HKEY_LOCAL_MACHINE\SOFTWARE\SAP BusinessObjects\Crystal Reports for .NET Framework 4.0\Crystal Reports";
            // GetValue gives null when the key is missing, and the null default when the key
            // exists without BuildNum, so both cases count as not installed.
            object installed = Registry.GetValue(crystalRegistryBase, "BuildNum", null);

            return (installed != null);
        }
    }
}
