/*
 * Exposes user records, the single message entity and per-user message counts by passing each call
 * straight to the IOrderListDao given to the constructor and returning its result unchanged.
 * GetUserInfo is the one method with its own logic: it turns JSON into a UserInfo without touching
 * the dao.
 */
using jalrero.PDDKeFuManagement.DbEntity;
using jalrero.PDDKeFuManagement.IDao;
using jalrero.PDDKeFuManagement.IService;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.PDDKeFuManagement.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor and shared by every data method; nothing here checks it for
        /// null, so a null dao shows up as a NullReferenceException on first use.
        /// </summary>
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }

        public IList<dd_UserInfo> GetAllUser(){
            return this._dao.GetAllUser();
        }

        public UserInfo GetUserInfo(string jsonData, Type type)
        {
            try
            {
                // Deserializes into the runtime type passed in and then casts, so that type must
                // be UserInfo or derive from it, or the cast fails. Any failure, whether parsing
                // or casting, is rethrown as a plain Exception carrying only the original message,
                // so the original exception type and stack trace are not passed on.
                return (UserInfo)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonData, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 取用户表的最大编号
        /// </summary>
        /// <returns></returns>
        public int GetUserMaxId()
        {
            return this._dao.GetUserMaxId();
        }

        /// <summary>
        /// 通过用户名取得用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public dd_UserInfo GetUserInfpByUserId(string userId) {
            return this._dao.GetUserInfpByUserId(userId);
        }

        /// <summary>
        /// 如果不存在，就插入该用户到数据库；如果该用户已经存在，就更新该用户的信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="update"></param>
        /// <returns></returns>
        public bool InsertOrdUpdateUserInfo(dd_UserInfo userInfo, bool update) {
            return this._dao.InsertOrdUpdateUserInfo(userInfo, update);
        }

        /// <summary>
        /// 将用户删除
        /// </summary>
        /// <param name="id"></param>
        public void DeleteUserById(string id) {
            this._dao.DeleteUserById(id);
        }

        /// <summary>
        /// 取信息表数据
        /// </summary>
        /// <returns></returns>
        public MessageEntity GetMessage()
        {
            return this._dao.GetMessage();
        }

        public void UpdateMessage(MessageEntity messageEntity)
        {
            this._dao.UpdateMessage(messageEntity);
        }

        /// <summary>
        /// 消息计数
        /// </summary>
        /// <returns></returns>
        public IList<UserCountEntity> GetUserCount()
        {
            return this._dao.GetUserCount();
        }

        public void UserCountClear()
        {
            this._dao.UserCountClear();
        }
    }
}
