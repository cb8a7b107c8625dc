/*
 * Two BaseRequest subclasses for property-name data. One uploads a PropertyName1 to PropertyName2
 * pair, and the other fetches name tables changed since StartTime. BaseRequest strips the
 * "Request" suffix, so they call "UploadUserPropertyNameRel" and "Sys_propertyKeyNameGetUpdate".
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    /// <summary>
    /// 上传用户的属性名称对应关系
    /// </summary>
    public class UploadUserPropertyNameRelRequest : BaseRequest<UploadUserPropertyNameRelResponse>
    {
        public UploadUserPropertyNameRelRequest(string domain) : base(domain)
        {
        }

        public string PropertyName1 { get; set; }

        public string PropertyName2 { get; set; }
    }

    /// <summary>
    /// 取更新的属性名称
    /// </summary>
    public class Sys_propertyKeyNameGetUpdateRequest : BaseRequest<Sys_propertyKeyNameResponse>
    {
        /// <summary>
        /// Adds no fields, so the body is just the inherited Sequence and StartTime.
        /// </summary>
        public Sys_propertyKeyNameGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Sort
{
    public class UploadUserPropertyNameRelResponse : BaseResponse
    {
    }

    /// <summary>
    /// Four lists arrive together under one LastUpdateTime, and SubErrorMessage sits beside the
    /// inherited ErrorMessage.
    /// </summary>
    public class Sys_propertyKeyNameResponse : BaseResponse
    {
        public string SubErrorMessage { get; set; }

        public DateTime LastUpdateTime { get; set; }

        public IList<Sys_propertyKeyNameDTO> Sys_propertyKeyNameList { get; set; }

        public IList<Sys_propertyChildNameDTO> Sys_propertyChildNameList { get; set; }

        public IList<Sys_propertyValueKeyNameDTO> Sys_propertyValueKeyNameList { get; set; }

        public IList<Sys_propertyValueChildNameDTO> Sys_propertyValueChildNameList { get; set; }
    }

    public class Sys_propertyKeyNameDTO { }

    public class Sys_propertyChildNameDTO { }

    public class Sys_propertyValueKeyNameDTO { }

    public class Sys_propertyValueChildNameDTO { }
}
