namespace ServoTerm4
{
  partial class Form_servoterm_About
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.lblProduct = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // lblProduct
      //
      this.lblProduct.AutoSize = true;
      this.lblProduct.Location = new System.Drawing.Point(12, 15);
      this.lblProduct.Name = "lblProduct";
      this.lblProduct.TabIndex = 0;
      this.lblProduct.Text = "ServoTerm 4, Example Company";
      //
      // lblVersion
      //
      this.lblVersion.AutoSize = true;
      this.lblVersion.Location = new System.Drawing.Point(12, 40);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.TabIndex = 1;
      //
      // btnOK
      //
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(197, 70);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      //
      // Form_servoterm_About
      //
      this.AcceptButton = this.btnOK;
      this.ClientSize = new System.Drawing.Size(284, 105);
      this.Controls.Add(this.lblProduct);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_servoterm_About";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About ServoTerm 4";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblProduct;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Button btnOK;
  }
}
