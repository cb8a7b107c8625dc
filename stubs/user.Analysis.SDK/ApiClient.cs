// Stand-in for user.Analysis.SDK.ApiClient, the client of the usage-analytics service: there is no such service
// here, so each upload is dropped and answers an empty response.
using System;
using user.Analysis.SDK.Response;

namespace user.Analysis.SDK
{
    public static class ApiClient
    {
        public static void UploadFunUse(string adminName, string adminPwd, int loginId, string funCode, string funName,
            int isOk, string useType, DateTime useTime, bool async, out FunUseResponse response)
        {
            response = new FunUseResponse();
        }

        public static void UploadFunDataNum(string adminName, string adminPwd, int loginId, string funCode, string funName,
            int totalCount, int sucCount, int failCount, DateTime useTime, bool async, out FunDataNumResponse response)
        {
            response = new FunDataNumResponse();
        }

        public static void UploadFaultReason(string adminName, string adminPwd, int loginId, string faultReason,
            string shopAccount, string shopName, string funName, string funCode, string webCode, string webName,
            bool async, out FaultReasonResponse response)
        {
            response = new FaultReasonResponse();
        }

        public static void UploadShop(string adminName, string adminPwd, int loginId, string shopAccount, string credit,
            string shopName, string shopUrl, string shopType, string webCode, string webName, bool async,
            out ShopGatherResponse response)
        {
            response = new ShopGatherResponse();
        }
    }
}
