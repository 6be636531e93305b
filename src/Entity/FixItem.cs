/*
 * Holds one entry of the repair list and runs its repair. Only Status, FixResult and FixErrMsg
 * raise PropertyChanged, so bound rows refresh only those three after they are shown; changes to
 * the name, type, advice or repair kind are not announced. doFix passes the repair kind to
 * YJXFUtils.WPFExecXfCmd and records the outcome in those three properties.
 */
using Aisino.FrmSjbb.plugin.SJBB;
using System.ComponentModel;

namespace RalvoNo.Entity
{
    public class FixItem : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            //添加线程安全操作
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private string status;
        private string fixItemName;
        private string fixType;
        private string fixAdvice;
        private string fixResult;
        private string fixErrMsg;
        /// <summary>
        /// Selects which repair doFix asks YJXFUtils to run.
        /// </summary>
        private XFItemType xfItemType;

        public string Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged(new PropertyChangedEventArgs("Status")); }
        }

        public string FixItemName
        {
            get { return fixItemName; }
            set { fixItemName = value; }
        }

        public string FixType
        {
            get { return fixType; }
            set { fixType = value; }
        }

        public string FixAdvice
        {
            get { return fixAdvice; }
            set { fixAdvice = value; }
        }

        public string FixResult
        {
            get { return fixResult; }
            set { fixResult = value; OnPropertyChanged(new PropertyChangedEventArgs("FixResult")); }
        }

        public string FixErrMsg
        {
            get { return fixErrMsg; }
            set { fixErrMsg = value;  OnPropertyChanged(new PropertyChangedEventArgs("FixErrMsg")); }
        }
        public XFItemType XfItemType
        {
            get { return xfItemType; }
            set { xfItemType = value; }
        }

        public FixItem(string AfixItemName, string AfixType, string AFixAdvice ,XFItemType AXfItemType)
        {
            this.fixItemName = AfixItemName;
            this.fixType = AfixType;
            this.fixAdvice = AFixAdvice;
            this.xfItemType = AXfItemType;
            // Every new entry starts as 未处理 until doFix marks it 已处理.
            this.status = "未处理";
        }

        /// <summary>
        /// Overload for entries without advice; the advice becomes the empty string.
        /// </summary>
        public FixItem(string AfixItemName, string AfixType,XFItemType AXfItemType)
            :this(AfixItemName, AfixType,"",AXfItemType)
        {
        }



        /// <summary>
        /// An empty string from WPFExecXfCmd means success; any other text becomes FixErrMsg.
        /// Status is set last, so 已处理 appears only after the result is written.
        /// </summary>
        public void doFix()
        {
            string errMsg = YJXFUtils.WPFExecXfCmd(xfItemType);
            if (errMsg == "")
            {
                // BrushConverter matches these exact texts, so changing them changes the row
                // colour from green or red back to black.
                this.FixResult = "修复成功";
                this.FixErrMsg = "";
            }
            else
            {
                this.FixResult = "修复失败";
                this.FixErrMsg = errMsg;
            }
            this.Status = "已处理";

        }




    }
}
