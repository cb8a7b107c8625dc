/*
 * Uploads a SortId1/SortId2 category mapping and fetches the user's mappings changed since
 * StartTime. Both go through BaseRequest, using the method names "UserSortRelUpload" and
 * "UserSortRelGetList" derived from the class names.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    /// <summary>
    /// 上传用户的分类对应关系
    /// </summary>
    public class UserSortRelUploadRequest : BaseRequest<UserSortRelUploadResponse>
    {
        public UserSortRelUploadRequest(string domain) : base(domain)
        {
        }

        public string SortId1 { get; set; }

        public string SortId2 { get; set; }
    }

    /// <summary>
    /// 取用户的分类对应关系
    /// </summary>
    public class UserSortRelGetListRequest : BaseRequest<UserSortRelGetListResponse>
    {
        /// <summary>
        /// No fields of its own; the inherited Sequence and StartTime select whose mappings are
        /// returned and from when.
        /// </summary>
        public UserSortRelGetListRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.SortMapping
{
    public class UserSortRelUploadResponse : BaseResponse
    {
    }

    public class UserSortRelGetListResponse : BaseResponse
    {
        /// <summary>
        /// Pass back as the next request's StartTime to fetch only later changes.
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        public IList<UserSortRelDTO> UserSortRelList { get; set; }
    }

    public class UserSortRelDTO
    {
        public int Id { get; set; }

        public int Del { get; set; }
    }
}
