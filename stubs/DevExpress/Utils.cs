// Stand-in for DevExpress WinForms (commercial, not served): DevExpress.Utils, only what LoRaTool calls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment mHAlignment;
        internal Action Changed;

        public HorzAlignment HAlignment
        {
            get { return mHAlignment; }
            // Setting HAlignment calls Changed, which throws when no control has set it;
            // DevExpress TextOptions takes the value on its own.
            set { mHAlignment = value; Changed(); }
        }
    }

    /* 控件外观: 文本对齐 */
    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        internal ContentAlignment Alignment
        {
            get
            {
                if (!Options.UseTextOptions || TextOptions.HAlignment != HorzAlignment.Center)
                {
                    return ContentAlignment.MiddleLeft;
                }
                return ContentAlignment.MiddleCenter;
            }
        }
    }
}
