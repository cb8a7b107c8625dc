/*
 * Runs one configured operation at a time against the embedded web browser, choosing the action
 * from the current operation's type: clicking, gathering text or images, typing or uploading
 * values, judging, navigating, paging, or capturing a verification code. Gathered values go into
 * the current step's TmpData under the content code and into the operation's OpeResult, where
 * later operations, the judge and SavaGatherData read them. Subclasses supply site-specific
 * behaviour through virtual hooks. The bool hooks return false to let the default action run, and
 * some others throw until overridden.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using System.Collections.Generic;
using Renrafen.ToolBox.Engine.Service;
using System.IO;
using System.Windows.Forms;
using csExWB;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    /// <summary>
    /// 电商工具操作类的父类
    /// </summary>
    public class ParentOperater : BaseOperater
    {
        protected ParentOperater(int sysId)
            : base(sysId)
        {
        }

        /// <summary>
        /// 执行当前操作
        /// </summary>
        protected sealed override Exception VtExcOperateFact()
        {
            // Any exception raised by the chosen action is caught and returned, so a null return
            // means the operation either ran or was deliberately skipped.
            try
            {
                BaseOperate curOpe = base.CurOpe;
                OperateContent curOpeContent = curOpe.OperateContent;
                // Nothing is done when there is no work (TotalCount zero or less), when the type
                // is Unknown, Upload or SpecialOperate, or when it is SellClassify while gather
                // operations are switched off. Uploading here goes through the Input type.
                if (curOpe.TotalCount <= 0 || curOpe.OperateType == OperateTypeEnum.Unknown || curOpe.OperateType == OperateTypeEnum.Upload || curOpe.OperateType == OperateTypeEnum.SpecialOperate || (curOpe.OperateType == OperateTypeEnum.SellClassify && !base.IfExcuteGatherOpe))
                {
                    return null;
                }

                if (curOpe.OperateType == OperateTypeEnum.Click)
                {
                    JOperate.ClickHtmlElement(base.WB, curOpe.FrameUrl, curOpe.CssSelection, curOpe.OpeIndex, curOpe.GetKeyInSelected(), curOpe.NeedReplacePro, curOpe.ReplaceProName, curOpe.ReplaceProText, curOpe.NeedReplaceEvent, curOpe.ReplaceEventName, curOpe.ReplaceEventMethod, curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr);
                }
                else if (curOpe.OperateType == OperateTypeEnum.SellClassify)
                {
                    // SellClassify only gets here when IfExcuteGatherOpe is true, and then gathers
                    // like a plain gather but without a judge.
                    GatherData();
                }
                else if (curOpe.OperateType == OperateTypeEnum.Input)
                {
                    UploadData(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.SaveGather)
                {
                    SavaGatherData(base.CurStep);
                }
                else if (curOpe.OperateType == OperateTypeEnum.Gather || curOpe.OperateType == OperateTypeEnum.GatherSort || curOpe.OperateType == OperateTypeEnum.Example)
                {
                    // Gathering sets OpeResult first. ExcJudge then reads it as the gathered value
                    // and overwrites it with the judge outcome, "True" or "False".
                    GatherData();
                    if (base.CurDataOpeType.OpeType == OpeTypeEnum.Gather)
                    {
                        ExcJudge(curOpe.OpeResult, null);
                    }
                    else
                    {
                        // Outside gather runs, the gathered value is compared with the value being
                        // uploaded for the same content.
                        ExcJudge(curOpe.OpeResult, GetUploadValue(curOpe,curOpe.OperateContent));
                    }
                    
                }
                else if (curOpe.OperateType == OperateTypeEnum.PrdSort || (curOpeContent != null && curOpeContent.IsPrdSort))
                {
                    VtSelectSort();
                }
                else if (curOpe.OperateType == OperateTypeEnum.SelectSellType || (curOpeContent != null && curOpeContent.Code.ToLower()=="sp_csfs"))
                {
                    // Reached by the SelectSellType type or by content code sp_csfs in any letter
                    // case.
                    VtSelectSellType(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.TransferPage)
                {
                    TransferPage();
                }
                else if (curOpe.OperateType == OperateTypeEnum.Navigate)
                {
                    ExcNavigate();
                }
                else if (curOpe.OperateType == OperateTypeEnum.InputCondition)
                {
                    InputCondition(curOpe as GatherOperate);
                }
                else if (curOpe.OperateType == OperateTypeEnum.GatherValidCode)
                {
                    GatherVeryCode(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.InputValidCode)
                {
                    InputVeryCode(curOpe);
                }
                else
                {
                    // Types without a built-in action go to the subclass, and its returned
                    // Exception is passed through. The default throws, and the catch below turns
                    // that into the return value.
                    return VtOperateFact(curOpe);
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        protected virtual Exception VtOperateFact(BaseOperate ope)
        {
            throw new Exception("尚未实现操作类型" + ope.OperateType.ToString() + "的执行方法");
        }

        /// <summary>
        /// Captures the verification image for the current group and shows it in a modal
        /// InputVerifyForm. The code the user types is stored as OpeResult, where InputVeryCode
        /// later reads it. A missing image throws.
        /// </summary>
        private void GatherVeryCode(BaseOperate ope)
        {
            //采集图片
            string filePath = JOperate.GatherImg(base.WB, ope.FrameUrl, ope.GatherWithRegular, ope.CssSelection, null, 0, false, 0, null, null, 0, false, null, null, null, base.CurOpe.GroupIndex, true);
            if (filePath == null)
            {
                throw new SysEngineException(OpeTypeEnum.Gather,"未采集到验证码图片，请确保验证码图片元素配置正确");
            }

            using (InputVerifyForm verifyCode = new InputVerifyForm(base.ShopId, filePath))
            {
                verifyCode.ShowDialog();
                ope.OpeResult = verifyCode.GetVerifyCode();
            }
        }

        /// <summary>
        /// Types the OpeResult of the first GatherValidCode operation found among this operation's
        /// siblings under its parent, or failing that in the step's operation list. A capture
        /// operation must therefore be configured in one of those places; if none is found, this
        /// throws.
        /// </summary>
        private void InputVeryCode(BaseOperate ope)
        {
            BaseOperate gatherVeryCodeOpe = null;
            IList<BaseOperate> operateList = null;
            if (ope.ParentOpe != null)
            {
                operateList = ope.ParentOpe.ChildOpeList;
                for (int i = 0; i < operateList.Count; i++)
                {
                    if (operateList[i].OperateType == OperateTypeEnum.GatherValidCode)
                    {
                        gatherVeryCodeOpe = operateList[i];
                        break;
                    }
                }
            }
            
            if (gatherVeryCodeOpe == null)
            {
                operateList = ope.Step.ListOperate;
                for (int i = 0; i < operateList.Count; i++)
                {
                    if (operateList[i].OperateType == OperateTypeEnum.GatherValidCode)
                    {
                        gatherVeryCodeOpe = operateList[i];
                        break;
                    }
                }
            }
            
            if(gatherVeryCodeOpe==null)
            {
                throw new Exception("在输入验证码前，需要先采集验证码");
            }

            JOperate.InputValue(base.WB, ope.FrameUrl, ope.CssSelection, gatherVeryCodeOpe.OpeResult, true);
        }

        /// <summary>
        /// 由子类实现商品类目的选择
        /// </summary>
        protected virtual void VtSelectSellType(BaseOperate ope)
        {
            // By default the sp_csfs content value is entered through the default upload path,
            // bypassing UploadDataCustom.
            OperateContent content = OperateContentGetter.GetContentByCode("sp_csfs");
            UploadDataDefault(ope, content);
        }

        /// <summary>
        /// Returns the step's gathered value for the state content of its data type, trimmed, or
        /// null when absent or blank. A data type with no state content configured throws.
        /// </summary>
        internal string GetGatherState(GatherStep step, out OperateContent stateContent)
        {
            stateContent = OperateContentGetter.GetContentOfState(step.DataType);
            if (stateContent == null)
            {
                throw new SysEngineException(OpeTypeEnum.Gather, "当前数据类型的所有数据内容中，没有设置数据的状态字段");
            }

            return GetGatherValue(step, stateContent);
        }

        /// <summary>
        /// Works like GetGatherState but for the content with the given code; an unknown code
        /// throws.
        /// </summary>
        internal string GetGatherData(GatherStep step, string opeContentCode, out OperateContent opeContent)
        {
            opeContent = OperateContentGetter.GetContentByCode(opeContentCode);
            if (opeContent == null)
            {
                throw new Exception("当前数据类型的所有数据内容中，没有代码为" + opeContentCode + "数据字段");
            }

            return GetGatherValue(step, opeContent);
        }

        /// <summary>
        /// 获得当前步骤中数据的关键字段值
        /// </summary>
        protected string GetGatherKey(BaseStep step, out OperateContent keyContent)
        {
            // A null step yields a null key and a null keyContent. Otherwise a data type without a
            // key content throws, and an absent or blank key value gives null.
            keyContent = null;
            if (step == null)
            {
                return null;
            }

            keyContent = OperateContentGetter.GetContentOfKey(step.DataType);
            if(keyContent==null)
            {
                throw new Exception("当前数据类型的所有数据内容中，没有设置数据的关键字段");
            }

            return GetGatherValue(step, keyContent);
        }

        /// <summary>
        /// Reads the content's code from TmpData and trims it, e.g. " A1 " gives "A1". A missing
        /// entry or an all-whitespace value gives null, so callers treat empty as not gathered.
        /// </summary>
        protected string GetGatherValue(BaseStep step,OperateContent opeContent)
        {
            EntityCustom tmpRel = step.TmpData;
            if (tmpRel[opeContent.Code] == null)
            {
                return null;
            }
            string tmpVal = tmpRel.GetString(opeContent.Code).Trim();
            if (tmpVal.Length <= 0)
            {
                return null;
            }
            return tmpVal;
        }

        /// <summary>
        /// The subclass hook gets the first chance; only when it returns false is the value entered
        /// the default way.
        /// </summary>
        private void UploadData(BaseOperate curOpe)
        {
            OperateContent content = curOpe.OperateContent;
            if (!UploadDataCustom(curOpe, content))
            {
                UploadDataDefault(curOpe,content);
            }
        }

        /// <summary>
        /// 子类实现特定操作内容的自定义上传方式
        /// </summary>
        protected virtual bool UploadDataCustom(BaseOperate curOpe,OperateContent content)
        {
            // Return true after handling the upload to stop the default from also running.
            return false;
        }

        /// <summary>
        /// 默认的上传方式
        /// </summary>
        private void UploadDataDefault(BaseOperate curOpe, OperateContent content)
        {
            // Values become input text in these ways: decimal and double to two places in the
            // current culture, e.g. 12.5 gives "12.50"; dates as yyyy-MM-dd; anything else by
            // trimmed ToString; null as an empty string.
            string inputValue = null;
            object upValue = GetUploadValue(curOpe, content);
            if (upValue != null && upValue is decimal)
            {
                inputValue = ((decimal)upValue).ToString("0.00");
            }
            else if (upValue != null && upValue is double)
            {
                inputValue = ((double)upValue).ToString("0.00");
            }
            else if (upValue != null)
            {
                if (upValue is DateTime)
                {
                    inputValue = ((DateTime)upValue).ToString("yyyy-MM-dd");
                }
                else
                {
                    inputValue = upValue.ToString().Trim();
                }
            }

            if (inputValue == null)
            {
                inputValue = "";
            }
            if (content.NeedSplit)
            {
                // Empty pieces are dropped, e.g. "a||b" gives a and b, and an empty value gives
                // nothing to enter.
                string[] upValues = inputValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                int k = 0;
                for (int i = 0; i < upValues.Length; i++)
                {
                    if (curOpe.DataType == 0)
                    {
                        // Without a selected key, each piece is passed as its own key.
                        string key = curOpe.GetKeyInSelected();
                        if (key == null)
                        {
                            key = upValues[i];
                        }
                        UploadText(curOpe, upValues[i], key, true);
                    }
                    else
                    {
                        // File paths are relative to the application directory. A missing file is
                        // skipped without using an input slot, and input stops after TotalCount
                        // files. For example, TotalCount 2 with three existing files fills slots 0
                        // and 1 only.
                        string tmpFilePath = AppConfig.CurrentDomainDirectory + upValues[i];
                        if (File.Exists(tmpFilePath))
                        {
                            if (k > curOpe.TotalCount - 1) break;
                            JOperate.InputFile(base.WB, curOpe.FrameUrl, curOpe.CssSelection, tmpFilePath, k);
                            k++;
                        }
                    }
                }
            }
            else
            {
                if (curOpe.DataType == 0)
                {
                    UploadText(curOpe, inputValue, curOpe.GetKeyInSelected(), true);
                }
                else
                {
                    UploadFile(curOpe, inputValue, 0);
                }
            }
        }

        /// <summary>
        /// Inputs the file at the application directory plus inputValue into slot index. A missing
        /// file is skipped silently, and so is an empty inputValue, which resolves to the directory
        /// itself.
        /// </summary>
        private void UploadFile(BaseOperate curOpe, string inputValue, int index)
        {
            string tmpFilePath = AppConfig.CurrentDomainDirectory + inputValue;
            if (!File.Exists(tmpFilePath))
            {
                return;
            }
            JOperate.InputFile(base.WB, curOpe.FrameUrl, curOpe.CssSelection, tmpFilePath, index);
        }

        /// <summary>
        /// Types the value into the element found by the operation's selector, key and row locator.
        /// </summary>
        private void UploadText(BaseOperate curOpe, string inputValue, string key, bool isAllowNull)
        {
            JOperate.InputValue(base.WB, curOpe.FrameUrl, curOpe.CssSelection, inputValue, isAllowNull
                , key, curOpe.NeedReplacePro, curOpe.ReplaceProName, curOpe.ReplaceProText, curOpe.NeedReplaceEvent,
                curOpe.ReplaceEventName, curOpe.ReplaceEventMethod, curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr);
        }

        /// <summary>
        /// Base value to upload or compare for a content. With the default null, default uploads
        /// type an empty string and navigation has no upload fallback.
        /// </summary>
        protected virtual object GetUploadValue(BaseOperate curOpe,OperateContent content)
        {
            return null;
        }

        /// <summary>
        /// Enters the gather condition named by the operation's ConditionCode. It does nothing when
        /// there are no conditions or the code is empty or unknown.
        /// </summary>
        private void InputCondition(GatherOperate ope)
        {
            if (base.GatherConditionDic == null || string.IsNullOrEmpty(ope.ConditionCode) || !base.GatherConditionDic.ContainsKey(ope.ConditionCode))
            {
                return;
            }
            GatherCondition condition = base.GatherConditionDic[ope.ConditionCode];
            if (!VtInputConditionCustom(ope, condition))
            {
                string inputValue = condition.ConditionValue;
                // Non-file conditions are typed as text with no key. File conditions use the value
                // as a full path, without the application-directory prefix that uploads add, and
                // only if that file exists.
                if (condition.CompareDataType != CompareDataTypeEnum.File)
                {
                    JOperate.InputValue(base.WB, ope.FrameUrl, ope.CssSelection, inputValue, true, null, ope.NeedReplacePro, ope.ReplaceProName, ope.ReplaceProText, ope.NeedReplaceEvent, ope.ReplaceEventName, ope.ReplaceEventMethod, ope.CssOfOpeWhereInOneTr, ope.KeyOfOpeWhereInOneTr, ope.IndexOfOpeWhereInOneTr);
                }
                else if (File.Exists(inputValue))
                {
                    JOperate.InputFile(base.WB, ope.FrameUrl, ope.CssSelection, inputValue);
                }
            }
        }

        /// <summary>
        /// 子类实现筛选条件输入的自定义方式
        /// </summary>
        protected virtual bool VtInputConditionCustom(GatherOperate ope, GatherCondition condition)
        {
            // Return true after entering the condition to skip the default input.
            return false;
        }

        /// <summary>
        /// 采集数据
        /// </summary>
        private void GatherData()
        {
            // Without a content, the value is still gathered into OpeResult but not stored in
            // TmpData. Content needing special gathering is left wholly to GatherDataCustom and
            // skips TransGatherValue.
            OperateContent opeContent = OperateContentGetter.GetContentById(base.CurOpe.OpeContentId);
            if (opeContent == null)
            {
                GatherDataDefault(base.CurOpe, null);
                return;
            }
            string opeContentCode = opeContent.Code;
            if (opeContent.NeedSpecialGather)
            {
                GatherDataCustom(opeContent);
            }
            else
            {
                GatherDataDefault(base.CurOpe, opeContentCode);
                TransGatherValue(base.CurOpe,opeContent);
            }
        }

        /// <summary>
        /// 由子类实现自定义的采集策略
        /// </summary>
        protected virtual void GatherDataCustom(OperateContent content)
        {
            // Throws naming the content until a subclass overrides it; BaseGather overrides it and
            // forwards to its own hook.
            throw new Exception("未定义" + content.Name + "(" + content.Code + ")的自定义采集方法");
        }

        protected void GatherDataDefault(BaseOperate curOpe, string contentCode)
        {
            string gatherResult = null;
            int opeIndex = curOpe.OpeIndex;
            //从单元格中采集值时，其位置位置只能是自身
            if (curOpe.GetOpeWhereInOneTr() != null && curOpe.DesElementPos == DesElementPosEnum.Self)
            {
                // For example, a configured OpeIndex of 3 becomes 0 here.
                opeIndex = 0;
            }

            // DataType 0 gathers text and 1 gathers images saved locally. Any other DataType
            // gathers nothing and relies on DefaultValue.
            if (curOpe.DataType == 0)
            {
                gatherResult = JOperate.GatherText(base.WB, curOpe.FrameUrl, curOpe.GatherWithRegular, curOpe.CssSelection, curOpe.GetKeyInSelected(), curOpe.DefaultValue, curOpe.Pos, curOpe.Property, curOpe.Prefix, curOpe.Suffix, opeIndex, curOpe.GatherFromParent, curOpe.ParentLevels, curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr, curOpe.GatherAccordingIndex, curOpe.GroupIndex);
            }
            else if (curOpe.DataType == 1)
            {//采集图片并到本地
                gatherResult = TransPic(JOperate.GatherImg(base.WB, curOpe.FrameUrl, curOpe.GatherWithRegular, curOpe.CssSelection, curOpe.GetKeyInSelected(), opeIndex, curOpe.GatherFromParent, curOpe.ParentLevels, curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr, curOpe.GatherAccordingIndex, curOpe.Property, curOpe.Prefix, curOpe.Suffix, curOpe.GroupIndex));
            }
            
            //采集时，如果没有采集到数据，但指定了缺省值的，则采用缺省值
            if (string.IsNullOrEmpty(gatherResult) && !string.IsNullOrEmpty(curOpe.DefaultValue))
            {
                gatherResult = curOpe.DefaultValue;
            }

            // The result is stored under the content code only when the code is not blank, while
            // OpeResult is always set, even to null.
            if (contentCode != null && contentCode.Trim().Length > 0)
            {
                curOpe.Step.TmpData[contentCode] = gatherResult;
            }
            curOpe.OpeResult = gatherResult;
        }

        /// <summary>
        /// Converts each '|'-separated name with GatherUtil.TransPic and joins them again. For
        /// example, a|b becomes |x|y, with x and y the converted names, then x|y once the leading
        /// bar is trimmed.
        /// </summary>
        private string TransPic(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }
            string tmpName = "";
            string[] fileNames = fileName.Split('|');
            for (int i = 0; i < fileNames.Length; i++)
            {
                tmpName += "|" + GatherUtil.TransPic(fileNames[i]);
            }
            return tmpName.TrimStart('|');
        }

        /// <summary>
        /// Throws until a subclass supplies product category selection.
        /// </summary>
        protected virtual void VtSelectSort()
        {
            throw new Exception("未实现商品类目选择方法");
        }

        /// <summary>
        /// Both values are trimmed strings or null before JOperate.Judge checks the configured
        /// JudgeCondition on the current element. The outcome replaces OpeResult as "True" or
        /// "False".
        /// </summary>
        protected void ExcJudge(object gatherValue,object uploadValue)
        {
            string tmpVal = null;
            string uploadVal = null;
            if (gatherValue != null)
            {
                tmpVal = gatherValue.ToString().Trim();
            }
            if (uploadValue != null)
            {
                uploadVal = uploadValue.ToString().Trim();
            }
            bool rs = JOperate.Judge(base.WB, base.CurOpe.FrameUrl, base.CurOpe.JudgeCondition, tmpVal, uploadVal
                , base.CurOpe.CssSelection, base.CurOpe.OpeIndex, base.CurOpe.GetKeyInSelected(),
                 base.CurOpe.CssOfOpeWhereInOneTr, base.CurOpe.KeyOfOpeWhereInOneTr, base.CurOpe.IndexOfOpeWhereInOneTr);
            base.CurOpe.OpeResult = rs.ToString();
        }

        /// <summary>
        /// Tries three URL sources in order: the selector text itself, the gathered value, then,
        /// only on upload runs, the upload value. It navigates to the first that passes IsValidUrl,
        /// after AddParmToUrl, and throws if none qualifies.
        /// </summary>
        protected void ExcNavigate()
        {
            string tmpUrl = null;
            if (!string.IsNullOrEmpty(base.CurOpe.CssSelection))
            {
                tmpUrl = base.CurOpe.CssSelection.Trim();
                if (DataDetect.IsValidUrl(tmpUrl,false))
                {
                    tmpUrl = UrlUtil.AddParmToUrl(tmpUrl);
                    base.WB.Navigate(tmpUrl);
                    return;
                }
            }

            // A selector that is not a URL serves as an ordinary selector for gathering the
            // address.
            GatherData();
            BaseOperate ope = base.CurOpe;
            //优先采用采集的结果
            if (!string.IsNullOrEmpty(ope.OpeResult))
            {
                tmpUrl = ope.OpeResult.Trim();
                if (DataDetect.IsValidUrl(tmpUrl,false))
                {
                    tmpUrl = UrlUtil.AddParmToUrl(tmpUrl);
                    base.WB.Navigate(tmpUrl);
                    return;
                }
            }

            //只有上传操作才可以采用上传值为跳转地址
            if (base.CurDataOpeType.OpeType == OpeTypeEnum.Upload)
            {
                object upValue = GetUploadValue(ope,ope.OperateContent);
                if (upValue != null)
                {
                    tmpUrl = upValue.ToString().Trim();
                    if (DataDetect.IsValidUrl(tmpUrl,false))
                    {
                        tmpUrl = UrlUtil.AddParmToUrl(tmpUrl);
                        base.WB.Navigate(tmpUrl);
                        return;
                    }
                }
            }
            throw new SysEngineException(base.CurDataOpeType.OpeType, "操作" + ope.ID + "没有合适的地址可以导航");
        }

        /// <summary>
        /// 根据配置的信息执行页面跳转操作
        /// </summary>
        protected void TransferPage()
        {
            // Paging only happens while an operation run is in progress.
            if (!InOperate)
            {
                return;
            }

            int pageNum = 0;
            // The page number is the OpeIndex of the operation-list operation, e.g. OpeIndex 3
            // asks for page 3; page 1 or less needs no move.
            BaseOperate navOpe = BaseOperate.GetOperateListOpe(base.CurOpe);
            if (navOpe != null)
            {
                pageNum = navOpe.OpeIndex;
            }
            if (pageNum <= 1)
            {
                return;
            }
            // The subclass may change the page itself; otherwise the configured element is clicked
            // once if a selector is set.
            if (!VtTransferPage(pageNum))
            {
                if (base.CurOpe.CssSelection != null && base.CurOpe.CssSelection.Trim().Length > 0)
                {
                    JOperate.ClickHtmlElement(base.WB, base.CurOpe.FrameUrl, base.CurOpe.CssSelection,null);
                }
            }
        }

        /// <summary>
        /// 由子类实现特定网页的页面跳转方式
        /// </summary>
        protected virtual bool VtTransferPage(int pageNum)
        {
            // Return true when the page change was handled.
            return false;
        }

        /// <summary>
        /// 转换采集出来的数据值
        /// </summary>
        private void TransGatherValue(BaseOperate curOpe,OperateContent content)
        {
            // Finds the TmpData field named exactly as the content code and converts its value. It
            // saves the value to the mapped table field when one is configured, then writes it
            // back to the field and to OpeResult. With no such field, nothing changes.
            if (content == null || content.NeedSpecialGather)
            {
                return;
            }
            string name = "";
            Field field = null;
            object value = null;
            EntityCustom rel = curOpe.Step.TmpData;
            IList<Field> fields = rel.Fields;
            for (int i = 0; i < fields.Count; i++)
            {
                field = fields[i];
                name = field.FieldName;
                if (name == content.Code)
                {
                    value = TransGatherValue(rel,content);
                    if (content.Tablename != null && content.Fieldname != null)
                    {
                        SaveToTableField(content.Tablename, content.Fieldname, value);
                    }
                    field.FieldValue = value;
                    if (value == null)
                    {
                        curOpe.OpeResult = null;
                    }
                    else
                    {
                        curOpe.OpeResult = value.ToString();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 转换采集数据的值
        /// </summary>
        private object TransGatherValue(EntityCustom cus,OperateContent content)
        {
            // The hook's value wins when it returns true; otherwise the raw gathered value is
            // kept.
            if (content == null)
            {
                return null;
            }
            object value = null;
            if (VtTransGatherValue(cus, content, out value))
            {
                return value;
            }
            return cus[content.Code];
        }

        /// <summary>
        /// 转换采集数据的值
        /// </summary>
        /// <returns>true表示有处理并返回值；false表示没处理</returns>
        protected virtual bool VtTransGatherValue(EntityCustom cus,OperateContent content, out object afterTranValue)
        {
            afterTranValue = null;
            return false;
        }

        /// <summary>
        /// Writes into the current step's TmpData through BaseDataOperate, so the value is stored
        /// with the rest of the gathered data.
        /// </summary>
        protected void SaveToTableField(string tableName, string fieldName, object gatherRs)
        {
            EntityCustom rel = base.CurOpe.Step.TmpData;
            BaseDataOperate.SaveToTableField(rel, tableName, fieldName, gatherRs);
        }

        /// <summary>
        /// Reads the TmpData entry named table:field after lowercasing and trimming both parts,
        /// e.g. (" Sys_Shop ", "Name") reads sys_shop:name. Null arguments throw.
        /// </summary>
        protected object GetFromTableField(string tableName, string fieldName)
        {
            if (tableName == null || fieldName == null)
            {
                throw new Exception("参数tableName和fieldName不能为空");
            }

            EntityCustom rel = base.CurOpe.Step.TmpData;
            return rel[tableName.ToLower().Trim() + ":" + fieldName.ToLower().Trim()];
        }

        /// <summary>
        /// 保存采集数据
        /// </summary>
        public sealed override void SavaGatherData(BaseStep step)
        {
            // Nothing is saved without a data-operate or when the step's key value is missing or
            // blank; the key content is passed along with the key.
            if (base.DataOperate == null)
            {
                return;
            }
            OperateContent keyContent = null;
            string key = GetGatherKey(step, out keyContent);
            if(key==null)
            {
                return;
            }
            base.DataOperate.SaveGatherData(step.TmpData, base.ShopId, key, keyContent);
        }

        /// <summary>
        /// 上传结束与上传初始化由上传类(BaseUploader)实现，采集时无需处理
        /// </summary>
        public override void SetUploadEnd(BaseDataOperate dataOpe, UploadStep curStep)
        {
        }

        public override void SetUploadEnd(BaseDataOperate dataOpe, DataOpeType dataOpeType, string failRs, string key)
        {
        }

        public override void InitialUpload(EntityCustom uploadEntity, string uploadDataKey, int optId)
        {
        }

        /// <summary>
        /// 钩子函数, 在执行操作前调用
        /// </summary>
        protected override void VtBeforeExcOperate()
        {

        }

        /// <summary>
        /// 钩子函数, 在执行操作后调用
        /// </summary>
        protected override void VtAfterExcOperate()
        {

        }
    }
}
