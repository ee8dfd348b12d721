using System;
using System.Threading;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications
{
    /// <summary>
    /// The logged-in user and operate date (from the current principal), the company, physician,
    /// contract and activation key (from the settings) and the contract check.
    /// </summary>
    public class StatusProvider : IStatusProvider
    {
        private static UserPrincipal Principal
        {
            get { return Thread.CurrentPrincipal as UserPrincipal; }
        }

        public int? UserId
        {
            get { return Principal?.UserId; }
        }

        public string UserName
        {
            get { return Principal?.UserName; }
        }

        public DateTime OperateDate
        {
            get { return Principal?.OperateDate ?? DateTime.MinValue; }
        }

        public string CompanyName
        {
            get { return Sql.Setting("CompanyName"); }
        }

        public string ContractNo
        {
            get { return Sql.Setting("ContractNo"); }
        }

        public string PhysicianName
        {
            get { return Sql.Setting("PhysicianName"); }
        }

        public string ActivationKey
        {
            get { return Sql.Setting("ActivationKey"); }
        }

        public bool RequireContract
        {
            get { return true; }
        }

        /// <summary>
        /// True only when a contract row for the contract number covers the date.
        /// </summary>
        public bool ValidateContract(int? userId, string userName, DateTime operateDate)
        {
            return Sql.Execute("SELECT EXISTS (SELECT 1 FROM contracts WHERE contract_no = @contract AND valid_from <= @date AND (valid_to IS NULL OR valid_to >= @date))",
                command => (bool)command.ExecuteScalar(),
                "contract", ContractNo, "date", operateDate.Date);
        }
    }
}
