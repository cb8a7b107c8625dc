/*
 * Defines the upload kind of step. An UploadStep carries the URL and type settings that BaseStep
 * keeps, adds an end-of-flow flag, and creates its own UploadOperate objects. AddOperateToStep
 * builds each operation with this step as owner and appends it, so operations sit in ListOperate
 * in the order they were added.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class UploadStep : BaseStep
    {
        /// <summary>
        /// The base receives dataOpeType ahead of url and urlFullMatch, unlike this parameter list.
        /// isEnd is not passed on at all and is kept only in this class.
        /// </summary>
        public UploadStep(int sysId, int id, string name, int parentId, int parentOpeId,
                            ContentTypeEnum dataType, string url, bool urlFullMatch, bool isEnd, DataOpeType dataOpeType,
                            int overTimeDefaultStep, int opeAfterStepLoaded,bool downloadFrames,bool downloadImage,bool clearCache)
            : base(sysId, id, name, parentId, parentOpeId, dataType, dataOpeType, url, urlFullMatch,
            overTimeDefaultStep, opeAfterStepLoaded,downloadFrames,downloadImage,clearCache)
        {
            this.isEnd = isEnd;
        }

        /// <summary>
        /// Set once by the constructor and read-only afterwards.
        /// </summary>
        bool isEnd;
        public bool IsEnd
        {
            get { return isEnd; }
        }

        public override string OpeTypeName { get { return "上传"; } }

        public UploadOperate AddOperateToStep(int id, string name, OperateTypeEnum oprateType, string cssSelection, string frame,//操作内容
                                    bool manualChangeOpeState, int operateContentId, string defaultValue, bool goToOtherStep,//操作结果
                                    int uploadDataType, bool fixExist, bool keyInSelected, int pos, string property, string prefix, string suffix, DesElementPosEnum desPos,
                                    int finishFollowBrother, bool gatherFromParent, int parentLevels, bool waitToExcOther, int customPos, string customErrInfo,
                                    bool needReplacePro, string replaceProName, string replaceProText, bool needReplaceEvent, string replaceEventName,
                                    string replaceEventMethod, int keyType, string keyCustom, int inOneTrWithOpe, int maxCount, bool gatherAccordingIndex, bool isExcRs,
                                    string judgeCondition, bool isFinishWhenErr, bool isFinishWhenSuc, bool gatherWithRegular, int groupIndex)//结果处理
        {
            // Arguments follow the order that UploadOperate's internal constructor expects. That
            // order matches this method's list except for cssSelection and the operate type, whose
            // places are swapped.
            UploadOperate uploadOpe = new UploadOperate(this, id, name, cssSelection, oprateType, frame, manualChangeOpeState,
                operateContentId, defaultValue, goToOtherStep, uploadDataType, fixExist, keyInSelected, pos, property, prefix, suffix, desPos,
                finishFollowBrother, gatherFromParent, parentLevels, waitToExcOther, customPos, customErrInfo,needReplacePro, replaceProName,
                replaceProText, needReplaceEvent, replaceEventName, replaceEventMethod, keyType, keyCustom,inOneTrWithOpe,maxCount,gatherAccordingIndex,
                isExcRs,judgeCondition, isFinishWhenErr, isFinishWhenSuc, gatherWithRegular, groupIndex);
            // The new operation is returned so the caller can finish setting it up; the list holds
            // the same object.
            this.ListOperate.Add(uploadOpe);
            return uploadOpe;
        }
    }
}
