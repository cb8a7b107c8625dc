/*
 * Picture-move calls. Each resolves the "Photo" domain per call and posts an anonymous body to
 * ApiHttp.Post without catching exceptions. Both replies carry only BaseResponse's error fields.
 */
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 图片搬家任务（域名取配置 AppConfig/Domain/Photo）
    /// </summary>
    public static class TopPicMoveService
    {
        public static GetPicUploadInfoResponse GetPicUploadInfo(long picUploadId)
        {
            return ApiHttp.Post<GetPicUploadInfoResponse>(ApiHttp.GetDomain("Photo"), "GetPicUploadInfo", new { PicUploadId = picUploadId });
        }

        public static SavePicUploadInfoResponse SavePicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPic, string session)
        {
            // The anonymous property names form the body's field names, including the lowercase
            // "weibo" inside IsMoveweiboPic, so keep their spelling.
            return ApiHttp.Post<SavePicUploadInfoResponse>(ApiHttp.GetDomain("Photo"), "SavePicUploadInfo",
                new { OldDesc = oldDesc, PicCategoryId = picCategoryId, AutoClearFailPic = autoClearFailPic, IsMoveweiboPic = isMoveweiboPic, Session = session });
        }
    }

    public class GetPicUploadInfoResponse : BaseResponse
    {
    }

    public class SavePicUploadInfoResponse : BaseResponse
    {
    }
}
