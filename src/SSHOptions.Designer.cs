namespace Torteno.DesktopProcess.SecureVNCViewer
{
	partial class SSHOptions
	{
		private void InitializeComponent()
		{
			this.usernameLabel = new System.Windows.Forms.Label();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			this.privateKeyFileLabel = new System.Windows.Forms.Label();
			this.privateKeyFileTextBox = new System.Windows.Forms.TextBox();
			this.initialCommandLabel = new System.Windows.Forms.Label();
			this.initialCommandTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// usernameLabel
			// 
			this.usernameLabel.AutoSize = true;
			this.usernameLabel.Location = new System.Drawing.Point(49, 15);
			this.usernameLabel.Name = "usernameLabel";
			this.usernameLabel.Size = new System.Drawing.Size(58, 13);
			this.usernameLabel.TabIndex = 0;
			this.usernameLabel.Text = "Username:";
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.Location = new System.Drawing.Point(110, 12);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.Size = new System.Drawing.Size(205, 20);
			this.usernameTextBox.TabIndex = 1;
			// 
			// privateKeyFileLabel
			// 
			this.privateKeyFileLabel.AutoSize = true;
			this.privateKeyFileLabel.Location = new System.Drawing.Point(26, 41);
			this.privateKeyFileLabel.Name = "privateKeyFileLabel";
			this.privateKeyFileLabel.Size = new System.Drawing.Size(81, 13);
			this.privateKeyFileLabel.TabIndex = 2;
			this.privateKeyFileLabel.Text = "Private key file:";
			// 
			// privateKeyFileTextBox
			// 
			this.privateKeyFileTextBox.Location = new System.Drawing.Point(110, 38);
			this.privateKeyFileTextBox.Name = "privateKeyFileTextBox";
			this.privateKeyFileTextBox.Size = new System.Drawing.Size(205, 20);
			this.privateKeyFileTextBox.TabIndex = 3;
			// 
			// initialCommandLabel
			// 
			this.initialCommandLabel.AutoSize = true;
			this.initialCommandLabel.Location = new System.Drawing.Point(21, 67);
			this.initialCommandLabel.Name = "initialCommandLabel";
			this.initialCommandLabel.Size = new System.Drawing.Size(86, 13);
			this.initialCommandLabel.TabIndex = 4;
			this.initialCommandLabel.Text = "Initial command:";
			// 
			// initialCommandTextBox
			// 
			this.initialCommandTextBox.Location = new System.Drawing.Point(110, 64);
			this.initialCommandTextBox.Name = "initialCommandTextBox";
			this.initialCommandTextBox.Size = new System.Drawing.Size(205, 20);
			this.initialCommandTextBox.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(159, 98);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(240, 98);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SSHOptions
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(327, 133);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.initialCommandTextBox);
			this.Controls.Add(this.initialCommandLabel);
			this.Controls.Add(this.privateKeyFileTextBox);
			this.Controls.Add(this.privateKeyFileLabel);
			this.Controls.Add(this.usernameTextBox);
			this.Controls.Add(this.usernameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SSHOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SSH options";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
