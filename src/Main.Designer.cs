using System;
using System.Windows.Forms;
using System.Drawing;
using Timer = System.Windows.Forms.Timer;

namespace PrerequisiteCheck
{
	partial class Main
	{
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
        	this.labelShortStatus = new System.Windows.Forms.Label();
        	this.labelDriverInfo = new System.Windows.Forms.Label();
        	this.labelAmdCodecsInfo = new System.Windows.Forms.Label();
        	this.linkLabelAmdCodecsDownload = new System.Windows.Forms.LinkLabel();
        	this.linkLabelDriverDownload = new System.Windows.Forms.LinkLabel();
        	this.labelBackground1 = new System.Windows.Forms.Label();
        	this.btnOk = new System.Windows.Forms.Button();
        	this.timerInit = new System.Windows.Forms.Timer(this.components);
        	this.timerCheck = new System.Windows.Forms.Timer(this.components);
        	this.labelTitle = new System.Windows.Forms.Label();
        	this.labelBackground2 = new System.Windows.Forms.Label();
        	this.linkFreeKLite = new System.Windows.Forms.LinkLabel();
        	this.labelNote = new System.Windows.Forms.Label();
        	this.pictureBoxAmdCodecsStatus = new System.Windows.Forms.PictureBox();
        	this.pictureBoxDriverStatus = new System.Windows.Forms.PictureBox();
        	this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
        	this.checkBoxShowAgain = new System.Windows.Forms.CheckBox();
        	this.pictureBoxCodecPackStatus = new System.Windows.Forms.PictureBox();
        	this.linkLabelOpenFreeCodecPackDownloadPage = new System.Windows.Forms.LinkLabel();
        	this.labelCodecPackInfo = new System.Windows.Forms.Label();
        	this.labelKLite64Info = new System.Windows.Forms.Label();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxAmdCodecsStatus)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxDriverStatus)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxCodecPackStatus)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// labelShortStatus
        	// 
        	resources.ApplyResources(this.labelShortStatus, "labelShortStatus");
        	this.labelShortStatus.Name = "labelShortStatus";
        	// 
        	// labelDriverInfo
        	// 
        	resources.ApplyResources(this.labelDriverInfo, "labelDriverInfo");
        	this.labelDriverInfo.Name = "labelDriverInfo";
        	// 
        	// labelAmdCodecsInfo
        	// 
        	resources.ApplyResources(this.labelAmdCodecsInfo, "labelAmdCodecsInfo");
        	this.labelAmdCodecsInfo.Name = "labelAmdCodecsInfo";
        	// 
        	// linkLabelAmdCodecsDownload
        	// 
        	resources.ApplyResources(this.linkLabelAmdCodecsDownload, "linkLabelAmdCodecsDownload");
        	this.linkLabelAmdCodecsDownload.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
        	this.linkLabelAmdCodecsDownload.Name = "linkLabelAmdCodecsDownload";
        	this.linkLabelAmdCodecsDownload.TabStop = true;
        	this.linkLabelAmdCodecsDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAmdCodecsDownload_LinkClicked);
        	// 
        	// linkLabelDriverDownload
        	// 
        	resources.ApplyResources(this.linkLabelDriverDownload, "linkLabelDriverDownload");
        	this.linkLabelDriverDownload.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
        	this.linkLabelDriverDownload.Name = "linkLabelDriverDownload";
        	this.linkLabelDriverDownload.TabStop = true;
        	this.linkLabelDriverDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDriverDownload_LinkClicked);
        	// 
        	// labelBackground1
        	// 
        	resources.ApplyResources(this.labelBackground1, "labelBackground1");
        	this.labelBackground1.BackColor = System.Drawing.Color.FromArgb(238, 240, 242);
        	this.labelBackground1.Name = "labelBackground1";
        	// 
        	// btnOk
        	// 
        	resources.ApplyResources(this.btnOk, "btnOk");
        	this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btnOk.Name = "btnOk";
        	this.btnOk.UseVisualStyleBackColor = true;
        	this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        	// 
        	// timerInit
        	// 
        	this.timerInit.Tick += new System.EventHandler(this.timerInit_Tick);
        	// 
        	// timerCheck
        	// 
        	this.timerCheck.Interval = 1000;
        	this.timerCheck.Tick += new System.EventHandler(this.timerCheck_Tick);
        	// 
        	// labelTitle
        	// 
        	resources.ApplyResources(this.labelTitle, "labelTitle");
        	this.labelTitle.Name = "labelTitle";
        	// 
        	// labelBackground2
        	// 
        	resources.ApplyResources(this.labelBackground2, "labelBackground2");
        	this.labelBackground2.BackColor = System.Drawing.Color.FromArgb(238, 240, 242);
        	this.labelBackground2.Name = "labelBackground2";
        	// 
        	// linkFreeKLite
        	// 
        	resources.ApplyResources(this.linkFreeKLite, "linkFreeKLite");
        	this.linkFreeKLite.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
        	this.linkFreeKLite.Name = "linkFreeKLite";
        	this.linkFreeKLite.TabStop = true;
        	this.linkFreeKLite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFreeKLite_LinkClicked);
        	// 
        	// labelNote
        	// 
        	resources.ApplyResources(this.labelNote, "labelNote");
        	this.labelNote.Name = "labelNote";
        	// 
        	// pictureBoxAmdCodecsStatus
        	// 
        	this.pictureBoxAmdCodecsStatus.BackColor = System.Drawing.Color.Transparent;
        	this.pictureBoxAmdCodecsStatus.Image = global::PrerequisiteCheck.Properties.Resources.Ok;
        	resources.ApplyResources(this.pictureBoxAmdCodecsStatus, "pictureBoxAmdCodecsStatus");
        	this.pictureBoxAmdCodecsStatus.Name = "pictureBoxAmdCodecsStatus";
        	this.pictureBoxAmdCodecsStatus.TabStop = false;
        	// 
        	// pictureBoxDriverStatus
        	// 
        	this.pictureBoxDriverStatus.BackColor = System.Drawing.Color.Transparent;
        	this.pictureBoxDriverStatus.Image = global::PrerequisiteCheck.Properties.Resources.Warning;
        	resources.ApplyResources(this.pictureBoxDriverStatus, "pictureBoxDriverStatus");
        	this.pictureBoxDriverStatus.Name = "pictureBoxDriverStatus";
        	this.pictureBoxDriverStatus.TabStop = false;
        	// 
        	// pictureBoxStatus
        	// 
        	this.pictureBoxStatus.BackColor = System.Drawing.Color.Transparent;
        	this.pictureBoxStatus.Image = global::PrerequisiteCheck.Properties.Resources.Ok;
        	resources.ApplyResources(this.pictureBoxStatus, "pictureBoxStatus");
        	this.pictureBoxStatus.Name = "pictureBoxStatus";
        	this.pictureBoxStatus.TabStop = false;
        	// 
        	// checkBoxShowAgain
        	// 
        	resources.ApplyResources(this.checkBoxShowAgain, "checkBoxShowAgain");
        	this.checkBoxShowAgain.Name = "checkBoxShowAgain";
        	this.checkBoxShowAgain.UseVisualStyleBackColor = true;
        	this.checkBoxShowAgain.CheckedChanged += new System.EventHandler(this.CheckBoxShowAgainOnCheckedChanged);
        	// 
        	// pictureBoxCodecPackStatus
        	// 
        	this.pictureBoxCodecPackStatus.BackColor = System.Drawing.Color.Transparent;
        	this.pictureBoxCodecPackStatus.Image = global::PrerequisiteCheck.Properties.Resources.Ok;
        	resources.ApplyResources(this.pictureBoxCodecPackStatus, "pictureBoxCodecPackStatus");
        	this.pictureBoxCodecPackStatus.Name = "pictureBoxCodecPackStatus";
        	this.pictureBoxCodecPackStatus.TabStop = false;
        	// 
        	// linkLabelOpenFreeCodecPackDownloadPage
        	// 
        	resources.ApplyResources(this.linkLabelOpenFreeCodecPackDownloadPage, "linkLabelOpenFreeCodecPackDownloadPage");
        	this.linkLabelOpenFreeCodecPackDownloadPage.LinkColor = System.Drawing.Color.FromArgb(0, 157, 226);
        	this.linkLabelOpenFreeCodecPackDownloadPage.Name = "linkLabelOpenFreeCodecPackDownloadPage";
        	this.linkLabelOpenFreeCodecPackDownloadPage.TabStop = true;
        	this.linkLabelOpenFreeCodecPackDownloadPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenFreeCodecPackDownloadPage_LinkClicked);
        	// 
        	// labelCodecPackInfo
        	// 
        	resources.ApplyResources(this.labelCodecPackInfo, "labelCodecPackInfo");
        	this.labelCodecPackInfo.Name = "labelCodecPackInfo";
        	// 
        	// labelKLite64Info
        	// 
        	resources.ApplyResources(this.labelKLite64Info, "labelKLite64Info");
        	this.labelKLite64Info.Name = "labelKLite64Info";
        	// 
        	// Main
        	// 
        	this.AcceptButton = this.btnOk;
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        	this.BackColor = System.Drawing.Color.White;
        	this.CancelButton = this.btnOk;
        	resources.ApplyResources(this, "$this");
        	this.Controls.Add(this.labelKLite64Info);
        	this.Controls.Add(this.checkBoxShowAgain);
        	this.Controls.Add(this.btnOk);
        	this.Controls.Add(this.linkLabelOpenFreeCodecPackDownloadPage);
        	this.Controls.Add(this.linkFreeKLite);
        	this.Controls.Add(this.linkLabelDriverDownload);
        	this.Controls.Add(this.linkLabelAmdCodecsDownload);
        	this.Controls.Add(this.pictureBoxCodecPackStatus);
        	this.Controls.Add(this.pictureBoxAmdCodecsStatus);
        	this.Controls.Add(this.pictureBoxDriverStatus);
        	this.Controls.Add(this.pictureBoxStatus);
        	this.Controls.Add(this.labelBackground2);
        	this.Controls.Add(this.labelTitle);
        	this.Controls.Add(this.labelBackground1);
        	this.Controls.Add(this.labelAmdCodecsInfo);
        	this.Controls.Add(this.labelDriverInfo);
        	this.Controls.Add(this.labelShortStatus);
        	this.Controls.Add(this.labelCodecPackInfo);
        	this.Controls.Add(this.labelNote);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "Main";
        	this.Load += new System.EventHandler(this.Form_Load);
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxAmdCodecsStatus)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxDriverStatus)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBoxCodecPackStatus)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

		private System.ComponentModel.IContainer components = null;

		private Label labelShortStatus;
		private Label labelDriverInfo;
		private Label labelAmdCodecsInfo;
		private LinkLabel linkLabelAmdCodecsDownload;
		private LinkLabel linkLabelDriverDownload;
		private Label labelBackground1;
		private Button btnOk;
		private Timer timerInit;
		private Timer timerCheck;
		private Label labelTitle;
		private Label labelBackground2;
		private LinkLabel linkFreeKLite;
		private PictureBox pictureBoxStatus;
		private PictureBox pictureBoxDriverStatus;
		private PictureBox pictureBoxAmdCodecsStatus;
		private Label labelNote;
		private CheckBox checkBoxShowAgain;
		private PictureBox pictureBoxCodecPackStatus;
		private LinkLabel linkLabelOpenFreeCodecPackDownloadPage;
		private Label labelCodecPackInfo;
		private Label labelKLite64Info;
	}
}
