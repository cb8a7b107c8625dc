/*
 * Builds a tree of UploadStep and UploadOperate objects for the current SysInfo from the
 * non-deleted rows of sys_uploadStep and sys_uploadOperate, then drives data uploads through them
 * using BaseEngine's execution loop. Each UploadOnline and Upload entry point runs the same
 * sequence. It calls CheckInitialState, validates the entity with the data operate for its content
 * type, and calls InitialBeforeUpload to set the shop, operator and data key. It then calls Exc in
 * online or offline mode, passing any exception to ExcError. Values collected by gather operates
 * are stored as string columns in GatherData, one table per step and parent operate. The result is
 * recorded through BaseOperater when an end step is reached, or in the completion hook if the
 * operater has not already reported it through UploadFinish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using System.Data;
using Renrafen.ToolBox.Engine.DataUtil;


namespace Renrafen.ToolBox.Engine
{
    public class UploaderEngine : BaseEngine
    {
        /// <summary>
        /// A flat collection of every loaded step at every depth; parent links live on the steps
        /// themselves. InitialSteps fills it, and all the step lookup overrides query it.
        /// </summary>
        UploadStepCollection stepCol;
        BaseOperater baseOperater; //操作数据的基础类
        /// <summary>
        /// The entity being uploaded in the current run. It is null when the step has no data to
        /// upload, and is exposed as CurUploadEntity.
        /// </summary>
        EntityCustom uploadEntity;
        /// <summary>
        /// The key of the current upload. It is computed from the entity in InitialBeforeUpload and
        /// replaced by the key reported in UploadFinish. It is passed to each operate in InitialOpe
        /// and to SetUploadEnd.
        /// </summary>
        string uploadDataKey;
        int optId;
        /// <summary>
        /// True once a result for the current run has been recorded, either by the operater's
        /// UploadFinish event or by BeforeExcAfterExcFact. InitialBeforeUpload resets it to false.
        /// </summary>
        bool hasSaveUploadRs;
        /// <summary>
        /// Backing store for GatherData, created on first read.
        /// </summary>
        private DataSet _gatherData;

        public UploaderEngine(BaseOperater baseOperater)
            : base(baseOperater)
        {
            this.baseOperater = baseOperater;
            // This links the operater's own result saving to the engine. When the operater raises
            // UploadFinish, the handler below records the key and turns off the engine's own save.
            this.baseOperater.UploadFinish += new UploadFinishEventHandler(baseUploader_UploadFinish);
            stepCol = new UploadStepCollection();
            // Steps are loaded once, here in the constructor, using SysInfo from the base class. A
            // derived class's constructor body has not run yet at this point, so nothing it sets
            // is available to step loading.
            InitialSteps();
        }

        void baseUploader_UploadFinish(object sender, UploadFinishEventArgs e)
        {
            // Once the flag is set, BeforeExcAfterExcFact passes completion straight to the base
            // implementation instead of writing another upload-end record.
            this.uploadDataKey = e.Key;
            this.hasSaveUploadRs = true;
        }

        #region 加载步骤

        //将数据行转换为实体
        private Entity GetEntity(string tableName, DataTable dt, DataRow row)
        {
            // Copies every column of the row into an entity named tableName, keyed by column name,
            // so typed getters such as GetInt and GetStringNull can read it.
            Entity entity = new Entity(tableName);
            foreach (DataColumn col in dt.Columns)
            {
                entity.SetValue(col.ColumnName, row[col]);
            }
            return entity;
        }

        private UploadStep AddStep(int id, string name, int parentId, int parentOpeId, ContentTypeEnum type, string url,
            bool fullUrl, UploadStep parent, bool isEnd, DataOpeType dataOpeType, int overTimeDefaultStep,
            int opeAfterStepLoaded, bool downloadFrames, bool downloadImage, bool clearCache)
        {
            // The step is built with SysInfo and every stored setting. A root step (parent null)
            // gets no Parent link, and every step, root or child, goes into the same flat stepCol.
            UploadStep newStep = new UploadStep(this.SysInfo, id, name, parentId, parentOpeId, type, url,
                fullUrl, isEnd, dataOpeType, overTimeDefaultStep, opeAfterStepLoaded, downloadFrames, downloadImage,
                    clearCache);
            if (parent != null)
            {
                newStep.Parent = parent;
            }
            this.stepCol.Add(newStep);
            return newStep;
        }

        void LoadChildOpes(DataTable opeDt, UploadStep parentStep, UploadOperate parentOpe)
        {
            // Selects the operates of this step whose parentOpeId is the given operate, in
            // indexNum order. Each child is attached to its parent before its own children load,
            // so the tree fills depth first. For operate 5 with children 7 and 9, the order is 7,
            // then 7's descendants, then 9. The parentOpeId links must form a tree, since a row
            // pointing back up its own chain would recurse without end.
            DataRow[] opeRows = opeDt.Select("stepid=" + parentStep.ID + " and parentOpeId=" + parentOpe.ID, "indexNum asc");
            for (int i = 0; i < opeRows.Length; i++)
            {
                Entity newOpeEntity = GetEntity("sys_uploadOperate", opeDt, opeRows[i]);
                // The operate type and element position are converted from raw column values by
                // their getters; every other setting is passed straight from the row.
                OperateTypeEnum operateType = OperateTypeGetter.GetOperateType(newOpeEntity["operateType"]);
                DesElementPosEnum desElementPos = DesElementPosGetter.GetDesElementPos(newOpeEntity["desElementPos"]);

                UploadOperate newUploadOpe = new UploadOperate(parentStep, newOpeEntity.GetInt("id"),
                    newOpeEntity.GetStringNull("name"),
                    newOpeEntity.GetStringNull("cssSelection"),
                    operateType, newOpeEntity.GetStringNull("frame"),
                    newOpeEntity.GetBoolean("manualChangeOpeState"),
                   newOpeEntity.GetInt("operateContentId"), newOpeEntity.GetStringNull("defaultValue"),
                    newOpeEntity.GetBoolean("goToOtherStep"),
                    newOpeEntity.GetInt("uploadDataType"), newOpeEntity.GetBoolean("fixExist"),
                    newOpeEntity.GetBoolean("keyInSelected"), newOpeEntity.GetInt("pos"),
                    newOpeEntity.GetStringNull("property"), newOpeEntity.GetStringNull("prefix"),
                    newOpeEntity.GetStringNull("suffix"),
                    desElementPos, newOpeEntity.GetInt("finishFollowBrother"), newOpeEntity.GetBoolean("gatherFromParent"),
                    newOpeEntity.GetInt("parentLevels"),
                    newOpeEntity.GetBoolean("waitToExcOther"), newOpeEntity.GetInt("customPos"),
                    newOpeEntity.GetStringNull("customErrInfo"),
                    newOpeEntity.GetBoolean("needReplacePro"),
                    newOpeEntity.GetStringNull("replaceProName"), newOpeEntity.GetStringNull("replaceProText"),
                    newOpeEntity.GetBoolean("needReplaceEvent"),
                    newOpeEntity.GetStringNull("replaceEventName"), newOpeEntity.GetStringNull("replaceEventMethod"),
                    newOpeEntity.GetInt("keyType"), newOpeEntity.GetStringNull("keyCustom"),
                    newOpeEntity.GetInt("inOneTrWithOpe"), newOpeEntity.GetInt("maxCount"),
                    newOpeEntity.GetBoolean("gatherAccordingIndex"),
                    newOpeEntity.GetBoolean("isExcRs"), newOpeEntity.GetStringNull("judgeCondition"),
                    newOpeEntity.GetBoolean("isFinishWhenErr"),
                    newOpeEntity.GetBoolean("isFinishWhenSuc"), newOpeEntity.GetBoolean("gatherWithRegular"),
                    newOpeEntity.GetInt("groupIndex"));
               
                parentOpe.AddChildOpe(newUploadOpe);

                //加载当前操作下的子操作
                LoadChildOpes(opeDt, parentStep, newUploadOpe);
            }
        }

        /// <summary>
        /// Loads one step row, then its top-level operates with their children, then its child
        /// steps by recursion. A parent step therefore always exists before its children are given
        /// it as Parent.
        /// </summary>
        private void InitialSteps(DataTable stepDt, DataTable opeDt, DataRow stepRow, UploadStep parent)
        {
            #region 加载当前步骤
            Entity newStepEntity = GetEntity("sys_uploadStep", stepDt, stepRow);
            // contentType is used to build the step. Together with OpeTypeEnum.Upload and the
            // stored dataOpeType number, it also resolves the step's DataOpeType.
            ContentTypeEnum contentType = ContentTypeGetter.GetContentType(newStepEntity["contentType"]);
            string url = newStepEntity.GetStringNull("url");
            bool urlFullMatch = newStepEntity.GetBoolean("urlFullMatch");
            bool isEnd = newStepEntity.GetBoolean("isEnd");
            int stepId = newStepEntity.GetInt("id");

            Entity newOpeEntity = null;
            UploadOperate parentOpe = null;

            //添加当前步骤
            UploadStep newStep = AddStep(stepId, newStepEntity.GetString("name"), newStepEntity.GetInt("parentId")
           , newStepEntity.GetInt("parentOpeId"), contentType, url, urlFullMatch, parent, isEnd
             , DataOpeTypeGetter.GetDataOpeType(contentType, OpeTypeEnum.Upload, newStepEntity.GetInt("dataOpeType")), newStepEntity.GetInt("overTimeDefaultStep"),
             newStepEntity.GetInt("opeAfterStepLoaded"), newStepEntity.GetBoolean("downloadFrames")
             , newStepEntity.GetBoolean("downloadImage"), newStepEntity.GetBoolean("clearCache"));
            #endregion

            #region 加载步骤的操作
            // parentOpeId=0 marks the operates that hang directly on the step. AddOperateToStep
            // returns the created operate so it can serve as the parent for LoadChildOpes.
            DataRow[] rowOpes = opeDt.Select("stepid=" + stepId + " and parentOpeId=0", "indexNum asc");
            for (int i = 0; i < rowOpes.Length; i++)
            {
                newOpeEntity = GetEntity("sys_uploadOperate", opeDt, rowOpes[i]);
                OperateTypeEnum operateType = OperateTypeGetter.GetOperateType(newOpeEntity["operateType"]);
                DesElementPosEnum desElementPos = DesElementPosGetter.GetDesElementPos(newOpeEntity["desElementPos"]);
                parentOpe = newStep.AddOperateToStep(newOpeEntity.GetInt("id"), newOpeEntity.GetStringNull("name"), operateType,
                 newOpeEntity.GetStringNull("cssSelection"), newOpeEntity.GetStringNull("frame"),
                  newOpeEntity.GetBoolean("manualChangeOpeState"),
                    newOpeEntity.GetInt("operateContentId"), newOpeEntity.GetStringNull("defaultValue"),
                    newOpeEntity.GetBoolean("goToOtherStep"),
                    newOpeEntity.GetInt("uploadDataType"), newOpeEntity.GetBoolean("fixExist"),
                    newOpeEntity.GetBoolean("keyInSelected"), newOpeEntity.GetInt("pos"),
                    newOpeEntity.GetStringNull("property"), newOpeEntity.GetStringNull("prefix"),
                    newOpeEntity.GetStringNull("suffix"),
                    desElementPos, newOpeEntity.GetInt("finishFollowBrother"), newOpeEntity.GetBoolean("gatherFromParent"),
                    newOpeEntity.GetInt("parentLevels"),
                    newOpeEntity.GetBoolean("waitToExcOther"), newOpeEntity.GetInt("customPos"),
                    newOpeEntity.GetStringNull("customErrInfo"),
                    newOpeEntity.GetBoolean("needReplacePro"),
                    newOpeEntity.GetStringNull("replaceProName"), newOpeEntity.GetStringNull("replaceProText"),
                    newOpeEntity.GetBoolean("needReplaceEvent"),
                    newOpeEntity.GetStringNull("replaceEventName"), newOpeEntity.GetStringNull("replaceEventMethod"),
                    newOpeEntity.GetInt("keyType"), newOpeEntity.GetStringNull("keyCustom"),
                    newOpeEntity.GetInt("inOneTrWithOpe"), newOpeEntity.GetInt("maxCount"),
                    newOpeEntity.GetBoolean("gatherAccordingIndex"),
                    newOpeEntity.GetBoolean("isExcRs"), newOpeEntity.GetStringNull("judgeCondition"),
                    newOpeEntity.GetBoolean("isFinishWhenErr"),
                    newOpeEntity.GetBoolean("isFinishWhenSuc"), newOpeEntity.GetBoolean("gatherWithRegular"),
                    newOpeEntity.GetInt("groupIndex"));

                //加载当前操作的子操作
                LoadChildOpes(opeDt, newStep, parentOpe);
            } 
            #endregion

            // Child steps are found by parentId and built in indexNum order, each receiving
            // newStep as its Parent.
            DataRow[] stepRows = stepDt.Select("parentId=" + stepId, "indexNum asc");
            for (int i = 0; i < stepRows.Length; i++)
            {
                //依次加载其子步骤信息
                InitialSteps(stepDt, opeDt, stepRows[i], newStep);
            }
        }

        #endregion


        /// <summary>
        /// Prepares shared state for one run in a fixed order. It sets the entity and operator id,
        /// reloads Shop by shopId, clears the saved flag, derives the data key, and last calls the
        /// operater's InitialUpload with that key. Every entry point calls it before executing, so
        /// state from an earlier run is replaced here.
        /// </summary>
        private void InitialBeforeUpload(ContentTypeEnum dataType,EntityCustom uploadEntity,int optId, int shopId)
        {
              //如果上传数据为空，表示该步骤没有上传的数据
            this.uploadEntity = uploadEntity;  
            this.optId = optId;
            this.Shop = ShopGetter.GetShopById(shopId);
            this.hasSaveUploadRs = false;
            // With no entity the key is null. Otherwise the data operate for the content type
            // derives the key from the entity and ShopId.
            if (this.uploadEntity == null)
                this.uploadDataKey = null;
            else
            {
                BaseDataOperate dataOpe = GetDataOperate(dataType);
                this.uploadDataKey = dataOpe.GetKeyFromData(this.uploadEntity, ShopId);                
            }
          
            baseOperater.InitialUpload(this.uploadEntity, uploadDataKey, optId);
        }

        public EntityCustom CurUploadEntity
        {
            get
            {
                return this.uploadEntity;
            }
        }


        #region 公开方法
        /// <summary>
        /// 在线模式的上传
        /// </summary>
        /// <param name="wb">执行页面浏览器</param>
        /// <param name="sysId">上传的软件系统标识</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="optId">操作人id</param>
        public void UploadOnlineBySys(MyWebBrowser wb, int sysId, ContentTypeEnum dataType, DataOpeType dataOpeType,
         EntityCustom uploadEntity, int optId)
        {
            // Shop is created from the system id, with the id's text as the second argument,
            // before the try block. A failure here therefore propagates to the caller instead of
            // reaching ExcError. The shop id for the run is then read back from ShopId.
            this.Shop = ShopGetter.CreateShopBySysId(sysId, sysId.ToString());
            try
            {
                int shopId = ShopId;                
                // State and entity checks come before InitialBeforeUpload, so a rejected entity
                // stops the run before the run state is reset.
                this.CheckInitialState();
                BaseDataOperate baseDataOpe = GetDataOperate(dataType);
                baseDataOpe.CheckUploadEntity(uploadEntity);
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                // true selects online mode; the Upload overloads pass false.
                this.Exc(wb, shopId, dataType, dataOpeType, true);
            }
            catch (Exception ex)
            {
                this.ExcError(ex);
            }
        }

         /// <summary>
        /// 在线模式的上传
        /// </summary>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="optId">操作人id</param>
        public void UploadOnline(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
        EntityCustom uploadEntity, int optId)
        {
            try
            {
                
                this.CheckInitialState();
                BaseDataOperate baseDataOpe = GetDataOperate(dataType);
                baseDataOpe.CheckUploadEntity(uploadEntity);
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                this.Exc(wb, shopId, dataType, dataOpeType, true);
            }
            catch (Exception ex)
            {
                this.ExcError(ex);
            }
        }

        /// <summary>
        /// 在线模式的上传
        /// </summary>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="aimUrl">目标网址(如果页面不存在使用该项)</param>
        /// <param name="optId">操作人id</param>
        public void UploadOnline(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, string aimUrl, int optId)
        {
            try
            {
                this.CheckInitialState();
                BaseDataOperate baseDataOpe = GetDataOperate(dataType);
                baseDataOpe.CheckUploadEntity(uploadEntity);
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                this.Exc(wb, shopId, dataType, dataOpeType, aimUrl, true);
            }
            catch (System.Exception ex)
            {
                this.ExcError(ex);
            }
        }


        /// <summary>
        /// 离线模式的上传
        /// </summary>
        /// <param name="wb">执行页面浏览器</param>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="optId">操作人id</param>
        public void Upload(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, int optId)
        {
            try
            {
                this.CheckInitialState();
                BaseDataOperate baseDataOpe = GetDataOperate(dataType);
                baseDataOpe.CheckUploadEntity(uploadEntity);
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                this.Exc(wb, shopId, dataType, dataOpeType, false);
            }
            catch (System.Exception ex)
            {
                this.ExcError(ex);
            }
        }

        /// <summary>
        /// 离线模式的上传
        /// </summary>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="optId">操作人id</param>
        public void Upload(int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, int optId)
        {
            // Runs without a browser by passing null for wb.
            this.Upload(null, shopId, dataType, dataOpeType, uploadEntity, optId);
        }

        /// <summary>
        /// 离线模式的上传
        /// </summary>
        /// <param name="wb">执行页面浏览器</param>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="aimUrl">目标网址(如果页面不存在使用该项)</param>
        /// <param name="optId">操作人id</param>
        public void Upload(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, string aimUrl, int optId)
        {
            try
            {
                this.CheckInitialState();
                BaseDataOperate baseDataOpe = GetDataOperate(dataType);
                baseDataOpe.CheckUploadEntity(uploadEntity);
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                this.Exc(wb, shopId, dataType, dataOpeType, aimUrl, false);
            }
            catch (System.Exception ex)
            {
                this.ExcError(ex);
            }
        }

        /// <summary>
        /// 离线模式的上传
        /// </summary>
        /// <param name="shopId">上传的店铺id</param>
        /// <param name="dataType">要执行的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="aimUrl">目标网址(如果页面不存在使用该项)</param>
        /// <param name="optId">操作人id</param>
        public void Upload(int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, string aimUrl, int optId)
        {
            this.Upload(null, shopId, dataType, dataOpeType, uploadEntity, aimUrl, optId);
        }

        /// <summary>
        /// 测试某个操作是否能正确执行
        /// </summary>
        /// <param name="wb">执行页面浏览器</param>
        /// <param name="shopId">要上传的店铺Id</param>
        /// <param name="opeEntity">要执行的操作实体，为sys_uploadOperate的实体</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="needTestChild">是否需要同时测试子操作</param>
        /// <param name="optId">操作人id</param>
        public void TestExcuteOpe(MyWebBrowser wb, int shopId, EntityCustom opeEntity, EntityCustom uploadEntity, bool needTestChild, int optId)
        {
            try
            {
                // The entity name is compared case-insensitively, so both sys_uploadOperate and
                // SYS_UPLOADOPERATE pass.
                if (opeEntity.Name.ToLower() != "sys_uploadoperate")
                    throw new SysEngineException(OpeTypeEnum.Upload, "参数必须是表sys_uploadoperate的实体数据");
                Entity stepEntity = new Entity("sys_uploadStep");
                // The content type comes from the operate's step row, looked up by its stepid,
                // rather than from a parameter.
                stepEntity = stepEntity.FindByKey(opeEntity.GetInt("stepid"));
                ContentTypeEnum type = ContentTypeGetter.GetContentType(stepEntity.GetInt("contentType"));
                this.InitialBeforeUpload(type, uploadEntity, optId, shopId);
                this.TestExcOpe(wb, shopId, opeEntity, needTestChild);
            }
            catch (System.Exception ex)
            {
                this.ExcError(ex);
            }
        }

        /// <summary>
        /// 测试浏览器能否导航到某一具体步骤描述的页面
        /// </summary>
        /// <param name="wb">执行页面浏览器</param>
        /// <param name="shopId">要测试的店铺Id</param>
        /// <param name="stepEntity">要导航的步骤，为sys_uploadstep的实体数据</param>
        /// <param name="dataType">要测试的数据类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">要上传的数据</param>
        /// <param name="needTestChild">是否需要同时测试子操作</param>
        /// <param name="optId">操作人ID</param>
        public void TestNavigateToStep(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, EntityCustom stepEntity,
            EntityCustom uploadEntity, bool needTestChild, int optId)
        {
            try
            {
                // Here dataType comes from the caller; only the entity's table name is checked.
                if (stepEntity.Name.ToLower() != "sys_uploadstep")
                    throw new Exception("参数stepEntity必须是表sys_uploadstep的实体数据");
                this.InitialBeforeUpload(dataType, uploadEntity, optId, shopId);
                this.TestNavToStep(wb, shopId, stepEntity, needTestChild);
            }
            catch (System.Exception ex)
            {
                this.ExcError(ex);
            }
        } 
        #endregion


        public DataSet GatherData
        {
            get
            {
                // The same DataSet is returned on every later read unless the private setter
                // replaces it. InitialBeforeUpload does not clear it, so tables and rows build up
                // across runs.
                if (this._gatherData == null)
                {
                    this._gatherData = new DataSet();
                }
                return _gatherData;
            }
            private set
            {
                this._gatherData = value;
            }
        }

        protected override void VtDispose()
        {
            // Empties the step collection before disposing it.
            stepCol.Clear();
            stepCol.Dispose();
        }

        protected override void ClearStepOperateState(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            stepCol.ClearStepOperateState(contentType, dataOpeType);
        }

        protected override BaseStep GetStepCanOperate(ContentTypeEnum contentType, DataOpeType dataOpeType, BaseStep curStep, BaseStep testStep)
        {
            // The casts need UploadStep instances. A non-null step of another BaseStep type throws
            // InvalidCastException, while null passes through.
            return stepCol.GetStepCanOperate(contentType, dataOpeType, (UploadStep)curStep, (UploadStep)testStep);
        }

        protected override void VtAfterOperate(BaseOperate ope)
        {
            // For gather operates, the table and its columns are created even when nothing was
            // gathered; a row is written only when TotalCount is above zero. The base hook runs
            // afterwards for every operate type.
            if (ope.OperateType == OperateTypeEnum.GatherData)
            {
                UploadOperate uploadOpe = ope as UploadOperate;
                DataTable dt = GetGatherDataTable(uploadOpe, this.GatherData);
                if (ope.TotalCount > 0)
                {
                    this.SetGatherDataToDs(uploadOpe, dt, true);
                }
            }
            base.VtAfterOperate(ope);
        }

        /// <summary>
        /// 获取收集数据的表对象
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="dsGatherData"></param>
        /// <returns></returns>
        private DataTable GetGatherDataTable(UploadOperate ope, DataSet dsGatherData)
        {
            // The table name is built from the step and parent operate. Step 12 with no parent
            // operate gives "step:12;parentOpeId:0", and with parent operate 34 it gives
            // "step:12;parentOpeId:34". Sibling operates therefore share one table, each adding
            // its own columns.
            string strTabName = "step:" + ope.Step.ID + ";parentOpeId:";

            if (ope.ParentOpe == null)
            {
                strTabName = strTabName + "0";
            }
            else
            {
                strTabName = strTabName + ope.ParentOpe.ID;
            }

            DataTable dt = null;
            if (dsGatherData.Tables.Contains(strTabName))
            {
                dt = dsGatherData.Tables[strTabName];
            }
            else
            {
                dt = new DataTable(strTabName);
                dsGatherData.Tables.Add(dt);
            }

            // Columns are added as strings only when missing, so repeated calls for the same
            // operate leave the schema unchanged.
            IList<string> colNames = GetColumnNamesOfOpe(ope);
            string eachColname = null;
            for (int i = 0; i < colNames.Count; i++)
            {
                eachColname = colNames[i];
                if (!dt.Columns.Contains(eachColname))
                {
                    DataColumn col = new DataColumn(eachColname, typeof(string));
                    dt.Columns.Add(col);
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取操作的列名集合
        /// </summary>
        /// <param name="ope"></param>
        /// <returns></returns>
        private IList<string> GetColumnNamesOfOpe(UploadOperate ope)
        {
            // With no OperateContent, the column is "column" plus the operate's Index; Index 3
            // gives "column3". With content, its Code is always a column. A second "table:field"
            // column, lower-cased and trimmed, is added when both names are non-empty; Tablename "
            // Goods" and Fieldname "Title " give "goods:title".
            IList<string> colNames = new List<string>(); // 列名 操作内容的code 或 "column"+操作的索引
            OperateContent operateContent = ope.OperateContent;
            if (operateContent == null)
            {
                colNames.Add("column" + ope.Index);
            }
            else
            {
                colNames.Add(operateContent.Code);
                if (!string.IsNullOrEmpty(operateContent.Fieldname) && !string.IsNullOrEmpty(operateContent.Tablename))
                {
                    colNames.Add(operateContent.Tablename.ToLower().Trim() + ":" + operateContent.Fieldname.ToLower().Trim());
                }
            }
            return colNames;
        }


        /// <summary>
        /// 将操作的收集数据设置进DataSet对象
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="dtGatherData"></param>
        /// <param name="needGather">是否需要收集来的数据</param>
        private void SetGatherDataToDs(UploadOperate ope, DataTable dtGatherData, bool needGather)
        {
            DataRow row = null;
            if (needGather)
            {
                // A new row starts when this is the first gather operate or the table is empty;
                // otherwise the value goes into the last row. The operates of one group thus fill
                // one record. With operates A (first) and B gathering twice, A adds row 1, B fills
                // row 1, A adds row 2, and B fills row 2.
                if (ope.IsFirstGatherOperate || dtGatherData.Rows.Count <= 0)
                {
                    row = dtGatherData.NewRow();
                    dtGatherData.Rows.Add(row);
                }
                else
                {
                    row = dtGatherData.Rows[dtGatherData.Rows.Count - 1];
                }
            }
            else
            {
                // With needGather false, the last row is removed unless this is the first gather
                // operate or the table is empty, and nothing is written.
                if (!ope.IsFirstGatherOperate && dtGatherData.Rows.Count > 0)
                {
                    //防止收集执行结果为空时，出现无值的数据行
                    dtGatherData.Rows.RemoveAt(dtGatherData.Rows.Count - 1);
                }
                return;
            }

            IList<string> colNames = GetColumnNamesOfOpe(ope);
            string eachColname = null;
            for (int i = 0; i < colNames.Count; i++)
            {
                eachColname = colNames[i];
                if (!dtGatherData.Columns.Contains(eachColname))
                {
                    DataColumn col = new DataColumn(eachColname, typeof(string));
                    dtGatherData.Columns.Add(col);
                }
                // The same operate result goes into every column name of the operate, so the Code
                // column and the table:field column hold identical values.
                row[eachColname] = ope.OpeResult;
            }
        }

        protected override BaseStep GetStepEqualUrl(ContentTypeEnum contentType, DataOpeType dataOpeType, string url,
            BaseStep curStep, BaseStep testStep)
        {
            return this.stepCol.GetStepEqualUrl(contentType, dataOpeType, url, (UploadStep)curStep, (UploadStep)testStep);
        }

        protected override void InitialSteps()
        {
            // Clearing first makes a reload replace the tree rather than add a second copy of
            // every step.
            this.stepCol.Clear();
            Entity opeEntity = new Entity("sys_uploadOperate");
            // SysInfo is concatenated into the filter. All operate and step rows for it are read
            // once, and the recursive InitialSteps only filters these tables in memory.
            DataTable opesDt = opeEntity.FindDtByWhere("sysid=" + this.SysInfo + " and del=0");//加载sysId下的所有有效操作
          
            Entity stepEntity = new Entity("sys_uploadStep");
            DataTable stepDt = stepEntity.FindDtByWhere("sysid=" + this.SysInfo + "  and del=0");//加载sysId下的所有有效步骤
            // Root steps have parentId 0 and are built in sysid order, then indexNum order.
            DataRow[] rows = stepDt.Select("parentId=0", "sysid asc,indexNum asc");
            for (int i = 0; i < rows.Length; i++)
            {
                InitialSteps(stepDt, opesDt, rows[i], null);
            }
        }

        protected override BaseStep GetStepById(int stepId)
        {
            return this.stepCol.GetStepById(stepId);
        }

        /// <summary>
        /// 初始化客户上传操作
        /// </summary>
        /// <param name="ope"></param>
        protected override void InitialOpe(BaseOperate ope)
        {

            UploadOperate CusOpe = (UploadOperate)ope;
            // Each operate is initialised with the current browser and this run's data key. The
            // key must therefore be set by InitialBeforeUpload, or updated by UploadFinish, before
            // operates run.
            CusOpe.Initial(this.WB, this.uploadDataKey);
        }

        protected override void BeforeExcAfterExcFact(Exception ex, string excRs)
        {
            // Writes the run's outcome only if nothing has recorded it yet. Once it is recorded,
            // later calls go to the base hook; on the recording path the base hook is not called.
            if (!hasSaveUploadRs)
            {
                if (ex == null && excRs == null)
                {
                    // Success means both ex and excRs are null, and it is saved with a null error.
                    this.baseOperater.SetUploadEnd(this.CurDataOperate, this.DataOpeType, null, uploadDataKey);
                }
                else
                {
                    try
                    {
                        bool needUploadEnd = false;
                        string errInfo = null;
                        // The error text is chosen as follows. ex alone gives ex.Message; excRs
                        // alone gives excRs unless it equals STOPINFO; both together give excRs.
                        // excRs equal to STOPINFO with no ex saves nothing, though the flag below
                        // is still set.
                        if (ex != null && excRs == null)
                        {
                            needUploadEnd = true;
                            errInfo = ex.Message;
                        }
                        else if (ex == null && excRs != null && excRs != STOPINFO)
                        {
                            needUploadEnd = true;
                            errInfo = excRs;
                        }
                        else if (ex != null && excRs != null)
                        {
                            needUploadEnd = true;
                            errInfo = excRs;
                        }
                        if (needUploadEnd)
                        {
                            //如果没有保存或保存失败，保存上传失败结果记录
                            this.baseOperater.SetUploadEnd(this.CurDataOperate, this.DataOpeType, errInfo, uploadDataKey);
                        }
                    }
                    catch (Exception saveEx)
                    {
                        // A failure while saving is logged and swallowed, so the completion hook
                        // itself does not throw.
                        Log.WriteLog("保存上传失败结果记录时出现异常", saveEx);
                    }
                }
                // The flag is set even when nothing was saved, so a later call in the same run
                // goes to the base hook.
                this.hasSaveUploadRs = true;
            }
            else
            {
                base.BeforeExcAfterExcFact(ex, excRs);
            }
        }

        protected override void BeforeGotoNextStep(BaseStep curStep)
        {
            // Only a step marked IsEnd records the result. Reaching it writes the end record
            // through the operater and then finishes through AfterExcSafe: with the exception and
            // its message if the save failed, or with nulls on success.
            UploadStep curUploadStep = (UploadStep)curStep;
            if (!curUploadStep.IsEnd)
                return;
            try
            {
                //步骤执行完成
                this.baseOperater.SetUploadEnd(this.CurDataOperate, curUploadStep);
               
            }
            catch (Exception ex)
            {
                this.AfterExcSafe(ex, ex.Message);
                return;
            }
            this.AfterExcSafe(null, null);
        }

        protected override void SetAllOpeFinishBesidesOpe(BaseOperate besidesOpe)
        {
            // First the collection marks every step finished relative to the operate's step. Then
            // each operate listed directly in that step's ListOperate is marked finished, except
            // the one whose ID matches besidesOpe.
            UploadStep curUploadStep = (UploadStep)besidesOpe.Step;
            this.stepCol.SetAllStepFinish(
                this.ContentType, this.DataOpeType, curUploadStep);

            for (int i = 0; i < curUploadStep.ListOperate.Count; i++)
            {
                if (curUploadStep.ListOperate[i].ID != besidesOpe.ID)
                {
                    this.SetOperateFinish(curUploadStep.ListOperate[i]);
                }
            }
        }

        protected override void SetAllStepFinishBesidesStep(BaseStep besidesStep)
        {
            this.stepCol.SetAllStepFinish(this.ContentType, this.DataOpeType, (UploadStep)besidesStep);
        }


        public override BaseStep GetStepByUrl(ContentTypeEnum contentType, DataOpeType dataOpeType, string aimUrl)
        {
            // Looks up the step by URL alone, passing null for both the current and the test step.
            return this.stepCol.GetStepEqualUrl(contentType, dataOpeType, aimUrl, null, null);
        }


        public override IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            return this.stepCol.GetStepOfTopLevel(contentType, dataOpeType);
        }


        protected override IList<BaseStep> GetSteps(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, BaseStep lastAutoExcStep)
        {
            return this.stepCol.GetSteps(dataType, dataOpeType, url, lastAutoExcStep);
        }
    }
}
