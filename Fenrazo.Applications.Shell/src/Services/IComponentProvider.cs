/*
 * Describes one component: icon, names, description, company, license, version, URL and whether it
 * is installed.
 */
using System;
using System.Drawing;

namespace Fenrazo.Applications.Shell.Services
{
    public interface IComponentProvider
    {
        Icon Icon { get; }
        string Name { get; }
        string Description { get; }
        string FullName { get; }
        string Company { get; }
        string License { get; }
        string Version { get; }
        string Url { get; }
        bool IsInstalled { get; }
    }   
}
