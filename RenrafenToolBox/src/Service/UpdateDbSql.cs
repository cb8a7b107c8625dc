/*
 * Holds the database upgrade script as one XML string: version 1.00.00 creates the host's tables,
 * version 1.02.12 the product-category table with nullable shop, parent, sort, level and deletion columns.
 */
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// UpdateDbService reads UPDATE_SQL in full for RepaireDbSchema and filtered by version for
    /// UpdateDb. Version values parse as System.Version, so "1.02.12" compares as 1.2.12 and
    /// leading zeros do not matter. GetSqlList trims the whitespace around each statement, and the
    /// trimmed text becomes the key of the allowFail map. New statements belong in a new version
    /// element whose value is above the last recorded version, because UpdateDb skips any version
    /// at or below lastVer. UPDATE_SQL is a public static field that is not readonly, so an
    /// assignment anywhere changes what later calls execute.
    /// </summary>
    class UpdateDbSql
    {
        /// <summary>
        /// The CREATE TABLE statements have no existence check, so they fail on a database that
        /// already has the table; each sql element is marked allowFail.
        /// </summary>
        public static string UPDATE_SQL = @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""1.00.00"">
                          <sql allowFail=""true"">
                             CREATE TABLE [amazon_browseNode](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [cp_Brand](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopid] int NULL,
                                [brandCode] nvarchar(255) NULL,
                                [categoryCode] nvarchar(255) NULL,
                                [pid] nvarchar(255) NULL,
                                [vid] nvarchar(255) NULL,
                                [modifydate] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [pic_directory](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [del] int NULL,
                                [sszgusername] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sn_bookSalescatalog](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopId] int NULL,
                                [salesCatalogCode] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sp_sysSortLog](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_address](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_addressRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysaddrid] int NULL,
                                [addrid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_cmd](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [acceptprocessid] int NULL,
                                [acceptprocessname] nvarchar(255) NULL,
                                [commandtext] ntext NULL,
                                [excstate] int NULL,
                                [senderprocessname] nvarchar(255) NULL,
                                [senderprocessid] int NULL,
                                [createtime] datetime NULL,
                                [exctime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_conditionMap](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [contenttype] int NULL,
                                [conditionname] nvarchar(255) NULL,
                                [conditioncode] nvarchar(255) NULL,
                                [datatype] int NULL,
                                [enumcode] nvarchar(255) NULL,
                                [comparetype] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_customProperty](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [syssortid] int NULL,
                                [syspropertyid] int NULL,
                                [syspropertyvalueid] int NULL,
                                [propertyvalue] nvarchar(255) NULL,
                                [customproperty] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_dataOpeType](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [contenttype] int NULL,
                                [name] nvarchar(255) NULL,
                                [value] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [code] nvarchar(255) NULL,
                                [operatetype] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_dataUpdateInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [updatetime] datetime NULL,
                                [datatype] int NULL,
                                [tablename] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_district](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [parentid] int NULL,
                                [parent] nvarchar(255) NULL,
                                [districtcode] nvarchar(255) NULL,
                                [district] nvarchar(255) NULL,
                                [levels] int NULL,
                                [modifytime] datetime NULL,
                                [orders] int NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_districtRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sys_sysdistrict_id] int NULL,
                                [sys_district_id] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_downloadPropertyInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sortid] int NULL,
                                [sorttype] int NULL,
                                [downloadstate] int NULL,
                                [modifytime] datetime NULL,
                                [latestupdatetime] datetime NULL,
                                [updatestate] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_elementPropertyType](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [name] nvarchar(255) NULL,
                                [code] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [types] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_enumItem](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [enumtypecode] nvarchar(255) NULL,
                                [enumitemname] nvarchar(255) NULL,
                                [value] nvarchar(255) NULL,
                                [sequence] int NULL,
                                [remark] ntext NULL,
                                [modifytime] datetime NULL,
                                [issys] bit NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_enumitemRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [enumitemid] int NULL,
                                [sysenumitemid] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_enumType](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [enumtypecode] nvarchar(255) NULL,
                                [enumtypename] nvarchar(255) NULL,
                                [remark] ntext NULL,
                                [modifytime] datetime NULL,
                                [issys] bit NULL,
                                [needrel] bit NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_errInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [errinfo] ntext NULL,
                                [errtime] datetime NULL,
                                [erruser] nvarchar(255) NULL,
                                [isupload] bit NULL,
                                [uploadtime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_gatherOperate](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [stepid] int NULL,
                                [gathercontentid] int NULL,
                                [name] nvarchar(255) NULL,
                                [indexnum] int NULL,
                                [operatetype] int NULL,
                                [manualchangeopestate] bit NULL,
                                [frame] nvarchar(255) NULL,
                                [cssselection] nvarchar(255) NULL,
                                [defaultvalue] nvarchar(255) NULL,
                                [gatherdatatype] int NULL,
                                [pos] int NULL,
                                [property] nvarchar(255) NULL,
                                [prefix] nvarchar(255) NULL,
                                [suffix] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [gotootherstep] bit NULL,
                                [fixexist] bit NULL,
                                [parentopeid] int NULL,
                                [deselementpos] int NULL,
                                [finishfollowbrother] int NULL,
                                [waittoexcother] bit NULL,
                                [custompos] int NULL,
                                [customerrinfo] nvarchar(255) NULL,
                                [needreplacepro] bit NULL,
                                [replaceproname] nvarchar(255) NULL,
                                [replaceprotext] nvarchar(255) NULL,
                                [needreplaceevent] bit NULL,
                                [replaceeventname] nvarchar(255) NULL,
                                [replaceeventmethod] nvarchar(255) NULL,
                                [keyinselected] bit NULL,
                                [keytype] int NULL,
                                [keycustom] nvarchar(255) NULL,
                                [inonetrwithope] int NULL,
                                [gatherfromparent] bit NULL,
                                [parentlevels] int NULL,
                                [gatheraccordingindex] bit NULL,
                                [isexcrs] bit NULL,
                                [judgecondition] nvarchar(255) NULL,
                                [isfinishwhenerr] bit NULL,
                                [isfinishwhensuc] bit NULL,
                                [conditioncode] nvarchar(255) NULL,
                                [gatherwithregular] bit NULL,
                                [groupindex] int NULL,
                                [contenttype] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_gatherStep](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [parentid] int NULL,
                                [parentopeid] int NULL,
                                [contenttype] int NULL,
                                [indexnum] int NULL,
                                [url] nvarchar(255) NULL,
                                [urlfullmatch] bit NULL,
                                [name] nvarchar(255) NULL,
                                [ispub] bit NULL,
                                [pubtime] datetime NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [dataopetype] int NULL,
                                [overtimedefaultstep] int NULL,
                                [opeaftersteploaded] int NULL,
                                [downloadframes] bit NULL,
                                [downloadimage] bit NULL,
                                [clearcache] bit NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_msg](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [title] nvarchar(255) NULL,
                                [content] ntext NULL,
                                [sender] nvarchar(255) NULL,
                                [sendername] nvarchar(255) NULL,
                                [receiver] nvarchar(255) NULL,
                                [reid] int NULL,
                                [isread] int NULL,
                                [isdo] int NULL,
                                [isreaddel] int NULL,
                                [issenddel] int NULL,
                                [crtdate] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_msgRead](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [msgid] int NULL,
                                [readtime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_operateContent](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [code] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [contenttype] int NULL,
                                [iskey] bit NULL,
                                [isaddr] bit NULL,
                                [isdistrict] bit NULL,
                                [isprdproperty] bit NULL,
                                [isprdsort] bit NULL,
                                [isstate] bit NULL,
                                [needspecialgather] bit NULL,
                                [needspecialope] bit NULL,
                                [needsplit] bit NULL,
                                [addrlevel] int NULL,
                                [districtlevel] int NULL,
                                [usescope] int NULL,
                                [enumcode] nvarchar(255) NULL,
                                [fieldname] nvarchar(255) NULL,
                                [tablename] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_pictureCategory](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopid] int NULL,
                                [categoryid] nvarchar(255) NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_prdproperty](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_prdPropertyRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysproid] int NULL,
                                [prdproid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_prdpropertyvalue](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_prdpropertyvaluerel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [prdprovalueid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_productDefaultValue](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [defaultvalue] nvarchar(255) NULL,
                                [propertyid] int NULL,
                                [propertyvalue] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_propertyChildName](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [prokeyname] nvarchar(255) NULL,
                                [childname] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_propertyKeyName](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [keyname] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_propertyValueChildName](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [provaluekeynameid] int NULL,
                                [valuechildname] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_propertyValueKeyName](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [prokeyname] nvarchar(255) NULL,
                                [valuekeyname] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_shipCompany](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [name] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_shipCompanyRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shipcompanyid] int NULL,
                                [sysshipcompanyid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_shop](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [username] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [password] nvarchar(255) NULL,
                                [authcode] nvarchar(255) NULL,
                                [appkey] nvarchar(255) NULL,
                                [appsecret] nvarchar(255) NULL,
                                [awssecret] nvarchar(255) NULL,
                                [remark] ntext NULL,
                                [userId] bigint NULL,
                                [istmall] int NULL,
                                [isdelete] int NULL,
                                [credit] int NULL,
                                [sszgusername] nvarchar(255) NULL,
                                [crtdate] datetime NULL,
                                [modifydate] datetime NULL,
                                [orderDeadLine] datetime NULL,
                                [orderVerNum] int NULL,
                                [orderVer] nvarchar(255) NULL,
                                [orderState] int NULL,
                                [r2_expires_in] datetime NULL,
                                [w2_expires_in] datetime NULL,
                                [autologin] bit NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_ShopAfterSaleShip](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [name] nvarchar(255) NULL,
                                [shopid] int NULL,
                                [keys] nvarchar(255) NULL,
                                [modifydate] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_shopShip](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopid] int NULL,
                                [keys] nvarchar(255) NULL,
                                [crtdate] datetime NULL,
                                [modifydate] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_shopSort](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopid] int NULL,
                                [apikey] nvarchar(255) NULL,
                                [sortname] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [parent] nvarchar(255) NULL,
                                [path] nvarchar(255) NULL,
                                [sortlevels] int NULL,
                                [isdelete] int NULL,
                                [crtdate] datetime NULL,
                                [modifydate] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sizeDetail](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [typecode] nvarchar(255) NULL,
                                [grouponlineid] nvarchar(255) NULL,
                                [sizevalue] nvarchar(255) NULL,
                                [sysid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sizeGroup](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [typecode] nvarchar(255) NULL,
                                [grouponlineid] nvarchar(255) NULL,
                                [sysid] int NULL,
                                [name] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sizeGroupType](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [typecode] nvarchar(255) NULL,
                                [sysid] int NULL,
                                [name] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sizeMappingTemplate](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopid] int NULL,
                                [template_id] int NULL,
                                [modifyTime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sortHtml](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [updatestate] int NULL,
                                [modifytime] datetime NULL,
                                [sortid] int NULL,
                                [propertytype] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysAddress](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [addrcode] nvarchar(255) NULL,
                                [address] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [levels] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysConfig](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [configvalue] ntext NULL,
                                [sectiongroup] nvarchar(255) NULL,
                                [sectionname] nvarchar(255) NULL,
                                [configkey] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysDistrict](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [districtcode] nvarchar(255) NULL,
                                [district] nvarchar(255) NULL,
                                [parent] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [levels] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysEnumItem](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [enumtypecode] nvarchar(255) NULL,
                                [enumitemname] nvarchar(255) NULL,
                                [value] nvarchar(255) NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [code] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [url] nvarchar(255) NULL,
                                [remark] ntext NULL,
                                [modifytime] datetime NULL,
                                [issys] bit NULL,
                                [loginurl] nvarchar(255) NULL,
                                [errloginurl] nvarchar(255) NULL,
                                [loginurlkey] nvarchar(255) NULL,
                                [manageurl] nvarchar(255) NULL,
                                [del] int NULL,
                                [prdurl] nvarchar(255) NULL,
                                [orderurl] nvarchar(255) NULL,
                                [sucloginurl] nvarchar(255) NULL,
                                [complainurlreceived] nvarchar(255) NULL,
                                [complainurlposted] nvarchar(255) NULL,
                                [orderproducturl] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysLog](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [userid] nvarchar(255) NULL,
                                [userip] nvarchar(255) NULL,
                                [ati] nvarchar(255) NULL,
                                [url] nvarchar(255) NULL,
                                [tradeids] ntext NULL,
                                [method] nvarchar(255) NULL,
                                [loginresult] int NULL,
                                [loginmessage] ntext NULL,
                                [createtime] nvarchar(255) NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysProperty](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [sortid] int NULL,
                                [name] nvarchar(255) NULL,
                                [levels] int NULL,
                                [valuetype] int NULL,
                                [issellpro] bit NULL,
                                [keys] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [parentpropertyvalue] nvarchar(255) NULL,
                                [parentprovalueid] int NULL,
                                [del] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysPropertyValue](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [sortid] int NULL,
                                [propertyid] int NULL,
                                [name] nvarchar(255) NULL,
                                [value] nvarchar(255) NULL,
                                [del] int NULL,
                                [keys] nvarchar(255) NULL,
                                [hasChildProperty] int NULL,
                                [isStandardProduct] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysShipCompany](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [name] nvarchar(255) NULL,
                                [sysid] int NULL,
                                [modifytime] datetime NULL,
                                [value] nvarchar(255) NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_sysSort](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [keys] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [path] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [parentkey] nvarchar(255) NULL,
                                [levels] int NULL,
                                [hassellinfo] int NULL,
                                [isconfirm] bit NULL,
                                [isNewSellPro] bit NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_uploadOperate](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [stepid] int NULL,
                                [operatecontentid] int NULL,
                                [name] nvarchar(255) NULL,
                                [indexnum] int NULL,
                                [operatetype] int NULL,
                                [manualchangeopestate] bit NULL,
                                [frame] nvarchar(255) NULL,
                                [cssselection] nvarchar(255) NULL,
                                [defaultvalue] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [gotootherstep] bit NULL,
                                [uploaddatatype] int NULL,
                                [fixexist] bit NULL,
                                [keyinselected] bit NULL,
                                [pos] int NULL,
                                [property] nvarchar(255) NULL,
                                [prefix] nvarchar(255) NULL,
                                [suffix] nvarchar(255) NULL,
                                [parentopeid] int NULL,
                                [deselementpos] int NULL,
                                [finishfollowbrother] int NULL,
                                [waittoexcother] bit NULL,
                                [custompos] int NULL,
                                [customerrinfo] nvarchar(255) NULL,
                                [needreplacepro] bit NULL,
                                [replaceproname] nvarchar(255) NULL,
                                [replaceprotext] nvarchar(255) NULL,
                                [needreplaceevent] bit NULL,
                                [replaceeventname] nvarchar(255) NULL,
                                [replaceeventmethod] nvarchar(255) NULL,
                                [keytype] int NULL,
                                [keycustom] nvarchar(255) NULL,
                                [inonetrwithope] int NULL,
                                [gatherfromparent] bit NULL,
                                [parentlevels] int NULL,
                                [gatheraccordingindex] bit NULL,
                                [isexcrs] bit NULL,
                                [judgecondition] nvarchar(255) NULL,
                                [isfinishwhenerr] bit NULL,
                                [isfinishwhensuc] bit NULL,
                                [gatherwithregular] bit NULL,
                                [groupindex] int NULL,
                                [contenttype] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_uploadStep](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid] int NULL,
                                [parentid] int NULL,
                                [parentopeid] int NULL,
                                [contenttype] int NULL,
                                [indexnum] int NULL,
                                [url] nvarchar(255) NULL,
                                [urlfullmatch] bit NULL,
                                [name] nvarchar(255) NULL,
                                [ispub] bit NULL,
                                [pubtime] datetime NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [isend] bit NULL,
                                [dataopetype] int NULL,
                                [overtimedefaultstep] int NULL,
                                [opeaftersteploaded] int NULL,
                                [downloadframes] bit NULL,
                                [downloadimage] bit NULL,
                                [clearcache] bit NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_user](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [username] nvarchar(255) NULL,
                                [autologin] bit NULL,
                                [password] nvarchar(255) NULL,
                                [latestlogintime] datetime NULL,
                                [rememberpwd] bit NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_userConfig](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sectiongroup] nvarchar(255) NULL,
                                [sectionname] nvarchar(255) NULL,
                                [configkey] nvarchar(255) NULL,
                                [configvalue] ntext NULL,
                                [remark] ntext NULL,
                                [sszgusername] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_userPropertyNameRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [uploaduser] nvarchar(255) NULL,
                                [proname1] nvarchar(255) NULL,
                                [proname2] nvarchar(255) NULL,
                                [checkstate] int NULL,
                                [isupload] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL,
                                [uploadtime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [sys_userSortRel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [sysid1] int NULL,
                                [sortid1] int NULL,
                                [sortname1] nvarchar(255) NULL,
                                [sysid2] int NULL,
                                [sortid2] int NULL,
                                [sortname2] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [isupload] int NULL,
                                [uploadNum] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_files](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [fileid] int NULL,
                                [name] nvarchar(255) NULL,
                                [uuidname] nvarchar(255) NULL,
                                [path] nvarchar(255) NULL,
                                [version] nvarchar(255) NULL,
                                [md5] nvarchar(255) NULL,
                                [needreg] int NULL,
                                [size] bigint NULL,
                                [modifytime] datetime NULL,
                                [isdownload] int NULL,
                                [issetup] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_latestUse](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [latestusetime] datetime NULL,
                                [sszgusername] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_Often](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [indexnum] int NULL,
                                [modifytime] datetime NULL,
                                [setbyuser] bit NULL,
                                [sszgusername] nvarchar(255) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_productsInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [types] int NULL,
                                [indexUrl] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [code] nvarchar(255) NULL,
                                [pic] image NULL,
                                [summary] ntext NULL,
                                [description] ntext NULL,
                                [isrecommend] bit NULL,
                                [ispub] bit NULL,
                                [newver] nvarchar(255) NULL,
                                [pubtime] datetime NULL,
                                [modifytime] datetime NULL,
                                [usecount] int NULL,
                                [company] nvarchar(255) NULL,
                                [chargemode] nvarchar(255) NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_productSort](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [productcode] nvarchar(255) NULL,
                                [sortcode] nvarchar(255) NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_rel](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [reltoolcode] nvarchar(255) NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_sort](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [code] nvarchar(255) NULL,
                                [name] nvarchar(255) NULL,
                                [parentcode] nvarchar(255) NULL,
                                [parentid] int NULL,
                                [levels] int NULL,
                                [modifytime] datetime NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_SysInfo](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [toolname] nvarchar(255) NULL,
                                [sysid] int NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_useHistory](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [tool_version](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [toolcode] nvarchar(255) NULL,
                                [curver] nvarchar(255) NULL,
                                [lastver] nvarchar(255) NULL,
                                [modifytime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [user_sort](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [shopId] int NULL,
                                [sysId] int NULL,
                                [sortId] int NULL,
                                [sortKey] nvarchar(255) NULL,
                                [sortName] nvarchar(255) NULL,
                                [sortPath] nvarchar(255) NULL,
                                [parentId] int NULL
                                )
                          </sql>
                        </version>
                        <version value=""1.02.12"">
                          <sql allowFail=""true"">
                             CREATE TABLE [pdd_sort](
    	                        [id] int IDENTITY(1,1)  NOT NULL,
    	                        [shopid] int NULL,
	                            [parentid] int NULL,
	                            [sortkey] int NULL,
	                            [sortname] nvarchar(50) NULL,
	                            [level] int NULL,
	                            [modifytime] datetime NULL,
								[del] int NULL,
								[hasClothesFabric] int NULL,
								[parentkey] int NULL
                                )
                          </sql>
                        </version>

                </root>";
    }
}
