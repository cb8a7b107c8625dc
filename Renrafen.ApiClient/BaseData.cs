/*
 * The base-data updates: each XxxGetUpdateRequest asks {DomainName}/api/XxxGetUpdate for the data updated
 * after StartTime and gets a ListResponse of its DTO type.
 */
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Request.Engine
{
    using Renrafen.ApiClient.Response.Engine;

    /// <summary>
    /// Each request type here only passes the domain on to BaseRequest; its generic argument fixes
    /// which list response the reply is parsed into.
    /// </summary>
    public class ConditionMapGetUpdateRequest : BaseRequest<GetConditionMapListResponse>
    {
        public ConditionMapGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class DataOpeTypeGetUpdateRequest : BaseRequest<GetSysDataOpeTypeListResponse>
    {
        public DataOpeTypeGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class ElementPropertyTypeGetUpdateRequest : BaseRequest<GetSysElementPropertyTypeListResponse>
    {
        public ElementPropertyTypeGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class GatherOperateGetUpdateRequest : BaseRequest<GetSysGatherOperateListResponse>
    {
        public GatherOperateGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class GatherStepGetUpdateRequest : BaseRequest<GetSysGatherStepListResponse>
    {
        public GatherStepGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class OperateContentGetUpdateRequest : BaseRequest<GetSysOperateContentListResponse>
    {
        public OperateContentGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class UploadOperateGetUpdateRequest : BaseRequest<GetSysUploadOperateListResponse>
    {
        public UploadOperateGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class UploadStepGetUpdateRequest : BaseRequest<GetSysUploadStepListResponse>
    {
        public UploadStepGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// Binds ConditionMapDTO as the item type of ListResponse, so each item in a reply's list is
    /// created as a ConditionMapDTO.
    /// </summary>
    public class GetConditionMapListResponse : ListResponse<ConditionMapDTO> { }

    public class ConditionMapDTO { }

    public class GetSysDataOpeTypeListResponse : ListResponse<SysDataOpeTypeDTO> { }

    public class SysDataOpeTypeDTO { }

    public class GetSysElementPropertyTypeListResponse : ListResponse<SysElementPropertyTypeDTO> { }

    public class SysElementPropertyTypeDTO { }

    public class GetSysGatherOperateListResponse : ListResponse<SysGatherOperateDTO> { }

    public class SysGatherOperateDTO { }

    public class GetSysGatherStepListResponse : ListResponse<SysGatherStepDTO> { }

    public class SysGatherStepDTO { }

    public class GetSysOperateContentListResponse : ListResponse<SysOperateContentDTO> { }

    public class SysOperateContentDTO { }

    public class GetSysUploadOperateListResponse : ListResponse<SysUploadOperateDTO> { }

    public class SysUploadOperateDTO { }

    public class GetSysUploadStepListResponse : ListResponse<SysUploadStepDTO> { }

    public class SysUploadStepDTO { }
}

namespace Renrafen.ApiClient.Request.District
{
    using Renrafen.ApiClient.Response.District;

    /// <summary>
    /// The District, SysDistrict and DistrictRel requests pair one-to-one with the three response
    /// types in the District response namespace.
    /// </summary>
    public class DistrictGetUpdateRequest : BaseRequest<GetSysDistrictListResponse>
    {
        public DistrictGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SysDistrictGetUpdateRequest : BaseRequest<GetSysSysDistrictListResponse>
    {
        public SysDistrictGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class DistrictRelGetUpdateRequest : BaseRequest<GetSysDistrictRelListResponse>
    {
        public DistrictRelGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.District
{
    public class GetSysDistrictListResponse : ListResponse<SysDistrictDTO> { }

    public class SysDistrictDTO { }

    public class GetSysSysDistrictListResponse : ListResponse<SysSysDistrictDTO> { }

    public class SysSysDistrictDTO { }

    public class GetSysDistrictRelListResponse : ListResponse<SysDistrictRelDTO> { }

    public class SysDistrictRelDTO { }
}

namespace Renrafen.ApiClient.Request.Enum
{
    using Renrafen.ApiClient.Response.Enum;

    /// <summary>
    /// Four enum requests, one per response type in the Enum response namespace; EnumItem and
    /// SysEnumItem are separate types with separate responses.
    /// </summary>
    public class EnumItemGetUpdateRequest : BaseRequest<GetSysEnumItemListResponse>
    {
        public EnumItemGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class EnumTypeGetUpdateRequest : BaseRequest<GetSysEnumTypeListResponse>
    {
        public EnumTypeGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class EnumitemRelGetUpdateRequest : BaseRequest<GetSysEnumitemRelListResponse>
    {
        public EnumitemRelGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SysEnumItemGetUpdateRequest : BaseRequest<GetSysSysEnumItemListResponse>
    {
        public SysEnumItemGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Enum
{
    public class GetSysEnumItemListResponse : ListResponse<SysEnumItemDTO> { }

    public class SysEnumItemDTO { }

    public class GetSysEnumTypeListResponse : ListResponse<SysEnumTypeDTO> { }

    public class SysEnumTypeDTO { }

    public class GetSysEnumitemRelListResponse : ListResponse<SysEnumitemRelDTO> { }

    public class SysEnumitemRelDTO { }

    public class GetSysSysEnumItemListResponse : ListResponse<SysSysEnumItemDTO> { }

    public class SysSysEnumItemDTO { }
}

namespace Renrafen.ApiClient.Request.Config
{
    using Renrafen.ApiClient.Response.Config;

    /// <summary>
    /// The only request in the Config namespace. Its DTO is one of just two in this file that
    /// declare members, the other being SysSysInfoDTO.
    /// </summary>
    public class SysConfigGetUpdateRequest : BaseRequest<GetSysSysConfigListResponse>
    {
        public SysConfigGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Config
{
    public class GetSysSysConfigListResponse : ListResponse<SysSysConfigDTO> { }

    /// <summary>
    /// Each item carries a configuration key and value, two section-name fields, an integer Del
    /// field and a modification time.
    /// </summary>
    public class SysSysConfigDTO
    {
        public int Id { get; set; }
        public string Sectiongroup { get; set; }
        public string Sectionname { get; set; }
        public string Configkey { get; set; }
        public string Configvalue { get; set; }
        public int Del { get; set; }
        /// <summary>
        /// Typed as DateTime, so Json.NET still converts the date text into a DateTime, even though
        /// ApiHttp.Post turns off date parsing in the reader.
        /// </summary>
        public System.DateTime Modifytime { get; set; }
    }
}

namespace Renrafen.ApiClient.Request.Size
{
    using Renrafen.ApiClient.Response.Size;

    /// <summary>
    /// The Size responses are named ...ListGetResponse rather than Get...ListResponse; each request
    /// is paired with its response by the generic argument, not by name.
    /// </summary>
    public class SizeDetailListGetUpdateRequest : BaseRequest<SizeDetailListGetResponse>
    {
        public SizeDetailListGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SizeGroupListGetUpdateRequest : BaseRequest<SizeGroupListGetResponse>
    {
        public SizeGroupListGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SizeGroupTypeListGetUpdateRequest : BaseRequest<SizeGroupTypeListGetResponse>
    {
        public SizeGroupTypeListGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Size
{
    public class SizeDetailListGetResponse : ListResponse<SizeDetailDTO> { }

    public class SizeDetailDTO { }

    public class SizeGroupListGetResponse : ListResponse<SizeGroupDTO> { }

    public class SizeGroupDTO { }

    public class SizeGroupTypeListGetResponse : ListResponse<SizeGroupTypeDTO> { }

    public class SizeGroupTypeDTO { }
}

namespace Renrafen.ApiClient.Request.Address
{
    using Renrafen.ApiClient.Response.Address;

    /// <summary>
    /// The Address, SysAddress and AddressRel requests, each paired with its own list response in
    /// the Address response namespace.
    /// </summary>
    public class AddressGetUpdateRequest : BaseRequest<GetAddressListResponse>
    {
        public AddressGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SysAddressGetUpdateRequest : BaseRequest<GetSysSysAddressListResponse>
    {
        public SysAddressGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class AddressRelGetUpdateRequest : BaseRequest<GetSysAddressRelListResponse>
    {
        public AddressRelGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Address
{
    public class GetAddressListResponse : ListResponse<AddressDTO> { }

    public class AddressDTO { }

    public class GetSysSysAddressListResponse : ListResponse<SysSysAddressDTO> { }

    public class SysSysAddressDTO { }

    public class GetSysAddressRelListResponse : ListResponse<SysAddressRelDTO> { }

    public class SysAddressRelDTO { }
}

namespace Renrafen.ApiClient.Request.Ship
{
    using Renrafen.ApiClient.Response.Ship;

    /// <summary>
    /// Three shipping-company requests, paired with the three list responses in the Ship response
    /// namespace.
    /// </summary>
    public class ShipCompanyGetUpdateRequest : BaseRequest<GetSysShipCompanyListResponse>
    {
        public ShipCompanyGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class SysShipCompanyGetUpdateRequest : BaseRequest<GetSysSysShipCompanyListResponse>
    {
        public SysShipCompanyGetUpdateRequest(string domain) : base(domain)
        {
        }
    }

    public class ShipCompanyRelGetUpdateRequest : BaseRequest<GetSysShipCompanyRelListResponse>
    {
        public ShipCompanyRelGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Ship
{
    public class GetSysShipCompanyListResponse : ListResponse<SysShipCompanyDTO> { }

    public class SysShipCompanyDTO { }

    public class GetSysSysShipCompanyListResponse : ListResponse<SysSysShipCompanyDTO> { }

    public class SysSysShipCompanyDTO { }

    public class GetSysShipCompanyRelListResponse : ListResponse<SysShipCompanyRelDTO> { }

    public class SysShipCompanyRelDTO { }
}

namespace Renrafen.ApiClient.Request.Amazon
{
    using Renrafen.ApiClient.Response.Amazon;

    /// <summary>
    /// The sole request in its namespace, answered with a list of browse-node DTOs.
    /// </summary>
    public class AmazonBrowseNodeGetUpdateRequest : BaseRequest<GetAmazonBrowseNodeListResponse>
    {
        public AmazonBrowseNodeGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Amazon
{
    public class GetAmazonBrowseNodeListResponse : ListResponse<AmazonBrowseNodeDTO> { }

    public class AmazonBrowseNodeDTO { }
}

namespace Renrafen.ApiClient.Request.Platform
{
    using Renrafen.ApiClient.Response.Platform;

    /// <summary>
    /// The sole request in the Platform namespace; its list items are SysSysInfoDTO.
    /// </summary>
    public class SysInfoGetUpdateRequest : BaseRequest<GetSysSysInfoListResponse>
    {
        public SysInfoGetUpdateRequest(string domain) : base(domain)
        {
        }
    }
}

namespace Renrafen.ApiClient.Response.Platform
{
    public class GetSysSysInfoListResponse : ListResponse<SysSysInfoDTO> { }

    /// <summary>
    /// Carries Id, Code, Name, Del and Modifytime, the same Id, Del and Modifytime fields as
    /// SysSysConfigDTO without the configuration fields.
    /// </summary>
    public class SysSysInfoDTO
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Del { get; set; }
        public System.DateTime Modifytime { get; set; }
    }
}
