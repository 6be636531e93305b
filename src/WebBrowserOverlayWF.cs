/*
 * Hosts a WinForms WebBrowser in a borderless form that has no taskbar entry. The form is owned by
 * the WPF window that holds a given element and is kept over that element's screen rectangle. The
 * element's LayoutUpdated event and the owner window's move and size events all call Reposition.
 * ShowWebBrowser hooks up the window events on first use and shows the form, and Reposition does
 * nothing while the form is hidden.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using WinForms = System.Windows.Forms;

namespace WebBrowserOnTransparentWindow
{
    /// <summary>
    /// WPF窗口上的WinForms浏览器：一个归WPF窗口所有的无边框窗体，始终盖在放置目标所在的屏幕区域上，
    /// 随窗口移动和缩放。
    /// </summary>
    public class WebBrowserOverlayWF
    {
        private readonly FrameworkElement _placementTarget;
        private readonly WinForms.Form _form;
        /// <summary>
        /// Set on the first ShowWebBrowser call and reused after that, so the window's handlers are
        /// attached only once.
        /// </summary>
        private Window _owner;

        public WinForms.WebBrowser WebBrowser { get; private set; }

        public WebBrowserOverlayWF(FrameworkElement placementTarget)
        {
            _placementTarget = placementTarget;
            _form = new WinForms.Form
            {
                FormBorderStyle = WinForms.FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = WinForms.FormStartPosition.Manual
            };
            WebBrowser = new WinForms.WebBrowser { Dock = WinForms.DockStyle.Fill, ScriptErrorsSuppressed = true };
            _form.Controls.Add(WebBrowser);
            placementTarget.LayoutUpdated += delegate { Reposition(); };
        }

        /// <summary>
        /// 可在任意线程调用：交给放置目标的Dispatcher执行，返回时窗体已显示。
        /// </summary>
        public void ShowWebBrowser()
        {
            _placementTarget.Dispatcher.Invoke(new Action(() =>
            {
                if (_owner == null)
                {
                    // 窗口显示后才有句柄，所以第一次显示时才挂到窗口上。
                    _owner = Window.GetWindow(_placementTarget);
                    _owner.LocationChanged += delegate { Reposition(); };
                    _owner.SizeChanged += delegate { Reposition(); };
                }
                if (!_form.Visible)
                {
                    // Giving the WPF window's handle as owner keeps the form above that window.
                    _form.Show(new OwnerHandle(new WindowInteropHelper(_owner).Handle));
                }
                Reposition();
            }));
        }

        public void HiddenWebBrowser()
        {
            _placementTarget.Dispatcher.Invoke(new Action(() => _form.Hide()));
        }

        //把窗体移到放置目标的屏幕区域（PointToScreen得到设备像素，宽高按DPI换算）
        private void Reposition()
        {
            PresentationSource source = PresentationSource.FromVisual(_placementTarget);
            // Layout events can come before the form is shown, or while the element has no
            // presentation source; both cases are skipped.
            if (!_form.Visible || source == null)
            {
                return;
            }
            Point topLeft = _placementTarget.PointToScreen(new Point(0, 0));
            Matrix toDevice = source.CompositionTarget.TransformToDevice;
            // PointToScreen already gives device pixels, so only the size is scaled. At 150%
            // scaling M11 is 1.5, so an element 400 units wide gives a form 600 pixels wide.
            _form.SetBounds((int)topLeft.X, (int)topLeft.Y,
                (int)(_placementTarget.ActualWidth * toDevice.M11), (int)(_placementTarget.ActualHeight * toDevice.M22));
        }

        private class OwnerHandle : WinForms.IWin32Window
        {
            public OwnerHandle(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; private set; }
        }
    }
}
