// Placeholder until issue 4 lands: signatures only.
using System;

namespace RalvoNo.CSBG
{
    public class KprjUtils
    {
        public static bool OpenKprj() { throw new NotImplementedException(); }
    }
}

namespace Aisino.utils
{
    public class FTP
    {
        public void showDownload(string code, string remoteDir) { throw new NotImplementedException(); }
    }
}

namespace RalvoNo
{
    public class frmFpcx : WebContent { }
}
