namespace Torteno.DesktopProcess.SecureVNCViewer
{
	partial class SSLOptions
	{
		private void InitializeComponent()
		{
			this.clientCertificateFingerprintLabel = new System.Windows.Forms.Label();
			this.clientCertificateFingerprintTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// clientCertificateFingerprintLabel
			// 
			this.clientCertificateFingerprintLabel.AutoSize = true;
			this.clientCertificateFingerprintLabel.Location = new System.Drawing.Point(12, 15);
			this.clientCertificateFingerprintLabel.Name = "clientCertificateFingerprintLabel";
			this.clientCertificateFingerprintLabel.Size = new System.Drawing.Size(141, 13);
			this.clientCertificateFingerprintLabel.TabIndex = 0;
			this.clientCertificateFingerprintLabel.Text = "Client certificate fingerprint:";
			// 
			// clientCertificateFingerprintTextBox
			// 
			this.clientCertificateFingerprintTextBox.Location = new System.Drawing.Point(15, 31);
			this.clientCertificateFingerprintTextBox.Name = "clientCertificateFingerprintTextBox";
			this.clientCertificateFingerprintTextBox.Size = new System.Drawing.Size(300, 20);
			this.clientCertificateFingerprintTextBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(159, 63);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(240, 63);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SSLOptions
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(327, 98);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.clientCertificateFingerprintTextBox);
			this.Controls.Add(this.clientCertificateFingerprintLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SSLOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SSL options";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
