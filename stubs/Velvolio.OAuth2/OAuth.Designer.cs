// Stand-in for the maker's sign-in dialog: its designer part.
namespace Velvolio.OAuth2
{
partial class OAuth
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblUrl = new System.Windows.Forms.Label();
        this.txtUrl = new System.Windows.Forms.TextBox();
        this.btnSignIn = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        //
        // lblUrl
        //
        this.lblUrl.AutoSize = true;
        this.lblUrl.Location = new System.Drawing.Point(12, 9);
        this.lblUrl.Name = "lblUrl";
        this.lblUrl.Size = new System.Drawing.Size(50, 13);
        this.lblUrl.TabIndex = 0;
        this.lblUrl.Text = "Sign in at:";
        //
        // txtUrl
        //
        this.txtUrl.Location = new System.Drawing.Point(12, 27);
        this.txtUrl.Multiline = true;
        this.txtUrl.Name = "txtUrl";
        this.txtUrl.ReadOnly = true;
        this.txtUrl.Size = new System.Drawing.Size(400, 60);
        this.txtUrl.TabIndex = 1;
        //
        // btnSignIn
        //
        this.btnSignIn.Location = new System.Drawing.Point(256, 97);
        this.btnSignIn.Name = "btnSignIn";
        this.btnSignIn.Size = new System.Drawing.Size(75, 23);
        this.btnSignIn.TabIndex = 2;
        this.btnSignIn.Text = "Sign in";
        this.btnSignIn.UseVisualStyleBackColor = true;
        this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
        //
        // btnCancel
        //
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(337, 97);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        //
        // OAuth
        //
        this.AcceptButton = this.btnSignIn;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(424, 132);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSignIn);
        this.Controls.Add(this.txtUrl);
        this.Controls.Add(this.lblUrl);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OAuth";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Sign in";
        this.Load += new System.EventHandler(this.OAuth_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblUrl;
    private System.Windows.Forms.TextBox txtUrl;
    private System.Windows.Forms.Button btnSignIn;
    private System.Windows.Forms.Button btnCancel;
}
}
