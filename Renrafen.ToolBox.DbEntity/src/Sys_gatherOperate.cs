/*
 * Models one sys_gatherOperate row, a single step of a data-gathering run, as typed properties
 * over one EntityCustom store keyed by lower-case column name. The row covers how the target
 * element is located, what is read from it, how values are decorated or replaced, and when the
 * operation may run or must end. Every getter converts the stored object through DataConvert and
 * every setter writes the typed value back. Operations form a tree through Parentopeid and are
 * tied to a system, a step and a gathered-content row by integer ids. Nothing here checks those
 * links, value ranges, or agreement between a flag and the fields it governs.
 * TransDataTableToEntityList fills entities from a DataTable, ConnectValuesWithChar joins one
 * column, and Clone copies the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_gatherOperate
    /// </summary>
    /// <remarks>数据采集操作</remarks>
    public class Sys_gatherOperate : BaseEntity
    {
        /// <summary>
        /// This is the single store behind every property. The EntityCustom override returns this
        /// instance, so a name-keyed write there is visible through the typed properties.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Binds the new store to the sys_gatherOperate table name. Clone and
        /// TransDataTableToEntityList both start from this constructor.
        /// </summary>
        public Sys_gatherOperate()
        {            entityCus = new EntityCustom(@"sys_gatherOperate");        }
        public override EntityCustom EntityCustom 
        {            get { return entityCus; }        }
        /// <summary>
        /// id
        /// </summary>
        /// <remarks>主键</remarks>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus[@"id"]); }
            set { entityCus[@"id"] = value; }
        }
        /// <summary>
        /// sysid
        /// </summary>
        /// <remarks>系统Id</remarks>
        public int Sysid
        {
            // Sysid, Stepid and Gathercontentid are plain int ids. The entity does not load or
            // check the rows they point to.
            get { return DataConvert.ToInt(entityCus[@"sysid"]); }
            set { entityCus[@"sysid"] = value; }
        }
        /// <summary>
        /// stepid
        /// </summary>
        /// <remarks>步骤Id</remarks>
        public int Stepid
        {
            get { return DataConvert.ToInt(entityCus[@"stepid"]); }
            set { entityCus[@"stepid"] = value; }
        }
        /// <summary>
        /// gathercontentid
        /// </summary>
        /// <remarks>采集内容Id</remarks>
        public int Gathercontentid
        {
            get { return DataConvert.ToInt(entityCus[@"gathercontentid"]); }
            set { entityCus[@"gathercontentid"] = value; }
        }
        /// <summary>
        /// name
        /// </summary>
        /// <remarks>名称</remarks>
        public string Name
        {
            get { return DataConvert.ToString(entityCus[@"name"]); }
            set { entityCus[@"name"] = value; }
        }
        /// <summary>
        /// indexnum
        /// </summary>
        /// <remarks>采集操作序号</remarks>
        public int Indexnum
        {
            // This is an int order number with no uniqueness check. Two operations with the same
            // Indexnum are not told apart here.
            get { return DataConvert.ToInt(entityCus[@"indexnum"]); }
            set { entityCus[@"indexnum"] = value; }
        }
        /// <summary>
        /// operatetype
        /// </summary>
        /// <remarks>采集操作类型</remarks>
        public int Operatetype
        {
            // The operation type is an int whose codes are not defined in this class.
            get { return DataConvert.ToInt(entityCus[@"operatetype"]); }
            set { entityCus[@"operatetype"] = value; }
        }
        /// <summary>
        /// manualchangeopestate
        /// </summary>
        /// <remarks>是否可以手工更改操作的状态</remarks>
        public bool Manualchangeopestate
        {
            // The flag is read with DataConvert.ToBoolean and written as a bool.
            get { return DataConvert.ToBoolean(entityCus[@"manualchangeopestate"]); }
            set { entityCus[@"manualchangeopestate"] = value; }
        }
        /// <summary>
        /// frame
        /// </summary>
        /// <remarks>框架名称</remarks>
        public string Frame
        {
            // Frame and Cssselection are strings used together to locate an element. The entity
            // does not check that either is non-empty.
            get { return DataConvert.ToString(entityCus[@"frame"]); }
            set { entityCus[@"frame"] = value; }
        }
        /// <summary>
        /// cssselection
        /// </summary>
        /// <remarks>Css选择</remarks>
        public string Cssselection
        {
            get { return DataConvert.ToString(entityCus[@"cssselection"]); }
            set { entityCus[@"cssselection"] = value; }
        }
        /// <summary>
        /// defaultvalue
        /// </summary>
        /// <remarks>默认值</remarks>
        public string Defaultvalue
        {
            // The value is returned through DataConvert.ToString, so a missing default reads as
            // whatever that method gives for it.
            get { return DataConvert.ToString(entityCus[@"defaultvalue"]); }
            set { entityCus[@"defaultvalue"] = value; }
        }
        /// <summary>
        /// gatherdatatype
        /// </summary>
        /// <remarks>采集数据类型</remarks>
        public int Gatherdatatype
        {
            get { return DataConvert.ToInt(entityCus[@"gatherdatatype"]); }
            set { entityCus[@"gatherdatatype"] = value; }
        }
        /// <summary>
        /// pos
        /// </summary>
        /// <remarks>当有多个同样的元素时，定位哪一个元素</remarks>
        public int Pos
        {
            // Pos chooses among several matching elements. Whether it counts from 0 or 1 is not
            // decided here, and negative values are not rejected.
            get { return DataConvert.ToInt(entityCus[@"pos"]); }
            set { entityCus[@"pos"] = value; }
        }
        /// <summary>
        /// property
        /// </summary>
        /// <remarks>属性。当元素是html元素时，可能有多个属性</remarks>
        public string Property
        {
            // This is a single string even though an HTML element can have several properties. Any
            // way of packing several names into it is left to the code that reads it.
            get { return DataConvert.ToString(entityCus[@"property"]); }
            set { entityCus[@"property"] = value; }
        }
        /// <summary>
        /// prefix
        /// </summary>
        /// <remarks>添加值前缀</remarks>
        public string Prefix
        {
            // Prefix and Suffix are independent strings. Setting one leaves the other as it was.
            get { return DataConvert.ToString(entityCus[@"prefix"]); }
            set { entityCus[@"prefix"] = value; }
        }
        /// <summary>
        /// suffix
        /// </summary>
        /// <remarks>添加值后缀</remarks>
        public string Suffix
        {
            get { return DataConvert.ToString(entityCus[@"suffix"]); }
            set { entityCus[@"suffix"] = value; }
        }
        /// <summary>
        /// modifytime
        /// </summary>
        /// <remarks>修改时间</remarks>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus[@"modifytime"]); }
            set { entityCus[@"modifytime"] = value; }
        }
        /// <summary>
        /// del
        /// </summary>
        /// <remarks>逻辑删除</remarks>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus[@"del"]); }
            set { entityCus[@"del"] = value; }
        }
        /// <summary>
        /// gotootherstep
        /// </summary>
        /// <remarks>是否需要转到其它步骤操作</remarks>
        public bool Gotootherstep
        {
            // The flag alone names no target step. Where control should go is not stored in this
            // class.
            get { return DataConvert.ToBoolean(entityCus[@"gotootherstep"]); }
            set { entityCus[@"gotootherstep"] = value; }
        }
        /// <summary>
        /// fixexist
        /// </summary>
        /// <remarks>固有存在</remarks>
        public bool Fixexist
        {
            get { return DataConvert.ToBoolean(entityCus[@"fixexist"]); }
            set { entityCus[@"fixexist"] = value; }
        }
        /// <summary>
        /// parentopeid
        /// </summary>
        /// <remarks>父操作Id</remarks>
        public int Parentopeid
        {
            // This holds the Id of another sys_gatherOperate row, which is how operations nest.
            // Nothing here stops an operation from naming itself or forming a cycle.
            get { return DataConvert.ToInt(entityCus[@"parentopeid"]); }
            set { entityCus[@"parentopeid"] = value; }
        }
        /// <summary>
        /// deselementpos
        /// </summary>
        /// <remarks>当有多个Html元素时，定位哪一个元素</remarks>
        public int Deselementpos
        {
            // This is a separate position from Pos, for the case of several HTML elements. It is
            // likewise an unchecked int.
            get { return DataConvert.ToInt(entityCus[@"deselementpos"]); }
            set { entityCus[@"deselementpos"] = value; }
        }
        /// <summary>
        /// finishfollowbrother
        /// </summary>
        /// <remarks>当此操作执行完毕时，是否需要结束以后的兄弟操作？--0：无此设置；1：需要结束，且是硬性结束；2：需要结束，但是柔性结束（如果父操作结束了，则子操作也需要结束）</remarks>
        public int Finishfollowbrother
        {
            // The value goes through DataConvert.ToInt, so values outside the three documented
            // codes are stored and returned unchanged.
            get { return DataConvert.ToInt(entityCus[@"finishfollowbrother"]); }
            set { entityCus[@"finishfollowbrother"] = value; }
        }
        /// <summary>
        /// waittoexcother
        /// </summary>
        /// <remarks>是否需要等待其它操作可执行，然后此操作才能执行</remarks>
        public bool Waittoexcother
        {
            // This only holds the flag. The operation being waited on is not recorded in this
            // entity.
            get { return DataConvert.ToBoolean(entityCus[@"waittoexcother"]); }
            set { entityCus[@"waittoexcother"] = value; }
        }
        /// <summary>
        /// custompos
        /// </summary>
        /// <remarks>自定义位置使用</remarks>
        public int Custompos
        {
            // Custompos and Customerrinfo are separate columns. Setting a custom position does not
            // set or clear the error text.
            get { return DataConvert.ToInt(entityCus[@"custompos"]); }
            set { entityCus[@"custompos"] = value; }
        }
        /// <summary>
        /// customerrinfo
        /// </summary>
        /// <remarks>自定义位置错误信息</remarks>
        public string Customerrinfo
        {
            get { return DataConvert.ToString(entityCus[@"customerrinfo"]); }
            set { entityCus[@"customerrinfo"] = value; }
        }
        /// <summary>
        /// needreplacepro
        /// </summary>
        /// <remarks>是否需要替换元素的属性</remarks>
        public bool Needreplacepro
        {
            // Needreplacepro, Replaceproname and Replaceprotext are three independent columns.
            // Turning the flag off leaves the stored name and text in place.
            get { return DataConvert.ToBoolean(entityCus[@"needreplacepro"]); }
            set { entityCus[@"needreplacepro"] = value; }
        }
        /// <summary>
        /// replaceproname
        /// </summary>
        /// <remarks>替换属性名称--为空则表示innerHTML属性</remarks>
        public string Replaceproname
        {
            // The empty-name rule depends on how DataConvert.ToString returns a missing value, so
            // code testing for it should treat null and empty alike.
            get { return DataConvert.ToString(entityCus[@"replaceproname"]); }
            set { entityCus[@"replaceproname"] = value; }
        }
        /// <summary>
        /// replaceprotext
        /// </summary>
        /// <remarks>替换属性值</remarks>
        public string Replaceprotext
        {
            get { return DataConvert.ToString(entityCus[@"replaceprotext"]); }
            set { entityCus[@"replaceprotext"] = value; }
        }
        /// <summary>
        /// needreplaceevent
        /// </summary>
        /// <remarks>是否需要替换元素的事件</remarks>
        public bool Needreplaceevent
        {
            // As with property replacement, the flag and the stored event name and method are
            // separate columns that are never cleared together.
            get { return DataConvert.ToBoolean(entityCus[@"needreplaceevent"]); }
            set { entityCus[@"needreplaceevent"] = value; }
        }
        /// <summary>
        /// replaceeventname
        /// </summary>
        /// <remarks>替换事件名称</remarks>
        public string Replaceeventname
        {
            get { return DataConvert.ToString(entityCus[@"replaceeventname"]); }
            set { entityCus[@"replaceeventname"] = value; }
        }
        /// <summary>
        /// replaceeventmethod
        /// </summary>
        /// <remarks>替换事件方法</remarks>
        public string Replaceeventmethod
        {
            get { return DataConvert.ToString(entityCus[@"replaceeventmethod"]); }
            set { entityCus[@"replaceeventmethod"] = value; }
        }
        /// <summary>
        /// keyinselected
        /// </summary>
        /// <remarks>采集过程中，是否使用关键信息做为自动选择</remarks>
        public bool Keyinselected
        {
            // This flag is stored independently of Keytype and Keycustom. Setting it false does
            // not reset them.
            get { return DataConvert.ToBoolean(entityCus[@"keyinselected"]); }
            set { entityCus[@"keyinselected"] = value; }
        }
        /// <summary>
        /// keytype
        /// </summary>
        /// <remarks>关键信息类型，如：已读信息、未读信息、发送方、URL等--sys_enumItem.EnumTypeCode='enumGatherKeyInfo'</remarks>
        public int Keytype
        {
            // Keytype holds only an int. This class does no lookup against Sys_enumItem rows; any
            // such lookup, and what the int is compared with, is left to the caller.
            get { return DataConvert.ToInt(entityCus[@"keytype"]); }
            set { entityCus[@"keytype"] = value; }
        }
        /// <summary>
        /// keycustom
        /// </summary>
        /// <remarks>自定义关键内容--当关键信息类型为自定义时使用</remarks>
        public string Keycustom
        {
            // This is read only as a string. The entity does not check whether Keytype selects the
            // custom case.
            get { return DataConvert.ToString(entityCus[@"keycustom"]); }
            set { entityCus[@"keycustom"] = value; }
        }
        /// <summary>
        /// inonetrwithope
        /// </summary>
        /// <remarks>是否处于某个操作下，如果是，则在此操作下使用此操作--1：不限制；2：处于此操作下；3：不处于此操作下</remarks>
        public int Inonetrwithope
        {
            // The three documented codes are not enforced, so any int passes through the getter
            // and setter.
            get { return DataConvert.ToInt(entityCus[@"inonetrwithope"]); }
            set { entityCus[@"inonetrwithope"] = value; }
        }
        /// <summary>
        /// gatherfromparent
        /// </summary>
        /// <remarks>是否在父元素下查找元素</remarks>
        public bool Gatherfromparent
        {
            // This flag and Parentlevels are separate columns. Parentlevels keeps its value when
            // this is false.
            get { return DataConvert.ToBoolean(entityCus[@"gatherfromparent"]); }
            set { entityCus[@"gatherfromparent"] = value; }
        }
        /// <summary>
        /// parentlevels
        /// </summary>
        /// <remarks>在相对于子操作的父操作中，向前的父元素层次数</remarks>
        public int Parentlevels
        {
            // The level count is an unchecked int, so zero or negative values are stored as given.
            get { return DataConvert.ToInt(entityCus[@"parentlevels"]); }
            set { entityCus[@"parentlevels"] = value; }
        }
        /// <summary>
        /// gatheraccordingindex
        /// </summary>
        /// <remarks>是否根据下标进行操作（此功能暂时不启用）</remarks>
        public bool Gatheraccordingindex
        {
            // The flag is still stored and read like any other bool.
            get { return DataConvert.ToBoolean(entityCus[@"gatheraccordingindex"]); }
            set { entityCus[@"gatheraccordingindex"] = value; }
        }
        /// <summary>
        /// isexcrs
        /// </summary>
        /// <remarks>是否依据状态码来选择结束除主结果集以外的因变结果集--需要设置状态码</remarks>
        public bool Isexcrs
        {
            // This flag depends on a status code held elsewhere, possibly Conditioncode. The
            // entity does not require that code to be set when the flag is true.
            get { return DataConvert.ToBoolean(entityCus[@"isexcrs"]); }
            set { entityCus[@"isexcrs"] = value; }
        }
        /// <summary>
        /// judgecondition
        /// </summary>
        /// <remarks>一个操作是否可以执行的判断条件。如果它不为空，则在前一个步骤执行时的1102命令的状态码里进行查找，只有当满足条件时，该操作才使用</remarks>
        public string Judgecondition
        {
            // The condition is returned through DataConvert.ToString, so whether an absent
            // condition reads as null or empty is decided there. Code testing for an empty
            // condition should handle both.
            get { return DataConvert.ToString(entityCus[@"judgecondition"]); }
            set { entityCus[@"judgecondition"] = value; }
        }
        /// <summary>
        /// isfinishwhenerr
        /// </summary>
        /// <remarks>如果执行过程中发生错误，是否需要完成</remarks>
        public bool Isfinishwhenerr
        {
            // Isfinishwhenerr and Isfinishwhensuc are independent bools. Both, one or neither may
            // be true.
            get { return DataConvert.ToBoolean(entityCus[@"isfinishwhenerr"]); }
            set { entityCus[@"isfinishwhenerr"] = value; }
        }
        /// <summary>
        /// isfinishwhensuc
        /// </summary>
        /// <remarks>如果执行过程是正常完成，是否需要进行完成操作</remarks>
        public bool Isfinishwhensuc
        {
            get { return DataConvert.ToBoolean(entityCus[@"isfinishwhensuc"]); }
            set { entityCus[@"isfinishwhensuc"] = value; }
        }
        /// <summary>
        /// conditioncode
        /// </summary>
        /// <remarks>条件码</remarks>
        public string Conditioncode
        {
            // This is a free-form string. It is not parsed or checked against Judgecondition here.
            get { return DataConvert.ToString(entityCus[@"conditioncode"]); }
            set { entityCus[@"conditioncode"] = value; }
        }
        /// <summary>
        /// gatherwithregular
        /// </summary>
        /// <remarks>采集内容时是否使用正则表达式</remarks>
        public bool Gatherwithregular
        {
            // The flag and Groupindex are stored separately. Groupindex keeps its value when
            // regular expressions are off.
            get { return DataConvert.ToBoolean(entityCus[@"gatherwithregular"]); }
            set { entityCus[@"gatherwithregular"] = value; }
        }
        /// <summary>
        /// groupindex
        /// </summary>
        /// <remarks>正则表达式与分组使用的下标</remarks>
        public int Groupindex
        {
            // The group index is an int with no range check, so a negative value or one past the
            // group count is stored unchanged.
            get { return DataConvert.ToInt(entityCus[@"groupindex"]); }
            set { entityCus[@"groupindex"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_gatherOperate Clone()
        {
            // The new entity's own store is replaced with a copy of this one. Whether the many
            // fields stay independent between the two depends on EntityCustom.Clone.
            Sys_gatherOperate entity = new Sys_gatherOperate();
            entity.entityCus = entityCus.Clone();
            return entity;
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_gatherOperate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string. A null element in the
            // list throws NullReferenceException in the loop below.
            if (list == null || list.Count <= 0)
                return null;
            // The entities are unwrapped to their stores in list order, because ValuesConnectUtil
            // reads fieldName from each EntityCustom row.
            IList<EntityCustom> lstEntity = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
                lstEntity.Add(list[i].EntityCustom);
            return ValuesConnectUtil.ConnectValuesWithChar(lstEntity, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列，连接字符为 ','
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_gatherOperate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This overload only supplies ',' as the separator. The null-for-empty rule comes from
            // the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_gatherOperate> TransDataTableToEntityList(DataTable dt)
        {
            // A table with no rows returns an empty list, never null. A null table throws at
            // dt.Rows.
            IList<Sys_gatherOperate> list = new List<Sys_gatherOperate>();
            Sys_gatherOperate entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row keeps every list item on its own store.
                entity = new Sys_gatherOperate();
                // Every column is copied under its own name with the raw cell object, so
                // DBNull.Value stays in the store until a property converts it. Columns with no
                // matching property are kept as well.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
