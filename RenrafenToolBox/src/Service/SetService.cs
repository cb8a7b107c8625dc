/*
 * Reads and writes user settings. Most values live in the user config reached through
 * ToolServer.ConfigData: each is addressed by section group, section and key, falls back to a
 * default string when absent, and is converted with DataConvert. AutoLogin instead comes from the
 * last logged-in user and is saved through ISetDao. GetSetViewEntity gathers every value into one
 * view object. SaveSetViewEntity writes back only the groups that are present, so a null
 * sub-entity leaves its settings unchanged.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IDao;

namespace Renrafen.ToolBox.Service
{
    class SetService : ISetService
    {
        #region private members
        ISetDao _dao = null;
        #endregion

        #region 构造函数

        public SetService(ISetDao dao)
        {
            _dao = dao;
        }

        #endregion

        /// <summary>
        /// 获取设置实体
        /// </summary>
        public SetViewEntity GetSetViewEntity()
        {
            // Each property getter goes to storage on its own. Building the view costs one config
            // read per setting plus one user lookup for AutoLogin.
            ExitAppViewEntity exitApp = new ExitAppViewEntity();
            BackDataViewEntity backData = new BackDataViewEntity();
            PicSetDataViewEntity picSetData = new PicSetDataViewEntity();
            SetViewEntity setViewEntity = new SetViewEntity();
            setViewEntity.ExitApp = exitApp;
            setViewEntity.BackData = backData;
            setViewEntity.PicSetData = picSetData;
            exitApp.SelectOpe = SelectOpeWhenExit;
            exitApp.NoRemindNextTime = NoRemindNextTimeWhenExit;
            backData.AlertBackWhenExit = AlertBackWhenExit;
            backData.Interval = AlertBackWhenExitInterval;
            picSetData.DownloadSeepUp = DownloadSeepUp;
            picSetData.KeepHighQuality = KeepHighQuality;
            picSetData.SaveInOneDirectory = SaveInOneDirectory;
            setViewEntity.AutoLogin = AutoLogin;
            return setViewEntity;
        }

        /// <summary>
        /// 保存设置到数据库
        /// </summary>
        public void SaveSetViewEntity(SetViewEntity setViewEntity)
        {
            // A null view is ignored. AutoLogin is written whenever the view is not null, because
            // it has no sub-entity to guard it.
            if (setViewEntity == null)
                return;
            ExitAppViewEntity exitApp = setViewEntity.ExitApp;
            if (exitApp != null)
            {
                NoRemindNextTimeWhenExit = exitApp.NoRemindNextTime;
                SelectOpeWhenExit = exitApp.SelectOpe;
            }
            BackDataViewEntity backData = setViewEntity.BackData;
            if (backData != null)
            {
                AlertBackWhenExit = backData.AlertBackWhenExit;
                AlertBackWhenExitInterval = backData.Interval;
            }
            PicSetDataViewEntity picSetData = setViewEntity.PicSetData;
            if (picSetData != null)
            {
                DownloadSeepUp = picSetData.DownloadSeepUp;
                KeepHighQuality = picSetData.KeepHighQuality;
                SaveInOneDirectory = picSetData.SaveInOneDirectory;
            }
            AutoLogin = setViewEntity.AutoLogin;
        }

        public bool AutoLogin
        {
            get
            {
                // With no last logged-in user, auto login reads as false.
                Sys_user user = _dao.GetLastLoginUser();
                if (user == null)
                    return false;
                return user.AutoLogin;
            }
            set
            {
                _dao.SaveAutoLogin(value);
            }
        }

        #region ExitApp
        public bool KeepHighQuality
        {
            get
            {
                return DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "KeepHighQuality", "false"));
            }
            set
            {
                // PicSet booleans are written in lower case, "true" or "false", matching the
                // defaults passed to their getters.
                SetUserConfig("AppConfig", "PicSet", "KeepHighQuality", value.ToString().ToLower());
            }
        }

        public bool DownloadSeepUp
        {
            get { return DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", "true")); }
            set { SetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", value.ToString().ToLower()); }
        }

        public bool SaveInOneDirectory
        {
            get { return DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", "false")); }
            set { SetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", value.ToString().ToLower()); }
        }

        public int SelectOpeWhenExit
        {
            get { return DataConvert.ToInt(GetUserConfig("Basic", "ExitApp", "selectOpe", "0")); }
            set { SetUserConfig("Basic", "ExitApp", "selectOpe", value.ToString()); }
        }

        public bool NoRemindNextTimeWhenExit
        {
            get { return DataConvert.ToBoolean(GetUserConfig("Basic", "ExitApp", "noRemindNextTime", "false")); }
            // Unlike the PicSet setters, the Basic section's booleans are written with
            // bool.ToString, so the stored text is "True" or "False".
            set { SetUserConfig("Basic", "ExitApp", "noRemindNextTime", value.ToString()); }
        }
        #endregion

        #region BackData

        public bool AlertBackWhenExit
        {
            get { return DataConvert.ToBoolean(GetUserConfig("Basic", "BackData", "alertBack", "true")); }
            set { SetUserConfig("Basic", "BackData", "alertBack", value.ToString()); }
        }

        public int AlertBackWhenExitInterval
        {
            // Defaults to 7 when the key is absent; DataConvert.ToInt turns the stored text back
            // into the interval.
            get { return DataConvert.ToInt(GetUserConfig("Basic", "BackData", "alertBackInterval", "7")); }
            set { SetUserConfig("Basic", "BackData", "alertBackInterval", value.ToString()); }
        }
        #endregion



        /// <summary>
        /// Both helpers pass straight through to ToolServer.ConfigData, which decides where and how
        /// the values are stored.
        /// </summary>
        private string GetUserConfig(string sectionGroup, string section, string configKey, string defautValue)
        {
            return Tool.ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defautValue);
        }

        private void SetUserConfig(string sectionGroup, string section, string configKey, string value)
        {
            Tool.ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, value);
        }
    }
}
