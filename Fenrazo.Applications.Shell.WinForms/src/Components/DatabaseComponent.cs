/*
 * Describes the database server dependency with fixed text for name, description, company,
 * license, version and link, and with no icon. Only IsInstalled queries the system, through the
 * Database service.
 */
using System;
using System.Drawing;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications.Shell.WinForms.Components
{
    public class DatabaseComponent : IComponentProvider
    {
        /// <summary>
        /// Returns null, so code that draws component icons has to allow for a missing icon.
        /// </summary>
        public Icon Icon
        {
            get { return null; }
        }
        public string Name 
        { 
            get { return "Microsoft SQL Server"; } 
        }
        public string Description 
        {
            get { return "Microsoft SQL Server 2008 R2 - Express Edition"; } 
        }
        public string FullName 
        {
            get { return Description; } 
        }
        public string Company 
        { 
            get { return "Microsoft"; } 
        }
        public string License 
        {
            get { return "Copyright ©, Microsoft"; } 
        }
        public string Version 
        {
            get { return "10.50"; } 
        }
        public string Url 
        {
            get { return "http://www.microsoft.com/sqlserver"; } 
        }
        /// <summary>
        /// True only if the datasource is local and the instance named in Configuration is found.
        /// With a remote datasource, &amp;&amp; short-circuits and the instance check never runs.
        /// </summary>
        public bool IsInstalled 
        {
            get
            {
                // Localiza el ejecutable principal de SQL Server
                return
                    Database.IsLocalDatasource() &&
                    Database.IsSqlServerInstalled(Configuration.ApplicationDatabaseInstance);
            }
        }
    }
}
