/*
 * Session status contract: user id and name, company, contract number, physician name, activation
 * key and operating date. It also has a flag for whether a contract is required and a validator
 * that takes a user and a date.
 */
using System;

namespace Fenrazo.Applications.Shell.Services
{
    public interface IStatusProvider
    {
        int? UserId { get; }

        string UserName { get; }

        string CompanyName { get; }

        string ContractNo { get; }

        string PhysicianName { get; }

        string ActivationKey { get; }

        DateTime OperateDate { get; }
        
        bool RequireContract { get; }

        bool ValidateContract(int? userId, string userName, DateTime operateDate);
    }
}
