using System;
using System.Windows.Forms;

namespace SqlBackup
{
    /// <summary>
    /// One backup target in MainPage's target panel: a clickable title, a description and a delete
    /// button. Both events carry TargetIndex, the target's position in the job's Targets.Items.
    /// </summary>
    public partial class UITarget : UserControl
    {
        public class TargetClickEventArgs : EventArgs
        {
            public int Index { get; set; }
        }

        public event EventHandler<TargetClickEventArgs> OnTitleClicked;
        public event EventHandler<TargetClickEventArgs> OnDeleteClicked;

        public UITarget()
        {
            InitializeComponent();
        }

        public int TargetIndex { get; set; }

        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public string Description
        {
            get => lblDescription.Text;
            set => lblDescription.Text = value;
        }

        private void lblTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnTitleClicked?.Invoke(this, new TargetClickEventArgs { Index = TargetIndex });
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            OnDeleteClicked?.Invoke(this, new TargetClickEventArgs { Index = TargetIndex });
        }
    }
}
