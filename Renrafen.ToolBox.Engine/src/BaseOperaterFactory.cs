/*
 * Holds two static, settable factory slots named for upload and gather, each building a
 * BaseOperater for a system id, and the event data carrying a finished upload's key.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
    public abstract class BaseOperaterFactory
    {
        public static BaseOperaterFactory UploaderFactory { get; set; }

        public static BaseOperaterFactory GatherFactory { get; set; }

        public abstract BaseOperater GetBaseOperater(int sysId);
    }

    public class UploadFinishEventArgs : EventArgs
    {
        private string key;
        public UploadFinishEventArgs(string key)
        {
            this.key = key;
        }
        public string Key
        {
            get
            {
                return key;
            }
        }
    }
}
