// Stand-in for DevExpress WinForms (commercial, not served): DevExpress.XtraEditors, each control
// on the WinForms control it stands for, with only the members LoRaTool calls.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public enum LabelAutoSizeMode
    {
        /// <summary>
        /// Only Default and None exist here; DevExpress LabelAutoSizeMode also has Horizontal and
        /// Vertical.
        /// </summary>
        Default,
        None,
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode mAutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.TextOptions.Changed = () => TextAlign = Appearance.Alignment;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return mAutoSizeMode; }
            set { mAutoSizeMode = value; AutoSize = (value != LabelAutoSizeMode.None); }
        }
    }

    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        /// <summary>
        /// Properties is a plain RepositoryItem here with no text settings; in DevExpress
        /// TextEdit.Properties is a RepositoryItemTextEdit.
        /// </summary>
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar mBar;

        internal RepositoryItemProgressBar(ProgressBar bar)
        {
            mBar = bar;
        }

        public int Minimum
        {
            get { return mBar.Minimum; }
            set { mBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return mBar.Maximum; }
            set { mBar.Maximum = value; }
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }

        public int Position
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
