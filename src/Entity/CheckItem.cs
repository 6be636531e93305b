/*
 * Base row for the check list. Each subclass implements DoCheck against the stored host and port,
 * and a bound view sees the outcome through Status change notifications.
 */
using System.ComponentModel;

namespace RalvoNo.Entity
{
    /// <summary>
    /// Row model for the check list. Only Status raises PropertyChanged; DoCheck writes it.
    /// </summary>
    public abstract class CheckItem : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            //添加线程安全操作
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Runs on whichever thread set Status. SafeCheck calls DoCheck on thread-pool
                // tasks, so handlers can run off the UI thread.
                handler(this, e);
            }
        }

        private string checkName;
        private string status;
        private string accessIp;
        private string accessPort;

        public string CheckName
        {
            get { return checkName; }
            set { checkName = value; }
        }

        public string Status
        {
            get { return status; }
            // The event fires on every assignment, even when the value is unchanged.
            set { status = value; OnPropertyChanged(new PropertyChangedEventArgs("Status")); }
        }

        public string AccessIp
        {
            get { return accessIp; }
            set { accessIp = value; }
        }

        public string AccessPort
        {
            get { return accessPort; }
            set { accessPort = value; }
        }

        public CheckItem(string ACheckName, string AStatus, string AccessIp, string AAccessPort)
        {
            this.checkName = ACheckName;
            // The constructor writes the field directly, so the initial status raises no event.
            this.status = AStatus;
            this.accessIp = AccessIp;
            this.accessPort = AAccessPort;
        }

        /// <summary>
        /// 执行检测，结果写入Status
        /// </summary>
        public abstract void DoCheck();
    }
}
