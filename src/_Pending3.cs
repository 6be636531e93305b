// Placeholder until issue 3 lands: signatures only.
using System;

namespace RalvoNo
{
    public class FrmLogin : System.Windows.Forms.Form { }

    public class AnnoucementListForm : System.Windows.Forms.Form
    {
        public void showAnnoucementListForm(string swjgdm, bool force) { throw new NotImplementedException(); }
    }
}
