/*
 * Carries the caller's account and a status-plus-value service result. Result is an untyped
 * object.
 */
using Brisalin.LANLEVO.PRD.Basics.BaseResources.Constant;

namespace Brisalin.LANLEVO.PRD.WCF.DataModels
{
    public class SUserInfo
    {
        public int AccountID { get; set; }
    }

    public class ServiceResultEntity
    {
        public ServiceResultStatus Status { get; set; }

        public object Result { get; set; }
    }
}
