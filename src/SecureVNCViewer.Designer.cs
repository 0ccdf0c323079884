namespace Torteno.DesktopProcess.SecureVNCViewer
{
	partial class SecureVNCViewer
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecureVNCViewer));
			this.remoteHostTextBox = new System.Windows.Forms.TextBox();
			this.hostLabel = new System.Windows.Forms.Label();
			this.noEncryptionRadioButton = new System.Windows.Forms.RadioButton();
			this.sshRadioButton = new System.Windows.Forms.RadioButton();
			this.sslRadioButton = new System.Windows.Forms.RadioButton();
			this.useTunnelingLabel = new System.Windows.Forms.Label();
			this.connectButton = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.optionsButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.profileComboBox = new System.Windows.Forms.ComboBox();
			this.profileLabel = new System.Windows.Forms.Label();
			this.viewerProgramLabel = new System.Windows.Forms.Label();
			this.viewerProgramTextBox = new System.Windows.Forms.TextBox();
			this.viewerProgramBrowseButton = new System.Windows.Forms.Button();
			this.argumentsTextBox = new System.Windows.Forms.TextBox();
			this.argumentsLabel = new System.Windows.Forms.Label();
			this.argumentsHelpToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.argumentsHelpLabel = new System.Windows.Forms.Label();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// remoteHostTextBox
			// 
			this.remoteHostTextBox.Location = new System.Drawing.Point(109, 52);
			this.remoteHostTextBox.Name = "remoteHostTextBox";
			this.remoteHostTextBox.Size = new System.Drawing.Size(205, 20);
			this.remoteHostTextBox.TabIndex = 1;
			// 
			// hostLabel
			// 
			this.hostLabel.AutoSize = true;
			this.hostLabel.Location = new System.Drawing.Point(16, 55);
			this.hostLabel.Name = "hostLabel";
			this.hostLabel.Size = new System.Drawing.Size(90, 13);
			this.hostLabel.TabIndex = 1;
			this.hostLabel.Text = "VNC host:display:";
			// 
			// noEncryptionRadioButton
			// 
			this.noEncryptionRadioButton.AutoSize = true;
			this.noEncryptionRadioButton.Location = new System.Drawing.Point(109, 150);
			this.noEncryptionRadioButton.Name = "noEncryptionRadioButton";
			this.noEncryptionRadioButton.Size = new System.Drawing.Size(91, 17);
			this.noEncryptionRadioButton.TabIndex = 5;
			this.noEncryptionRadioButton.TabStop = true;
			this.noEncryptionRadioButton.Text = "No encryption";
			this.noEncryptionRadioButton.UseVisualStyleBackColor = true;
			this.noEncryptionRadioButton.CheckedChanged += new System.EventHandler(this.SetOptionsButtonStatus);
			// 
			// sshRadioButton
			// 
			this.sshRadioButton.AutoSize = true;
			this.sshRadioButton.Location = new System.Drawing.Point(109, 173);
			this.sshRadioButton.Name = "sshRadioButton";
			this.sshRadioButton.Size = new System.Drawing.Size(47, 17);
			this.sshRadioButton.TabIndex = 6;
			this.sshRadioButton.TabStop = true;
			this.sshRadioButton.Text = "SSH";
			this.sshRadioButton.UseVisualStyleBackColor = true;
			this.sshRadioButton.CheckedChanged += new System.EventHandler(this.SetOptionsButtonStatus);
			// 
			// sslRadioButton
			// 
			this.sslRadioButton.AutoSize = true;
			this.sslRadioButton.Location = new System.Drawing.Point(109, 196);
			this.sslRadioButton.Name = "sslRadioButton";
			this.sslRadioButton.Size = new System.Drawing.Size(45, 17);
			this.sslRadioButton.TabIndex = 7;
			this.sslRadioButton.TabStop = true;
			this.sslRadioButton.Text = "SSL";
			this.sslRadioButton.UseVisualStyleBackColor = true;
			this.sslRadioButton.CheckedChanged += new System.EventHandler(this.SetOptionsButtonStatus);
			// 
			// useTunnelingLabel
			// 
			this.useTunnelingLabel.AutoSize = true;
			this.useTunnelingLabel.Location = new System.Drawing.Point(28, 152);
			this.useTunnelingLabel.Name = "useTunnelingLabel";
			this.useTunnelingLabel.Size = new System.Drawing.Size(75, 13);
			this.useTunnelingLabel.TabIndex = 5;
			this.useTunnelingLabel.Text = "Use tunneling:";
			this.useTunnelingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// connectButton
			// 
			this.connectButton.Location = new System.Drawing.Point(48, 235);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(75, 23);
			this.connectButton.TabIndex = 8;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 278);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(330, 22);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 7;
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// optionsButton
			// 
			this.optionsButton.Enabled = false;
			this.optionsButton.Location = new System.Drawing.Point(129, 235);
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Size = new System.Drawing.Size(75, 23);
			this.optionsButton.TabIndex = 9;
			this.optionsButton.Text = "Options...";
			this.optionsButton.UseVisualStyleBackColor = true;
			this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(210, 235);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 10;
			this.saveButton.Text = "Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// profileComboBox
			// 
			this.profileComboBox.FormattingEnabled = true;
			this.profileComboBox.Location = new System.Drawing.Point(109, 19);
			this.profileComboBox.Name = "profileComboBox";
			this.profileComboBox.Size = new System.Drawing.Size(121, 21);
			this.profileComboBox.Sorted = true;
			this.profileComboBox.TabIndex = 0;
			this.profileComboBox.SelectedIndexChanged += new System.EventHandler(this.profileComboBox_SelectedIndexChanged);
			// 
			// profileLabel
			// 
			this.profileLabel.AutoSize = true;
			this.profileLabel.Location = new System.Drawing.Point(67, 22);
			this.profileLabel.Name = "profileLabel";
			this.profileLabel.Size = new System.Drawing.Size(39, 13);
			this.profileLabel.TabIndex = 11;
			this.profileLabel.Text = "Profile:";
			// 
			// viewerProgramLabel
			// 
			this.viewerProgramLabel.AutoSize = true;
			this.viewerProgramLabel.Location = new System.Drawing.Point(23, 88);
			this.viewerProgramLabel.Name = "viewerProgramLabel";
			this.viewerProgramLabel.Size = new System.Drawing.Size(83, 13);
			this.viewerProgramLabel.TabIndex = 12;
			this.viewerProgramLabel.Text = "Viewer program:";
			// 
			// viewerProgramTextBox
			// 
			this.viewerProgramTextBox.Location = new System.Drawing.Point(109, 85);
			this.viewerProgramTextBox.Name = "viewerProgramTextBox";
			this.viewerProgramTextBox.Size = new System.Drawing.Size(176, 20);
			this.viewerProgramTextBox.TabIndex = 2;
			// 
			// viewerProgramBrowseButton
			// 
			this.viewerProgramBrowseButton.Location = new System.Drawing.Point(290, 85);
			this.viewerProgramBrowseButton.Margin = new System.Windows.Forms.Padding(0);
			this.viewerProgramBrowseButton.Name = "viewerProgramBrowseButton";
			this.viewerProgramBrowseButton.Size = new System.Drawing.Size(24, 21);
			this.viewerProgramBrowseButton.TabIndex = 3;
			this.viewerProgramBrowseButton.Text = "...";
			this.viewerProgramBrowseButton.UseVisualStyleBackColor = true;
			this.viewerProgramBrowseButton.Click += new System.EventHandler(this.viewerProgramBrowseButton_Click);
			// 
			// argumentsTextBox
			// 
			this.argumentsTextBox.Location = new System.Drawing.Point(109, 118);
			this.argumentsTextBox.Name = "argumentsTextBox";
			this.argumentsTextBox.Size = new System.Drawing.Size(176, 20);
			this.argumentsTextBox.TabIndex = 4;
			// 
			// argumentsLabel
			// 
			this.argumentsLabel.AutoSize = true;
			this.argumentsLabel.Location = new System.Drawing.Point(43, 121);
			this.argumentsLabel.Name = "argumentsLabel";
			this.argumentsLabel.Size = new System.Drawing.Size(60, 13);
			this.argumentsLabel.TabIndex = 16;
			this.argumentsLabel.Text = "Arguments:";
			// 
			// argumentsHelpLabel
			// 
			this.argumentsHelpLabel.AutoSize = true;
			this.argumentsHelpLabel.Location = new System.Drawing.Point(291, 121);
			this.argumentsHelpLabel.Name = "argumentsHelpLabel";
			this.argumentsHelpLabel.Size = new System.Drawing.Size(13, 13);
			this.argumentsHelpLabel.TabIndex = 17;
			this.argumentsHelpLabel.Text = "?";
			this.argumentsHelpLabel.MouseLeave += new System.EventHandler(this.argumentsHelpLabel_MouseLeave);
			this.argumentsHelpLabel.MouseEnter += new System.EventHandler(this.argumentsHelpLabel_MouseEnter);
			// 
			// SecureVNCViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(330, 300);
			this.Controls.Add(this.argumentsHelpLabel);
			this.Controls.Add(this.argumentsLabel);
			this.Controls.Add(this.argumentsTextBox);
			this.Controls.Add(this.viewerProgramBrowseButton);
			this.Controls.Add(this.viewerProgramTextBox);
			this.Controls.Add(this.viewerProgramLabel);
			this.Controls.Add(this.profileLabel);
			this.Controls.Add(this.profileComboBox);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.optionsButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.useTunnelingLabel);
			this.Controls.Add(this.sslRadioButton);
			this.Controls.Add(this.sshRadioButton);
			this.Controls.Add(this.noEncryptionRadioButton);
			this.Controls.Add(this.hostLabel);
			this.Controls.Add(this.remoteHostTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SecureVNCViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Secure VNC Viewer";
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
