/*
 * A dialog that, at Load, copies six Assembly* properties of a new GoogleAnalytics object into its
 * labels, and closes when OK is clicked.
 */
using SqlBackup.Library.Utils;
using System;
using System.Windows.Forms;

namespace SqlBackup
{
    /// <summary>
    /// Shows the library assembly's attributes, read through GoogleAnalytics.
    /// </summary>
    public partial class AboutUs : Form
    {
        public AboutUs()
        {
            InitializeComponent();
        }

        private void AboutUs_Load(object sender, EventArgs e)
        {
            // Runs after InitializeComponent, so these values replace the "Title", "Description"
            // and "-" placeholder texts set in the designer.
            var info = new GoogleAnalytics();
            lblTitle.Text = info.AssemblyTitle;
            lblDescription.Text = info.AssemblyDescription;
            lblProductValue.Text = info.AssemblyProduct;
            lblVersionValue.Text = info.AssemblyVersion;
            lblCompanyValue.Text = info.AssemblyCompany;
            lblCopyrightValue.Text = info.AssemblyCopyright;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
