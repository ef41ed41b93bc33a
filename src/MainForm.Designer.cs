namespace Growtopia_Host_Changer
{
    partial class MainForm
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
            ServersList = new System.Windows.Forms.ComboBox();
            saveHostList = new System.Windows.Forms.Button();
            deleteHostList = new System.Windows.Forms.Button();
            serverIp = new System.Windows.Forms.TextBox();
            serverName = new System.Windows.Forms.TextBox();
            saveNew = new System.Windows.Forms.Button();
            refreshButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // ServersList
            // 
            ServersList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            ServersList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            ServersList.FormattingEnabled = true;
            ServersList.Location = new System.Drawing.Point(12, 22);
            ServersList.Name = "ServersList";
            ServersList.Size = new System.Drawing.Size(121, 23);
            ServersList.TabIndex = 0;
            // 
            // saveHostList
            // 
            saveHostList.Location = new System.Drawing.Point(220, 22);
            saveHostList.Name = "saveHostList";
            saveHostList.Size = new System.Drawing.Size(75, 23);
            saveHostList.TabIndex = 1;
            saveHostList.Text = "save hosts";
            saveHostList.UseVisualStyleBackColor = true;
            saveHostList.Click += saveHostList_Click;
            // 
            // deleteHostList
            // 
            deleteHostList.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            deleteHostList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            deleteHostList.Location = new System.Drawing.Point(301, 22);
            deleteHostList.Name = "deleteHostList";
            deleteHostList.Size = new System.Drawing.Size(75, 23);
            deleteHostList.TabIndex = 2;
            deleteHostList.Text = "delete";
            deleteHostList.UseVisualStyleBackColor = false;
            deleteHostList.Click += deleteHostList_Click;
            // 
            // serverIp
            // 
            serverIp.ForeColor = System.Drawing.SystemColors.ScrollBar;
            serverIp.Location = new System.Drawing.Point(12, 51);
            serverIp.Name = "serverIp";
            serverIp.Size = new System.Drawing.Size(121, 23);
            serverIp.TabIndex = 3;
            serverIp.Text = "enter server ip";
            serverIp.Enter += serverIp_Enter;
            serverIp.Leave += serverIp_Leave;
            // 
            // serverName
            // 
            serverName.ForeColor = System.Drawing.SystemColors.ScrollBar;
            serverName.Location = new System.Drawing.Point(139, 51);
            serverName.Name = "serverName";
            serverName.Size = new System.Drawing.Size(121, 23);
            serverName.TabIndex = 4;
            serverName.Text = "enter server name";
            serverName.Enter += serverName_Enter;
            serverName.Leave += serverName_Leave;
            // 
            // saveNew
            // 
            saveNew.Location = new System.Drawing.Point(266, 51);
            saveNew.Name = "saveNew";
            saveNew.Size = new System.Drawing.Size(110, 23);
            saveNew.TabIndex = 5;
            saveNew.Text = "save new";
            saveNew.UseVisualStyleBackColor = true;
            saveNew.Click += saveNew_Click;
            // 
            // refreshButton
            // 
            refreshButton.Location = new System.Drawing.Point(139, 22);
            refreshButton.Name = "refreshButton";
            refreshButton.Size = new System.Drawing.Size(75, 23);
            refreshButton.TabIndex = 6;
            refreshButton.Text = "refresh";
            refreshButton.UseVisualStyleBackColor = true;
            refreshButton.Click += refreshButton_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = SystemColors.ControlDark;
            ClientSize = new System.Drawing.Size(385, 81);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Controls.Add(refreshButton);
            Controls.Add(saveNew);
            Controls.Add(serverName);
            Controls.Add(serverIp);
            Controls.Add(deleteHostList);
            Controls.Add(saveHostList);
            Controls.Add(ServersList);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "MainForm";
            ShowIcon = false;
            Text = "Growtopia Host Changer";
            Load += MainForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
