/*
 * Enumerates the base-data tables handled by the sync. It groups them into tool, system,
 * dictionary, region, property, logistics and size tables, and each member's EnumItemTag holds a
 * Chinese display label. No member sets an explicit value, so each value is the member's position:
 * Tool_ProductsInfo is 0, Sys_sysConfig is 1 and Sys_sysInfo is 2. Inserting a member anywhere
 * shifts the value of every member after it.
 */
namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 同步基础数据：按照先后执行的先后依次添加。
    /// </summary>
    public enum SysBaseDataTypeEnum
    {
         [EnumItemTag("系统使用工具配置表")]
        Tool_ProductsInfo,

         [EnumItemTag("系统配置表")]
        Sys_sysConfig,

        ///////////////////////////////////////////////////////////
        /// 第三方系统信息配置
        ///////////////////////////////////////////////////////////
         [EnumItemTag("系统信息表")]
        Sys_sysInfo,

         [EnumItemTag("字典表（枚举类型基本表）")]
        Sys_enumType,

         [EnumItemTag("字典表（枚举数据数据表）")]
        Sys_enumItem,

         [EnumItemTag("第三方枚举数据同步表")]
        Sys_sysEnumItem,
         [EnumItemTag("号网枚举数据同步关联表")]
        Sys_enumitemRel,

        ///////////////////////////////////////////////////////////
        /// 地区信息
        ///////////////////////////////////////////////////////////
         [EnumItemTag("地区表(现方案暂不用)")]
        Sys_address,

         [EnumItemTag("地区未号网数据同步后数据表(现方案暂不用)")]
        Sys_sysAddress,

         [EnumItemTag("地区号网数据同步后数据表(现方案暂不用)")]
        Sys_addressRel,

         [EnumItemTag("系统行政区划表(现方案暂不用，地区列表)")]
        Sys_district,

         [EnumItemTag("同步系统行政区划表")]
        Sys_sysDistrict,

         [EnumItemTag("号网行政数据同步关联表")]
        Sys_districtRel,

        ///////////////////////////////////////////////////////////
        /// 属性从相关
        ///////////////////////////////////////////////////////////
         [EnumItemTag("属性类型表")]
        Sys_elementPropertyType,

         [EnumItemTag("工具属性操作配置表")]
        Sys_operateContent,

         [EnumItemTag("数据操作类型表")]
        Sys_dataOpeType,

         [EnumItemTag("抓取属性步骤表")]
        Sys_gatherStep,

         [EnumItemTag("抓取属性步骤操作表")]
        Sys_gatherOperate,

         [EnumItemTag("上传商品步骤表")]
        Sys_uploadStep,

         [EnumItemTag("上传商品步骤操作表")]
        Sys_uploadOperate,

         [EnumItemTag("抓取条件配置表")]
        Sys_conditionMap,

         /// <summary>
         /// PropertyKeyName is the only member without a Sys_ or Tool_ prefix, and it sits at
         /// position 21.
         /// </summary>
         [EnumItemTag("工具属性名称常量映射表")]
        PropertyKeyName,

        ///////////////////////////////////////////////////////////
        /// 物流公司
        ///////////////////////////////////////////////////////////
         [EnumItemTag("物流公司表")]
        Sys_shipCompany,

         [EnumItemTag("同步物流公司表")]
        Sys_sysShipCompany,

         [EnumItemTag("物流公司关系表")]
        Sys_shipCompanyRel,

         /// <summary>
         /// The size tables follow the logistics block with no divider of their own, listed as
         /// type, then group, then detail.
         /// </summary>
         [EnumItemTag("商品尺寸组类型")]
         Sys_sizeGroupType,

         [EnumItemTag("商品尺寸组")]
         Sys_sizeGroup,

         /// <summary>
         /// Sys_sizeDetail is the last of the 28 members, so its implicit value is 27 and a member
         /// appended after it would get 28.
         /// </summary>
         [EnumItemTag("商品尺寸明细")]
         Sys_sizeDetail,
    }
}
