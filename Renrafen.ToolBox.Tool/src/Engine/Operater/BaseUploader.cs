/*
 * Uploads one entity's field values through a chain of operations. InitialUpload stores the
 * entity, a data key and an operation id. The sealed UploadDataCustom then asks GetUploadValue for
 * each operation's value and hands it to the overridable VtUploadDataCustom. GetUploadValue takes
 * the value from the entity itself, from related rows loaded through DataOperateFactory, or from
 * the operation's default, then passes it through the overridable VtTransUploadValue. Both
 * SetUploadEnd overloads record the outcome through a BaseDataOperate and do nothing until
 * InitialUpload has supplied an entity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class BaseUploader : ParentOperater
    {
        protected EntityCustom UploadEntity
        {
            get { return uploadEntity; }
        }
        protected UploadOperate CurUploadOpe
        {
            get { return (UploadOperate)CurOpe; }
        }
        protected UploadStep CurUploadStep
        {
            get { return (UploadStep)CurStep; }
        }
        protected int OptId
        {
            get
            {
                return optId;
            }
        }
        /// <summary>
        /// All three are set together by InitialUpload; GetUploadValue reads uploadEntity whenever
        /// content is non-null, so InitialUpload must run before any upload.
        /// </summary>
        private EntityCustom uploadEntity = null;
        private string uploadDataKey = null;
        private int optId;
        public BaseUploader(int sysId)
            : base(sysId)
        { }


        /// <summary>
        /// The value is computed first, then the subclass hook performs the upload, and the hook's
        /// bool becomes the result.
        /// </summary>
        protected sealed override bool UploadDataCustom(BaseOperate ope, OperateContent content)
        {
            UploadOperate curOpe = ope as UploadOperate;
            return VtUploadDataCustom(curOpe, content, GetUploadValue(curOpe, content));
        }
        /// <summary>
        /// The default uploads nothing and reports false; a subclass overrides this to do the real
        /// upload.
        /// </summary>
        protected virtual bool VtUploadDataCustom(UploadOperate curOpe, OperateContent content, object uploadValue)
        {
            return false;
        }

        public override void SetUploadEnd(BaseDataOperate dataOpe, UploadStep curStep)
        {
            if (uploadEntity != null)
            {
                Sys_shop shopDb = ToolServer.ShopData.GetShopById(ShopId);
                string shopName = null;
                if (shopDb != null)
                    shopName = shopDb.Name;
                // The returned key replaces the one given to InitialUpload and is the key passed
                // to the finish event. A missing shop record only leaves shopName null; the save
                // still happens.
                this.uploadDataKey = dataOpe.SaveUploadRs(uploadEntity, optId, ShopId, shopName, curStep);
                FireUploadFinishEvent(this.uploadDataKey);
            }
        }
        /// <summary>
        /// Unlike the overload above, this one neither keeps the returned key nor fires the finish
        /// event, and it always saves CurStep's TmpData.
        /// </summary>
        public override void SetUploadEnd(BaseDataOperate dataOpe, DataOpeType dataOpeType, string failRs, string key)
        {
            if (uploadEntity != null)
            {
                // An empty key is rebuilt from the current step through GetGatherKey; the content
                // that call outputs is discarded.
                if (string.IsNullOrEmpty(key))
                {
                    OperateContent uploadContent;
                    key = this.GetGatherKey(CurStep, out uploadContent);
                }

                string shopName = null;
                Sys_shop shopDb = ToolServer.ShopData.GetShopById(ShopId);
                if (shopDb != null)
                    shopName = shopDb.Name;

                dataOpe.SaveUploadRs(uploadEntity, optId, ShopId, shopName, dataOpeType, failRs, key, CurStep.TmpData);
            }
        }

        public override void InitialUpload(EntityCustom uploadEntity, string uploadDataKey, int optId)
        {
            this.uploadEntity = uploadEntity;
            this.uploadDataKey = uploadDataKey;
            this.optId = optId;
        }


        /// <summary>
        /// The checks run in this order: null content, the entity's own table, a null field name,
        /// then related rows. Only null content returns before the transform hook runs.
        /// </summary>
        protected sealed override object GetUploadValue(BaseOperate ope, OperateContent content)
        {
            UploadOperate curOpe = ope as UploadOperate;
            if (content == null)
                return curOpe.DefaultValue;

            object uploadValue = null;
            // Table names are compared case-insensitively through ToLower; on a match the field is
            // read from the entity and trimmed.
            if (content.Tablename.ToLower() == uploadEntity.Name.ToLower())
            {
                uploadValue = uploadEntity.GetString(content.Fieldname).Trim();
            }
            else if (content.Fieldname == null)
            {
                uploadValue = curOpe.DefaultValue;
            }
            else
            {
                BaseDataOperate dataOpe = Renrafen.ToolBox.Tool.Engine.DataOperate.DataOperateFactory.GetDataOperate(CurContentType);
                // Only the one requested field is loaded, scoped to optId, ShopId and the current
                // step's DataOpeType.
                IList<EntityCustom> relEntitys = dataOpe.GetUploadRelEntity(uploadEntity, optId, content.Tablename, ShopId, CurUploadStep.DataOpeType, new string[] { content.Fieldname });
                if (relEntitys.Count <= 0)
                {
                    uploadValue = curOpe.DefaultValue;
                }
                else
                {
                    string rstValue = null;
                    string tmpValue = null;
                    object fieldValue = null;
                    for (int i = 0; i < relEntitys.Count; i++)
                    {
                        fieldValue = relEntitys[i][content.Fieldname];

                        //统一表示格式（去除数字小数位数差异）
                        if (fieldValue is decimal)
                            tmpValue = ((decimal)fieldValue).ToString("0.00");
                        else if (fieldValue is double)
                            tmpValue = ((double)fieldValue).ToString("0.00");
                        else if (fieldValue is DateTime)
                            tmpValue = ((DateTime)fieldValue).ToString("yyyy-MM-dd");
                        else
                            tmpValue = fieldValue == null ? null : fieldValue.ToString();


                        // A null or empty running result is replaced rather than joined. Rows null
                        // then 'A' give 'A', rows 'A' then null give 'A|', and decimals 12.5 and 3
                        // give '12.50|3.00'.
                        if (string.IsNullOrEmpty(rstValue))
                        {
                            rstValue = tmpValue;
                        }
                        else
                        {
                            rstValue = rstValue + "|" + tmpValue;
                        }
                    }
                    uploadValue = rstValue;
                }
            }

            object tranUploadValue = null;
            // The hook's out value is returned whether the hook reports true or false; with the
            // default hook that is the untransformed value.
            if (TransUploadValue(curOpe, content, uploadValue, out tranUploadValue))
                return tranUploadValue;

            return tranUploadValue;
        }


        /// <summary>
        /// Null content bypasses the subclass hook and passes the value through unchanged.
        /// </summary>
        private bool TransUploadValue(UploadOperate curOpe, OperateContent content, object beforeTranValue, out object afterTranValue)
        {
            if (content == null)
            {
                afterTranValue = beforeTranValue;
                return false;
            }
            else
                return VtTransUploadValue(curOpe, content, beforeTranValue, out afterTranValue);
        }
        /// <summary>
        /// Override this to convert a value before upload and return true when it was converted;
        /// the out value must be assigned on every path.
        /// </summary>
        protected virtual bool VtTransUploadValue(UploadOperate curOpe, OperateContent content, object beforeTranValue, out object afterTranValue)
        {
            afterTranValue = beforeTranValue;
            return false;
        }
    }
}
