using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace ObmeVio
{
    [DebuggerNonUserCode]
    class TablessControl : TabControl
    {
        private bool showTabs = true;
        /// <summary>
        /// Надо ли скрывать табы во время выполнения
        /// </summary>
        [DefaultValue(true)]
        public bool ShowTabs
        {
            get { return showTabs; }
            set
            {
                showTabs = value;
                Refresh();
            }
        }
        private bool showTabsDesign = true;
        /// <summary>
        /// Надо ли скрывать табы во время design
        /// </summary>
        [DefaultValue(true)]
        public bool ShowTabsDesign
        {
            get { return showTabsDesign; }
            set
            {
                showTabsDesign = value;
                Refresh();
            }
        }
        protected override void WndProc(ref Message m)
        {
            if (ShowTabs) //Проверяем, надо ли скрывать таблы. НЕТ - тогда просто работает в стандартном режиме.
                base.WndProc(ref m);
            else
            {
                bool bFlag = false;
                // This message is intercepted only while ShowTabs is false. Setting Result to 1
                // and skipping base handling replaces the default processing.
                if (m.Msg == 0x1328)
                {
                    // In design mode, hiding depends on ShowTabsDesign. At run time, it depends on
                    // ShowTabs alone.
                    if (!ShowTabsDesign && DesignMode)
                    {
                        m.Result = (IntPtr)1;
                        bFlag = true;
                    }
                    if (!ShowTabs && !DesignMode)
                    {
                        m.Result = (IntPtr)1;
                        bFlag = true;
                    }
                }
                // Every other message, and this one when neither condition applies, falls through
                // to normal TabControl handling.
                if (!bFlag)
                    base.WndProc(ref m);
            }
        }
    }
}

namespace ObmeVio.Controls
{
    // The name the screens use for this control.
    class TablessControl : ObmeVio.TablessControl
    {
    }
}
