/*
 * Holds one immutable operate-content definition: its identifiers, the table and field it maps to,
 * and flags and levels for address, district, product sort, key, state, splitting and special
 * handling. All values are set once in the constructor and exposed only through read-only
 * properties. OperateContentGetter builds these objects from sys_operateContent rows and hands the
 * cached instances out directly.
 */
using System;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    public class OperateContent
    {
        private int id;
        private ContentTypeEnum contentType;
        private string name;
        private string code;
        private string enumcode;
        private string tablename;
        private string fieldname;
        private bool isAddr;
        private int addrLevel;
        private bool isDistrict;//是否是区域
        private int districtLevel;//区域级别
        private bool isPrdSort;
        private bool isKey;
        /// <summary>
        /// Decides which lists include this entry. A value of 0 or less puts it in gather lists, 0
        /// or more puts it in upload lists, so 0 means both.
        /// </summary>
        private int useScope;
        private bool isPrdProperty = false;
        private bool needSpecialOpe = false;
        private bool needSpecialGather = false;
        private bool isState = false;
        private bool needSplit = false;

        /// <summary>
        /// Code, tablename and fieldname are trimmed and lower-cased, so lookups by code must use
        /// lower-case text. Enumcode is only trimmed and keeps its case. Code is trimmed without a
        /// null check, so it must be non-null, while the other three text values stay null when
        /// given null.
        /// </summary>
        public OperateContent(int id,ContentTypeEnum contentType, string name, string code, string enumcode, string tablename, string fieldname, bool isAddr, int addrLevel, bool isPrdSort, bool isKey, int useScope, bool isPrdProperty,bool needSpecialOpe,bool needSpecialGather,bool isState,bool isDistrict,int districtLevel,bool needSplit)
        {
            this.id = id;
            this.contentType = contentType;
            this.name = name;
            this.code = code.Trim().ToLower();
            if (enumcode != null)
            {
                this.enumcode = enumcode.Trim();
            }
            else
            {
                this.enumcode = null;
            }
            if (tablename != null)
            {
                this.tablename = tablename.Trim().ToLower();
            }
            else
            {
                this.tablename = null;
            }
            if (fieldname != null)
            {
                this.fieldname = fieldname.Trim().ToLower();
            }
            else
            {
                this.fieldname = null;
            }
            this.isAddr = isAddr;
            this.addrLevel = addrLevel;
            this.isPrdSort = isPrdSort;
            this.isKey = isKey;
            this.useScope = useScope;
            this.isPrdProperty = isPrdProperty;
            this.needSpecialOpe = needSpecialOpe;
            this.needSpecialGather = needSpecialGather;
            this.isState = isState;
            this.isDistrict = isDistrict;
            this.districtLevel = districtLevel;
            this.needSplit = needSplit;
        }

        /// <summary>
        /// Nothing can change after construction, so the same instance is returned by every lookup
        /// that finds it.
        /// </summary>
        public int ID
        {
            get { return this.id; }
        }

        public ContentTypeEnum ContentType
        {
            get { return this.contentType; }
        }
        public string Name
        {
            get { return this.name; }
        }
        public string Code
        {
            get { return this.code; }
        }
        public string Enumcode
        {
            get { return this.enumcode; }
        }
        public string Tablename
        {
            get { return this.tablename; }
        }
        public string Fieldname
        {
            get { return this.fieldname; }
        }
        public bool IsAddr
        {
            get { return this.isAddr; }
        }
        public int AddrLevel
        {
            get { return this.addrLevel; }
        }
        public bool IsDistrict
        {
            get { return this.isDistrict; }
        }
        public int DistrictLevel
        {
            get { return this.districtLevel; }
        }
        /// <summary>
        /// A negative value means gather only, a positive value upload only, and 0 both, as applied
        /// by GetListBean.
        /// </summary>
        public int UseScope
        {
            get { return this.useScope; }
        }
        public bool IsPrdSort
        {
            get { return this.isPrdSort; }
        }
        public bool IsKey
        {
            get { return this.isKey; }
        }
        public bool IsPrdProperty
        {
            get { return this.isPrdProperty; }
        }

        public bool IsState
        {
            get { return this.isState; }
        }

        public bool NeedSpecialOpe
        {
            get { return this.needSpecialOpe; }
        }
        public bool NeedSpecialGather
        {
            get { return this.needSpecialGather; }
        }
        public bool NeedSplit
        {
            get { return this.needSplit; }
        }
    }
}
