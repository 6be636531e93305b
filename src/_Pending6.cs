// Placeholder until issue 6 lands: signatures only.
namespace RalvoNo.Entity
{
    public abstract class CheckItem
    {
        public CheckItem(string ACheckName, string AStatus, string AccessIp, string AAccessPort) { this.AccessIp = AccessIp; }
        public string CheckName { get; set; }
        public string Status { get; set; }
        public string AccessIp { get; set; }
        public string AccessPort { get; set; }
        public abstract void DoCheck();
    }
}
