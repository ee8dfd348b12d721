using System;
using System.Drawing;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Properties;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications.Shell.WinForms.Components
{
    public class ApplicationComponent : IComponentProvider
    {
        public Icon Icon 
        { 
            get { return Configuration.ApplicationIcon; } 
        }
        public string Name 
        { 
            get { return Configuration.VersionInfo.ProductName; } 
        }
        public string Description 
        {
            get { return Configuration.VersionInfo.Comments; } 
        }
        /// <summary>
        /// FullName comes from ApplicationTitle rather than VersionInfo, so it can differ from
        /// Name.
        /// </summary>
        public string FullName 
        {
            get { return Configuration.ApplicationTitle; } 
        }
        public string Company 
        { 
            get { return Configuration.VersionInfo.CompanyName; } 
        }
        public string License 
        {
            get { return Configuration.VersionInfo.LegalCopyright; } 
        }
        public string Version 
        {
            get { return Configuration.VersionInfo.FileVersion; } 
        }
        public string Url 
        {
            get { return Settings.Default.OnlinePortalUrl; } 
        }
        /// <summary>
        /// Always true, unlike DatabaseComponent, which probes the system for its server.
        /// </summary>
        public bool IsInstalled 
        {
            get { return true; } 
        }
    }
}
