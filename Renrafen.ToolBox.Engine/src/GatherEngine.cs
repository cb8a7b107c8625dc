/*
 * Builds a tree of gather steps and their nested operates from the sys_gatherStep and
 * sys_gatherOperate tables, and runs them through the base engine to collect values from pages
 * into an in-memory DataSet. The constructor loads the step tree into a shared step collection,
 * which the base-class hooks then query by URL, id or level. Each public Gather or Test entry
 * point first resets the shop, the condition dictionary, the result DataSet and the operater
 * flags, then hands control to Exc. After every operate, VtAfterOperate checks the operate's
 * condition code, may ask the operater to save the step's data, and writes the operate's result
 * into a table keyed by step and parent operate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine {
    public class GatherEngine : BaseEngine {
        /// <summary>
        /// Every step loaded for the current SysInfo, top-level and child steps alike; filled by
        /// InitialSteps and cleared again before each reload and on dispose.
        /// </summary>
        private GatherStepCollection stepCol;
        /// <summary>
        /// Same operater passed to the base constructor; kept here so the engine can set
        /// IfExcuteGatherOpe and GatherConditionDic on it before each run and call SavaGatherData
        /// after the last gather operate of a record.
        /// </summary>
        private BaseOperater baseOperater;
        /// <summary>
        /// Condition codes for the current run, looked up by NeedContinueGather; every entry point
        /// replaces it before Exc runs.
        /// </summary>
        private GatherConditionDictionary gatherConditionDic;
        /// <summary>
        /// Set by each entry point; when false, VtAfterOperate never calls SavaGatherData, though
        /// values are still written into GatherData.
        /// </summary>
        private bool autoSaveGatherGata;

        public GatherEngine(BaseOperater baseOperater)
            : base(baseOperater) {
            // baseOperater and stepCol must both be set before InitialSteps runs, because
            // InitialSteps clears stepCol and fills it again.
            this.baseOperater = baseOperater;
            stepCol = new GatherStepCollection();
            this.GatherData = new DataSet();
            InitialSteps();
        }
        /// <summary>
        /// Copies every column of the row into a new Entity under the same column name, so the
        /// typed getters (GetInt, GetBoolean, GetStringNull) can be used on DataTable rows.
        /// </summary>
        private Entity GetEntity(string tableName, DataTable dt, DataRow row) {
            Entity entity = new Entity(tableName);
            foreach (DataColumn dc in dt.Columns) {
                entity.SetValue(dc.ColumnName, row[dc]);
            }
            return entity;
        }
        /// <summary>
        /// Builds a step, links it to its parent only when one is given (top-level steps keep no
        /// Parent), and registers it in stepCol so the lookup overrides can find it later.
        /// </summary>
        private GatherStep AddStep(int id, string name, int parentId, int parentOpeId, ContentTypeEnum type, DataOpeType dataOpeType, string url, bool fullUrl, int overTimeDefaultStep, GatherStep parent, int opeAfterStepLoaded, bool downloadFrames,
            bool downloadImage, bool clearCache) {
            GatherStep step = new GatherStep(SysInfo, id, name, parentId, parentOpeId, type, dataOpeType, url, fullUrl, overTimeDefaultStep, opeAfterStepLoaded, downloadFrames, downloadImage, clearCache);
            if (parent != null) {
                step.Parent = parent;
            }
            stepCol.Add(step);
            return step;
        }
        /// <summary>
        /// Loads, depth first, every operate of parentStep whose parentOpeId equals parentOpe's ID,
        /// in indexNum order, and attaches each one to its parent through AddChildOpe. These nested
        /// operates are not added to the step's ListOperate here, so they can be reached only
        /// through their parent operate.
        /// </summary>
        private void LoadChildOpes(DataTable opeDt, GatherStep parentStep, GatherOperate parentOpe) {
            // Rows come from the opeDt already loaded in memory, so each level of nesting is a
            // DataTable.Select and not a new query; for example, step 5 with parent operate 12
            // uses the filter "stepid=5 and parentOpeId=12".
            DataRow[] rowsChildOpes = opeDt.Select("stepid=" + parentStep.ID + " and parentOpeId=" + parentOpe.ID, "indexNum asc");
            for (int i = 0; i < rowsChildOpes.Length; i++) {
                Entity opeChild = GetEntity("sys_gatherOperate", opeDt, rowsChildOpes[i]);
                OperateTypeEnum operateTypeChild = OperateTypeGetter.GetOperateType(opeChild["operateType"]);
                DesElementPosEnum posChild = DesElementPosGetter.GetDesElementPos(opeChild["desElementPos"]);
                GatherOperate opeChildAdd =
                    new GatherOperate(parentStep, opeChild.GetInt("id"),
                                        opeChild.GetStringNull("name"), opeChild.GetStringNull("cssSelection"),
                                        operateTypeChild, opeChild.GetStringNull("frame"),
                                        opeChild.GetBoolean("manualChangeOpeState"), opeChild.GetInt("gatherContentId"),
                                        opeChild.GetStringNull("defaultValue"), opeChild.GetInt("gatherDataType"),
                                        opeChild.GetInt("pos"), opeChild.GetStringNull("property"),
                                        opeChild.GetStringNull("prefix"), opeChild.GetStringNull("suffix"),
                                        opeChild.GetBoolean("goToOtherStep"), opeChild.GetBoolean("fixExist"),
                                        posChild, opeChild.GetInt("finishFollowBrother"), opeChild.GetBoolean("gatherFromParent"),
                                        opeChild.GetInt("parentLevels"), opeChild.GetBoolean("waitToExcOther"), opeChild.GetInt("customPos"),
                                        opeChild.GetStringNull("customErrInfo"), opeChild.GetBoolean("needReplacePro"),
                                        opeChild.GetStringNull("replaceProName"), opeChild.GetStringNull("replaceProText"),
                                        opeChild.GetBoolean("needReplaceEvent"), opeChild.GetStringNull("replaceEventName"),
                                        opeChild.GetStringNull("replaceEventMethod"), opeChild.GetBoolean("keyInSelected"),
                                        opeChild.GetInt("keyType"), opeChild.GetStringNull("keyCustom"),
                                        opeChild.GetInt("inOneTrWithOpe"), opeChild.GetInt("maxCount"),
                                        opeChild.GetBoolean("gatherAccordingIndex"), opeChild.GetBoolean("isExcRs"),
                                        opeChild.GetStringNull("judgeCondition"), opeChild.GetBoolean("isFinishWhenErr"),
                                        opeChild.GetBoolean("isFinishWhenSuc"), opeChild.GetStringNull("conditionCode"),
                                        opeChild.GetBoolean("gatherWithRegular"), opeChild.GetInt("groupIndex"));
                parentOpe.AddChildOpe(opeChildAdd);
                // Recurses with the new operate as parent, so its whole subtree is attached before
                // the next sibling is built.
                LoadChildOpes(opeDt, parentStep, opeChildAdd);
            }
        }
        /// <summary>
        /// Builds one step from stepRow, then its top-level operates (parentOpeId=0) with their
        /// subtrees, and finally each child step (parentId equal to this step's id) by recursing
        /// with this step as parent. The result is a pre-order build in which siblings at every
        /// level keep indexNum order.
        /// </summary>
        private void InitialSteps(DataTable stepDt, DataTable opeDt, DataRow stepRow, GatherStep parent) {
            Entity stepEntity = GetEntity("sys_gatherStep", stepDt, stepRow);
            ContentTypeEnum contentType = ContentTypeGetter.GetContentType(stepEntity["contentType"]);
            string stepUrl = stepEntity.GetStringNull("url");
            bool stepUrlFullMatch = stepEntity.GetBoolean("urlFullMatch");
            int stepId = stepEntity.GetInt("id");
            Entity curOpe = null;
            GatherOperate curOpeObj = null;
            GatherStep curStep = AddStep(stepId, stepEntity.GetString("name"),
                                          stepEntity.GetInt("parentId"),
                                          stepEntity.GetInt("parentOpeId"),
                                          contentType,
                                          DataOpeTypeGetter.GetDataOpeType(contentType, OpeTypeEnum.Download, stepEntity.GetInt("dataOpeType")),
                                          stepUrl, stepUrlFullMatch,
                                          stepEntity.GetInt("overTimeDefaultStep"),
                                          parent,
                                          stepEntity.GetInt("opeAfterStepLoaded"),
                                          stepEntity.GetBoolean("downloadFrames"),
                                          stepEntity.GetBoolean("downloadImage"),
                                          stepEntity.GetBoolean("clearCache"));
            // Only operates with parentOpeId 0 go into the step's own operate list; nested ones
            // are picked up by LoadChildOpes from the returned operate.
            DataRow[] rowsOpe = opeDt.Select("stepid=" + stepId + " and parentOpeId=0", "indexNum asc");
            for (int i = 0; i < rowsOpe.Length; i++) {
                curOpe = GetEntity("sys_gatherOperate", opeDt, rowsOpe[i]);
                OperateTypeEnum operateType = OperateTypeGetter.GetOperateType(curOpe["operateType"]);
                DesElementPosEnum pos = DesElementPosGetter.GetDesElementPos(curOpe["desElementPos"]);
                // AddOperateToStep takes operateType before cssSelection, which is the reverse of
                // the GatherOperate constructor order used in LoadChildOpes.
                curOpeObj =
                   curStep.AddOperateToStep(curOpe.GetInt("id"),
                                        curOpe.GetStringNull("name"), operateType, curOpe.GetStringNull("cssSelection"),
                                        curOpe.GetStringNull("frame"),
                                        curOpe.GetBoolean("manualChangeOpeState"), curOpe.GetInt("gatherContentId"),
                                        curOpe.GetStringNull("defaultValue"), curOpe.GetInt("gatherDataType"),
                                        curOpe.GetInt("pos"), curOpe.GetStringNull("property"),
                                        curOpe.GetStringNull("prefix"), curOpe.GetStringNull("suffix"),
                                        curOpe.GetBoolean("goToOtherStep"), curOpe.GetBoolean("fixExist"),
                                        pos, curOpe.GetInt("finishFollowBrother"), curOpe.GetBoolean("gatherFromParent"),
                                        curOpe.GetInt("parentLevels"), curOpe.GetBoolean("waitToExcOther"), curOpe.GetInt("customPos"),
                                        curOpe.GetStringNull("customErrInfo"), curOpe.GetBoolean("needReplacePro"),
                                        curOpe.GetStringNull("replaceProName"), curOpe.GetStringNull("replaceProText"),
                                        curOpe.GetBoolean("needReplaceEvent"), curOpe.GetStringNull("replaceEventName"),
                                        curOpe.GetStringNull("replaceEventMethod"), curOpe.GetBoolean("keyInSelected"),
                                        curOpe.GetInt("keyType"), curOpe.GetStringNull("keyCustom"),
                                        curOpe.GetInt("inOneTrWithOpe"), curOpe.GetInt("maxCount"),
                                        curOpe.GetBoolean("gatherAccordingIndex"), curOpe.GetBoolean("isExcRs"),
                                        curOpe.GetStringNull("judgeCondition"), curOpe.GetBoolean("isFinishWhenErr"),
                                        curOpe.GetBoolean("isFinishWhenSuc"), curOpe.GetStringNull("conditionCode"),
                                        curOpe.GetBoolean("gatherWithRegular"), curOpe.GetInt("groupIndex"));
                LoadChildOpes(opeDt, curStep, curOpeObj);
            }
            //加载子步骤
            DataRow[] rowsStep = stepDt.Select("parentId=" + stepId, "indexNum asc");
            for (int i = 0; i < rowsStep.Length; i++) {
                // Passing curStep as parent makes AddStep link the child step to it.
                InitialSteps(stepDt, opeDt, rowsStep[i], curStep);
            }
        }
        /// <summary>
        /// Gathers every condition defined for the content type into a new dictionary; when there
        /// are none, the empty dictionary is returned, and NeedContinueGather then lets every
        /// operate pass.
        /// </summary>
        private GatherConditionDictionary GetConditionDictionary(ContentTypeEnum contentType, int taskId) {
            GatherConditionDictionary gatherConditionDic = new GatherConditionDictionary();
            IList<GatherCondition> list = GatherConditionGetter.GetList(contentType);
            if (list.Count <= 0) {
                return gatherConditionDic;
            }
            for (int i = 0; i < list.Count; i++) {
                gatherConditionDic.Add(list[i]);
            }
            return gatherConditionDic;
        }
        /// <summary>
        /// Collected results of the current run, one DataTable per step and parent-operate pair;
        /// each entry point replaces it with a new empty DataSet, so a run's data lasts only until
        /// the next call.
        /// </summary>
        public DataSet GatherData { get; private set; }
        #region 采集数据
        /// <summary>
        /// Finds or creates the table for the operate's group and makes sure it has a string column
        /// for each name from GetColumnNamesOfOpe. The table name joins the step id and the parent
        /// operate id, with 0 for a top-level operate: step 5 under operate 12 gives
        /// "step:5;parentOpeId:12", and a top-level operate of step 5 gives "step:5;parentOpeId:0".
        /// All operates that share a parent therefore write into one table.
        /// </summary>
        private DataTable GetGatherDataTable(GatherOperate ope, DataSet dsGatherData) {
            string tableName = "step:" + ope.Step.ID + ";parentOpeId:";
            if (ope.ParentOpe == null) {
                tableName += "0";
            }
            else {
                tableName += ope.ParentOpe.ID;
            }
            DataTable dtGatherData = null;
            if (dsGatherData.Tables.Contains(tableName)) {
                dtGatherData = dsGatherData.Tables[tableName];
            }
            else {
                dtGatherData = new DataTable(tableName);
                dsGatherData.Tables.Add(dtGatherData);
            }
            IList<string> listColName = GetColumnNamesOfOpe(ope);
            string column = null;
            for (int i = 0; i < listColName.Count; i++) {
                column = listColName[i];
                if (!dtGatherData.Columns.Contains(column)) {
                    DataColumn colName = new DataColumn(column, typeof(string));
                    dtGatherData.Columns.Add(colName);
                }
            }
            return dtGatherData;
        }
        /// <summary>
        /// With no OperateContent the single column is "column" plus the operate's Index, for
        /// example "column3". Otherwise the content Code is used, and when both Tablename and
        /// Fieldname are set a second name is added, lowercased and trimmed: Tablename " Product "
        /// and Fieldname "Title" give "product:title".
        /// </summary>
        private IList<string> GetColumnNamesOfOpe(GatherOperate ope) {
            IList<string> listColName = new List<string>();
            OperateContent ocInfo = ope.OperateContent;
            if (ocInfo == null) {
                listColName.Add("column" + ope.Index);
            }
            else {
                listColName.Add(ocInfo.Code);
                if (!string.IsNullOrEmpty(ocInfo.Fieldname) && !string.IsNullOrEmpty(ocInfo.Tablename)) {
                    listColName.Add(ocInfo.Tablename.ToLower().Trim() + ":" + ocInfo.Fieldname.ToLower().Trim());
                }
            }
            return listColName;
        }
        /// <summary>
        /// Puts the operate's result into a row of its group table, with one row per record. When
        /// needGather is true, the first gather operate of a record, or any operate on an empty
        /// table, starts a new row, and later operates fill the last row. When needGather is false,
        /// the last row is removed unless this is the first gather operate or the table is empty,
        /// and nothing is written.
        /// </summary>
        private void SetGatherDataToDs(GatherOperate ope, DataTable dtGatherData, bool needGather) {
            DataRow row = null;
            if (needGather) {
                if (ope.IsFirstGatherOperate || dtGatherData.Rows.Count <= 0) {
                    row = dtGatherData.NewRow();
                    dtGatherData.Rows.Add(row);
                }
                else {
                    row = dtGatherData.Rows[dtGatherData.Rows.Count - 1];
                }
            }
            else {
                if (!ope.IsFirstGatherOperate && dtGatherData.Rows.Count > 0) {
                    // Removes the partly filled row of the record whose condition failed, so
                    // values that earlier operates wrote for it do not remain.
                    dtGatherData.Rows.RemoveAt(dtGatherData.Rows.Count - 1);
                }
                return;
            }
            IList<string> listColName = GetColumnNamesOfOpe(ope);
            string column = null;
            for (int i = 0; i < listColName.Count; i++) {
                column = listColName[i];
                // Columns are checked again here, since the table may have gained this operate's
                // columns only through GetGatherDataTable; a missing one is added as a string
                // column.
                if (!dtGatherData.Columns.Contains(column)) {
                    DataColumn colName = new DataColumn(column, typeof(string));
                    dtGatherData.Columns.Add(colName);
                }
                // Every column name for this operate gets the same OpeResult, so the Code column
                // and the "table:field" column always hold equal values.
                row[column] = ope.OpeResult;
            }
        }
        #endregion
        #region 公有方法
        /// <summary>
        /// 适用于采集
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="shopId"></param>
        /// <param name="contentType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="downloadTaskId"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, int downloadTaskId, bool autoSaveGatherGata) {
            this.Shop = ShopGetter.GetShopById(shopId);
            GatherConditionDictionary dic = GetConditionDictionary(contentType, downloadTaskId);
            this.gatherConditionDic = dic;
            this.GatherData = new DataSet();
            this.baseOperater.IfExcuteGatherOpe = true;
            this.autoSaveGatherGata = autoSaveGatherGata;
            // The operater gets the same dictionary instance that the engine uses in
            // NeedContinueGather.
            this.baseOperater.GatherConditionDic = dic;
            this.AutoStopWhenAlertInfo = false;
            Exc(wb, shopId, contentType, dataOpeType, false);
        }
        /// <summary>
        /// 适用于采集
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="contentType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="downloadTaskId"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, int downloadTaskId, bool autoSaveGatherGata) {
            // Same as the browser overload, with a null browser passed to Exc.
            Gather(null, shopId, contentType, dataOpeType, downloadTaskId, autoSaveGatherGata);
        }

        /// <summary>
        /// Runs a gather for a shop built from a sys id and an account rather than loaded by id. A
        /// null conditionDic is replaced by an empty dictionary, so every condition check passes.
        /// The shop id passed to Exc is read back from the created Shop.
        /// </summary>
        public void GatherBySys(int sysId, string shopAcount, ContentTypeEnum contentType, DataOpeType dataOpeType, GatherConditionDictionary conditionDic, bool autoSaveGatherGata) {
            this.Shop = ShopGetter.CreateShopBySysId(sysId, shopAcount);
            if (conditionDic == null) {
                conditionDic = new GatherConditionDictionary();
            }
            this.gatherConditionDic = conditionDic;
            this.GatherData = new DataSet();
            this.baseOperater.IfExcuteGatherOpe = true;
            this.autoSaveGatherGata = autoSaveGatherGata;
            this.baseOperater.GatherConditionDic = conditionDic;
            this.AutoStopWhenAlertInfo = false;
            Exc(null, Shop.GetInt("id"), contentType, dataOpeType, false);
        }

        /// <summary>
        /// 适用于采集
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="shopId"></param>
        /// <param name="contentType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="conditionDic"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, GatherConditionDictionary conditionDic, bool autoSaveGatherGata) {
            this.Shop = ShopGetter.GetShopById(shopId);
            this.gatherConditionDic = conditionDic;
            this.GatherData = new DataSet();
            this.autoSaveGatherGata = autoSaveGatherGata;
            this.baseOperater.IfExcuteGatherOpe = true;
            this.baseOperater.GatherConditionDic = conditionDic;
            this.AutoStopWhenAlertInfo = false;
            Exc(wb, shopId, contentType, dataOpeType, false);
        }
        /// <summary>
        /// 适用于采集
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="contentType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="conditionDic"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, GatherConditionDictionary conditionDic, bool autoSaveGatherGata) {
            // Same as the browser overload, with a null browser.
            Gather(null, shopId, contentType, dataOpeType, conditionDic, autoSaveGatherGata);
        }

        /// <summary>
        /// 适用于测试采集
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="shopId"></param>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="aimUrl"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool autoSaveGatherGata) {
            // Starts a test gather at aimUrl with manual operations not allowed.
            Gather(wb, shopId, dataType, dataOpeType, aimUrl, autoSaveGatherGata, false);
        }

        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool autoSaveGatherGata, bool allowManualOpe) {
            // Adds ifExcuteGatherOpe as true, so gather operates run during the test.
            Gather(wb, shopId, dataType, dataOpeType, aimUrl, autoSaveGatherGata, allowManualOpe, true);
        }

        /// <summary>
        /// Runs from the step matching aimUrl with an empty condition dictionary, so
        /// NeedContinueGather passes every operate. Passing ifExcuteGatherOpe false blocks saving
        /// in VtAfterOperate, but values are still written into GatherData.
        /// </summary>
        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool autoSaveGatherGata, bool allowManualOpe, bool ifExcuteGatherOpe) {
            this.Shop = ShopGetter.GetShopById(shopId);
            this.gatherConditionDic = new GatherConditionDictionary();
            this.GatherData = new DataSet();
            this.baseOperater.IfExcuteGatherOpe = ifExcuteGatherOpe;
            this.autoSaveGatherGata = autoSaveGatherGata;
            this.baseOperater.GatherConditionDic = this.gatherConditionDic;
            this.AutoStopWhenAlertInfo = false;
            Exc(wb, shopId, dataType, dataOpeType, aimUrl, allowManualOpe);
        }

        /// <summary>
        /// 适用于测试采集
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="aimUrl"></param>
        /// <param name="autoSaveGatherGata">是否自动保存采集数据</param>
        public void Gather(int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool autoSaveGatherGata) {
            // Same as the browser overload, with a null browser.
            Gather(null, shopId, dataType, dataOpeType, aimUrl, autoSaveGatherGata);
        }
        /// <summary>
        /// 适用于测试
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="shopId"></param>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        public void TestExcuteAllStep(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType) {
            this.gatherConditionDic = new GatherConditionDictionary();
            this.GatherData = new DataSet();
            this.autoSaveGatherGata = false;
            this.baseOperater.IfExcuteGatherOpe = false;
            this.baseOperater.GatherConditionDic = gatherConditionDic;
            Shop = ShopGetter.GetShopById(shopId);
            Exc(wb, shopId, dataType, dataOpeType, false);
        }

        /// <summary>
        /// Runs one operate from its entity for testing, and its child operates when needTestChild
        /// is set. The entity's Name must equal sys_gatheroperate, case ignored. Any exception,
        /// including the one thrown for a wrong entity, goes to ExcError and does not reach the
        /// caller.
        /// </summary>
        public void TestExcuteOpe(MyWebBrowser wb, int shopId, Renrafen.CommonUtil.EntityCustom opeEntity, bool needTestChild) {
            try {
                if (opeEntity.Name.ToLower() != "sys_gatheroperate") {
                    throw new SysEngineException(OpeTypeEnum.Download, "参数必须是表sys_gatheroperate的实体数据");
                }
                Shop = ShopGetter.GetShopById(shopId);
                this.autoSaveGatherGata = false;
                gatherConditionDic = new GatherConditionDictionary();
                this.GatherData = new DataSet();
                TestExcOpe(wb, shopId, opeEntity, needTestChild);
            }
            catch (Exception ex) {
                ExcError(ex);
            }
        }
        /// <summary>
        /// Navigates to the step given as an entity for testing. The entity's Name must equal
        /// sys_gatherstep, case ignored. Failures go to ExcError, the same as in TestExcuteOpe.
        /// </summary>
        public void TestNavigateToStep(MyWebBrowser wb, int shopId, Renrafen.CommonUtil.EntityCustom stepEntity, bool needTestChild) {
            try {
                if (stepEntity.Name.ToLower() != "sys_gatherstep") {
                    throw new Exception("参数stepEntity必须是表sys_gatherstep的实体数据");
                }
                Shop = ShopGetter.GetShopById(shopId);
                gatherConditionDic = new GatherConditionDictionary();
                GatherData = new DataSet();
                autoSaveGatherGata = false;
                TestNavToStep(wb, shopId, stepEntity, needTestChild);
            }
            catch (Exception ex) {
                ExcError(ex);
            }
        }
        #endregion
        /// <summary>
        /// Empties stepCol before disposing it.
        /// </summary>
        protected override void VtDispose() {
            stepCol.Clear();
            stepCol.Dispose();
        }
        protected override void ClearStepOperateState(ContentTypeEnum contentType, DataOpeType dataOpeType) {
            stepCol.ClearStepOperateState(contentType, dataOpeType);
        }

        /// <summary>
        /// The casts require curStep and testStep to be GatherStep instances or null; any other
        /// BaseStep type throws InvalidCastException.
        /// </summary>
        protected override BaseStep GetStepCanOperate(ContentTypeEnum contentType, DataOpeType dataOpeType, BaseStep curStep, BaseStep testStep) {
            return stepCol.GetStepCanOperate(contentType, dataOpeType, (GatherStep)curStep, (GatherStep)testStep);
        }
        /// <summary>
        /// Returns true, letting gathering go on, for any operate that has no OperateContent or is
        /// not a GatherData operate, has no condition code, or has a code that is not in the
        /// current dictionary. Only when the code is found does the result depend on whether the
        /// condition accepts the operate's OpeResult. A GatherData operate with content is cast to
        /// GatherOperate to read its code.
        /// </summary>
        protected override bool NeedContinueGather(BaseOperate ope) {
            if (ope.OperateContent == null || ope.OperateType != OperateTypeEnum.GatherData) {
                return true;
            }
            GatherOperate gatherOpe = (GatherOperate)ope;
            string conditionCode = gatherOpe.ConditionCode;
            //未指定条件
            if (string.IsNullOrEmpty(conditionCode)) {
                return true;
            }
            //条件码不存在于字典
            if (!gatherConditionDic.ContainsKey(conditionCode)) {
                return true;
            }
            return gatherConditionDic[conditionCode].IfAccordWithCondition(ope.OpeResult);
        }
        /// <summary>
        /// 保存采集数据，并记录到采集结果
        /// </summary>
        protected override void VtAfterOperate(BaseOperate ope) {
            bool needContinueGather = NeedContinueGather(ope);
            GatherStep gatherStep = (GatherStep)ope.Step;
            //保存采集数据
            if (needContinueGather && baseOperater.IfExcuteGatherOpe &&
                autoSaveGatherGata && ope.IsLastGatherOperate
                && ope.Step.DataType != ContentTypeEnum.BaseData
                && ope.Step.DataType != ContentTypeEnum.DataSort
                && ope.Step.DataType != ContentTypeEnum.SortProperty
                && ope.Step.DataType != ContentTypeEnum.SpecificPrd
                && ope.Step.DataType != ContentTypeEnum.AutCode) {
                // For Product steps, an operate whose content is a product property does not
                // trigger a save; for other content types the property flag is not checked here.
                if (ope.Step.DataType != ContentTypeEnum.Product
                    || ope.OperateContent == null || !ope.OperateContent.IsPrdProperty) {
                    // This save runs before the current operate's value is added to GatherData
                    // below.
                    baseOperater.SavaGatherData(gatherStep);
                }
            }
            //给采集数据赋值
            if (ope.OperateType == OperateTypeEnum.GatherData) {
                GatherOperate opeCur = ope as GatherOperate;
                // The group table and its columns are created even when the operate found nothing,
                // so GatherData gains the table shape whatever the result.
                DataTable dtGatherData = GetGatherDataTable(opeCur, GatherData);
                // With a TotalCount of 0, no row is added or removed for this operate.
                if (ope.TotalCount > 0) {
                    SetGatherDataToDs(opeCur, dtGatherData, needContinueGather);
                }
            }
        }
        protected override BaseStep GetStepEqualUrl(ContentTypeEnum contentType, DataOpeType dataOpeType, string url, BaseStep curStep, BaseStep testStep) {
            return stepCol.GetStepEqualUrl(contentType, dataOpeType, url, (GatherStep)curStep, (GatherStep)testStep);
        }
        /// <summary>
        /// Rebuilds the whole step tree. Two queries load all non-deleted operates and steps for
        /// SysInfo into memory, and top-level steps (parentId=0), ordered by sysid then indexNum,
        /// are each expanded recursively through the private InitialSteps. stepCol is cleared
        /// first, so calling this again replaces the tree and does not add to it.
        /// </summary>
        protected override void InitialSteps() {
            stepCol.Clear();
            Entity ope2 = new Entity("sys_gatherOperate");
            DataTable dtOpe = ope2.FindDtByWhere("del=0 and sysid=" + SysInfo);
            Entity step2 = new Entity("sys_gatherStep");
            DataTable dtStep = step2.FindDtByWhere("del=0 and sysid=" + SysInfo);
            DataRow[] rowsStep = dtStep.Select("parentId=0", "sysid asc,indexNum asc");
            for (int i = 0; i < rowsStep.Length; i++) {
                InitialSteps(dtStep, dtOpe, rowsStep[i], null);
            }
        }
        protected override BaseStep GetStepById(int stepId) {
            return stepCol.GetStepById(stepId);
        }

        /// <summary>
        /// Calls only the base implementation.
        /// </summary>
        protected override void InitialOpe(BaseOperate ope) {
            base.InitialOpe(ope);
        }

        /// <summary>
        /// Calls only the base implementation.
        /// </summary>
        protected override void BeforeGotoNextStep(BaseStep curStep) {
            base.BeforeGotoNextStep(curStep);
        }
        /// <summary>
        /// Passes the step to SetAllStepFinish on the collection, then marks each operate in the
        /// step's ListOperate as finished except the one whose ID matches besidesOpe. Nested child
        /// operates are not in ListOperate and are not visited by this loop.
        /// </summary>
        protected override void SetAllOpeFinishBesidesOpe(BaseOperate besidesOpe) {
            GatherStep step = (GatherStep)besidesOpe.Step;
            stepCol.SetAllStepFinish(this.ContentType, this.DataOpeType, step);
            for (int i = 0; i < step.ListOperate.Count; i++) {
                if (step.ListOperate[i].ID != besidesOpe.ID) {
                    SetOperateFinish(step.ListOperate[i]);
                }
            }
        }
        protected override void SetAllStepFinishBesidesStep(BaseStep besidesStep) {
            stepCol.SetAllStepFinish(this.ContentType, this.DataOpeType, (GatherStep)besidesStep);
        }

        /// <summary>
        /// Calls only the base implementation.
        /// </summary>
        protected override void BeforeExcAfterExcFact(Exception ex, string excRs) {
            base.BeforeExcAfterExcFact(ex, excRs);
        }
        /// <summary>
        /// Looks up a step by URL with no current or test step, using the shared collection built
        /// at construction.
        /// </summary>
        public override BaseStep GetStepByUrl(ContentTypeEnum contentType, DataOpeType dataOpeType, string aimUrl) {
            return this.stepCol.GetStepEqualUrl(contentType, dataOpeType, aimUrl, null, null);
        }

        public override IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum contentType, DataOpeType dataOpeType) {
            return stepCol.GetStepOfTopLevel(contentType, dataOpeType);
        }
        protected override IList<BaseStep> GetSteps(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, BaseStep lastAutoExcStep) {
            return stepCol.GetSteps(dataType, dataOpeType, url, lastAutoExcStep);
        }
    }
    /// <summary>
    /// Gather-specific operate; it passes every setting except conditionCode to BaseOperate and
    /// keeps that code for NeedContinueGather.
    /// </summary>
    public class GatherOperate : BaseOperate {
        internal GatherOperate(GatherStep step, int id, string name, string cssSelection, OperateTypeEnum operateType, string frame,
            bool manualChangeOpeState, int gatherContentId, string defaultValue, int gatherDataType, int pos,
            string property, string prefix, string suffix, bool goToOtherStep, bool fixExist, DesElementPosEnum desPos,
            int finishFollowBrother, bool gatherFromParent, int parentLevels, bool waitToExcOther, int customPos, string customErrInfo,
            bool needReplacePro, string replaceProName, string replaceProText,
            bool needReplaceEvent, string replaceEventName, string replaceEventMethod, bool keyInSelected, int keyType, string keyCustom, int inOneTrWithOpe,
            int maxCount, bool gatherAccordingIndex, bool isExcRs,
            string judgeCondition, bool isFinishWhenErr, bool isFinishWhenSuc, string conditionCode, bool gatherWithRegular, int groupIndex)
            : base(step, id, name, cssSelection, operateType, frame, manualChangeOpeState, gatherContentId, defaultValue, gatherDataType, pos,
            property, prefix, suffix, goToOtherStep, fixExist, desPos,
            finishFollowBrother, gatherFromParent, parentLevels, waitToExcOther, customPos, customErrInfo, needReplacePro,
            replaceProName, replaceProText, needReplaceEvent, replaceEventName, replaceEventMethod, keyInSelected, keyType, keyCustom, inOneTrWithOpe,
            maxCount, gatherAccordingIndex, isExcRs, judgeCondition,
            isFinishWhenErr, isFinishWhenSuc, gatherWithRegular, groupIndex) {
            this.ConditionCode = conditionCode;
        }
        public override string OpeTypeName {
            get {
                return "采集";
            }
        }
        /// <summary>
        /// 不需要进一步细分操作类型
        /// </summary>
        public override bool IsSimpleOperate {
            get {
                if (OperateType == OperateTypeEnum.SelectSort) {
                    return false;
                }
                if (OperateType == OperateTypeEnum.GatherData
                    && (Step.DataType == ContentTypeEnum.BaseData || Step.DataType == ContentTypeEnum.DataSort
                    ||
                    Step.DataType == ContentTypeEnum.SortProperty
                    || (Step.DataType == ContentTypeEnum.Product && OperateContent != null && this.OperateContent.IsPrdProperty)
                    || (Step.DataType == ContentTypeEnum.SpecificPrd && OperateContent != null && this.OperateContent.IsPrdProperty))) {
                    return false;
                }
                if (OperateType == OperateTypeEnum.GatherData && DataType == 1) {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 条件采集代码
        /// </summary>
        public string ConditionCode { get; private set; }
    }
    /// <summary>
    /// Step type whose operates are GatherOperate; construction is passed straight to BaseStep.
    /// </summary>
    public class GatherStep : BaseStep {
        public GatherStep(int sysId, int id, string name, int parentId, int parentOpeId, ContentTypeEnum dataType, DataOpeType dataOpeType, string url, bool urlFullMatch,
            int overTimeDefaultStep, int opeAfterStepLoaded, bool downloadFrames, bool downloadImage, bool clearCache)
            : base(sysId, id, name, parentId, parentOpeId, dataType, dataOpeType, url, urlFullMatch, overTimeDefaultStep, opeAfterStepLoaded, downloadFrames, downloadImage, clearCache) {

        }

        public override string OpeTypeName {
            get {
                return "采集";
            }
        }
        /// <summary>
        /// Creates a top-level operate owned by this step and appends it to ListOperate, so list
        /// order follows call order; InitialSteps calls it in indexNum order. Note that operateType
        /// comes before cssSelection here, but after it in the GatherOperate constructor, and the
        /// call below keeps that mapping.
        /// </summary>
        public GatherOperate AddOperateToStep(int id, string name, OperateTypeEnum oprateType, string cssSelection, string frame, bool manualChangeOpeState, int gatherContentId, string defaultValue, int gatherDataType, int pos, string property, string prefix,
                                              string suffix, bool goToOtherStep, bool fixExist, DesElementPosEnum desPos, int finishFollowBrother, bool gatherFromParent, int parentLevels,
                                              bool waitToExcOther, int customPos, string customErrInfo, bool needReplacePro, string replaceProName, string replaceProText, bool needReplaceEvent, string replaceEventName,
                                              string replaceEventMethod, bool keyInSelected, int keyType,
                                              string keyCustom, int inOneTrWithOpe, int maxCount, bool gatherAccordingIndex, bool isExcRs,
                                              string judgeCondition, bool isFinishWhenErr, bool isFinishWhenSuc, string conditionCode, bool gatherWithRegular, int groupIndex) {
            GatherOperate ope = new GatherOperate(this, id, name, cssSelection, oprateType, frame, manualChangeOpeState, gatherContentId, defaultValue, gatherDataType, pos, property, prefix,
                                                 suffix, goToOtherStep, fixExist, desPos, finishFollowBrother, gatherFromParent, parentLevels,
                                                 waitToExcOther, customPos, customErrInfo, needReplacePro, replaceProName, replaceProText, needReplaceEvent, replaceEventName,
                                                 replaceEventMethod, keyInSelected, keyType, keyCustom, inOneTrWithOpe, maxCount,
                                                 gatherAccordingIndex, isExcRs, judgeCondition, isFinishWhenErr,
                                                 isFinishWhenSuc, conditionCode, gatherWithRegular, groupIndex);
            ListOperate.Add(ope);
            return ope;
        }
    }
}
