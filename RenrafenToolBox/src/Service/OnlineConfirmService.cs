/*
 * Confirms online status on a timer. While _inExc is set, OnlineConfirm wakes every second and, on
 * every 601st wake-up, calls the user service's OnlineConfirm with the current login sequence. Any
 * exception from that call is logged. Start and Stop only set and clear the flag.
 */
using System;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    class OnlineConfirmService : IOnlineConfirmService
    {
        private bool _inExc = false;
        private int _count = 0;

        #region IOnlineConfirmService 成员

        public void Start()
        {
            if (!_inExc)
            {
                _inExc = true;
            }
        }

        public void Stop()
        {
            _inExc = false;
        }

        #endregion

        #region //方法
        private void OnlineConfirm()
        {
            int interval = 1000;
            while (_inExc)
            {
                // _count climbs from 0 to 600 before firing, so at 1000 ms per sleep a
                // confirmation goes out about every 601 seconds. finally resets the count even
                // when the call throws.
                if (_count >= 600)
                {
                    try
                    {
                        UserService.OnlineConfirm(CurrentLoginUser.Sequence);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("在线确认出现异常，" + ex);
                    }
                    finally
                    {
                        _count = 0;
                    }
                }
                else
                {
                    _count++;
                }
                Thread.Sleep(interval);
            }
            Thread.CurrentThread.Abort();
        }
        #endregion
    }
}
