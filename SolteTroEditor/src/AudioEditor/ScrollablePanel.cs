/*
 * A Panel that hides its own vertical scroll bar after every paint by calling the Win32
 * ShowScrollBar function on its window handle. The components container is created in
 * InitializeComponent and disposed along with the panel.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AudioEditor
{
    public class ScrollablePanel : Panel
    {
        private System.ComponentModel.IContainer components;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);

        public ScrollablePanel()
        {
            InitializeComponent();
        }

        public ScrollablePanel(IContainer container)
        {
            // Adding the panel to the container ties its disposal to the container's.
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // wBar 1 is SB_VERT and bShow 0 hides it; repeating this on each paint hides the bar
            // again whenever it has been shown, and the horizontal bar is left untouched.
            ShowScrollBar(this.Handle, 1/* Vertical */, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


    }

}
