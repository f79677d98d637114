namespace TELRAVIK.Bib.MainUI
{
	partial class FrmMain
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.navBarControl = new TELRAVIK.Bib.Controls.BibNavBarControl();
			this.navBarGroupLibrary = new TELRAVIK.Bib.Controls.BibNavBarGroup();
			this.navBarItemLibraryAddInstallerCopy = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemLibraryAddInstallerShortcut = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemLibraryAddFromUpdateService = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemLibraryDeleteInstaller = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarGroupBatchInstallerSpecifications = new TELRAVIK.Bib.Controls.BibNavBarGroup();
			this.navBarItemSpecificationsCreate = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemSpecificationsEdit = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemSpecificationsDelete = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemSpecificationsCopy = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.navBarItemSpecificationsBuild = new TELRAVIK.Bib.Controls.BibNavBarItem();
			this.barManager = new TELRAVIK.Bib.Controls.BibBarManager(this.components);
			this.barMenu = new DevExpress.XtraBars.Bar();
			this.barSubItemFile = new TELRAVIK.Bib.Controls.BibBarSubItem();
			this.barButtonItemPreferences = new TELRAVIK.Bib.Controls.BibBarButtonItem();
			this.barButtonItemExit = new TELRAVIK.Bib.Controls.BibBarButtonItem();
			this.barSubItemHelp = new TELRAVIK.Bib.Controls.BibBarSubItem();
			this.barButtonItemBibHelp = new TELRAVIK.Bib.Controls.BibBarButtonItem();
			this.barButtonItemPatents = new TELRAVIK.Bib.Controls.BibBarButtonItem();
			this.barButtonItemAbout = new TELRAVIK.Bib.Controls.BibBarButtonItem();
			this.barStatus = new DevExpress.XtraBars.Bar();
			this.barStaticItemHoverHelp = new TELRAVIK.Bib.Controls.BibBarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.pnlViewContainer = new TELRAVIK.Bib.Controls.BibPanelControl();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlViewContainer)).BeginInit();
			this.SuspendLayout();
			// 
			// navBarControl
			// 
			this.navBarControl.ActiveGroup = this.navBarGroupLibrary;
			this.navBarControl.ContentButtonHint = null;
			this.navBarControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
			this.navBarGroupLibrary,
			this.navBarGroupBatchInstallerSpecifications});
			this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
			this.navBarItemSpecificationsCreate,
			this.navBarItemSpecificationsEdit,
			this.navBarItemSpecificationsDelete,
			this.navBarItemSpecificationsCopy,
			this.navBarItemSpecificationsBuild,
			this.navBarItemLibraryAddInstallerCopy,
			this.navBarItemLibraryDeleteInstaller,
			this.navBarItemLibraryAddInstallerShortcut,
			this.navBarItemLibraryAddFromUpdateService});
			this.navBarControl.Location = new System.Drawing.Point(0, 24);
			this.navBarControl.Name = "navBarControl";
			this.navBarControl.OptionsNavPane.ExpandedWidth = 281;
			this.navBarControl.Size = new System.Drawing.Size(281, 597);
			this.navBarControl.TabIndex = 0;
			this.navBarControl.Text = "navBarControl";
			this.navBarControl.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.NavBarControl_ActiveGroupChanged);
			this.navBarControl.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarControl_LinkClicked);
			this.navBarControl.MouseLeave += new System.EventHandler(this.NavBarControl_MouseLeave);
			this.navBarControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NavBarControl_MouseMove);
			// 
			// navBarGroupLibrary
			// 
			this.navBarGroupLibrary.Caption = "navBarGroupLibrary";
			this.navBarGroupLibrary.Expanded = true;
			this.navBarGroupLibrary.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemLibraryAddInstallerCopy),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemLibraryAddInstallerShortcut),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemLibraryAddFromUpdateService),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemLibraryDeleteInstaller)});
			this.navBarGroupLibrary.Name = "navBarGroupLibrary";
			this.navBarGroupLibrary.SmallImage = global::TELRAVIK.Bib.Properties.Resources.SourceInstallerLibrary;
			// 
			// navBarItemLibraryAddInstallerCopy
			// 
			this.navBarItemLibraryAddInstallerCopy.Caption = "navBarItemLibraryAddInstallerCopy";
			this.navBarItemLibraryAddInstallerCopy.Name = "navBarItemLibraryAddInstallerCopy";
			this.navBarItemLibraryAddInstallerCopy.SmallImage = global::TELRAVIK.Bib.Properties.Resources.AddInstallerCopy;
			// 
			// navBarItemLibraryAddInstallerShortcut
			// 
			this.navBarItemLibraryAddInstallerShortcut.Caption = "navBarItemLibraryAddInstallerShortcut";
			this.navBarItemLibraryAddInstallerShortcut.Name = "navBarItemLibraryAddInstallerShortcut";
			this.navBarItemLibraryAddInstallerShortcut.SmallImage = global::TELRAVIK.Bib.Properties.Resources.AddInstallerShortcut;
			// 
			// navBarItemLibraryAddFromUpdateService
			// 
			this.navBarItemLibraryAddFromUpdateService.Caption = "navBarItemLibraryAddFromUpdateService";
			this.navBarItemLibraryAddFromUpdateService.Name = "navBarItemLibraryAddFromUpdateService";
			this.navBarItemLibraryAddFromUpdateService.SmallImage = global::TELRAVIK.Bib.Properties.Resources.AddFromUpdateService;
			// 
			// navBarItemLibraryDeleteInstaller
			// 
			this.navBarItemLibraryDeleteInstaller.Caption = "navBarItemLibraryDeleteInstaller";
			this.navBarItemLibraryDeleteInstaller.Name = "navBarItemLibraryDeleteInstaller";
			this.navBarItemLibraryDeleteInstaller.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Delete;
			// 
			// navBarGroupBatchInstallerSpecifications
			// 
			this.navBarGroupBatchInstallerSpecifications.Caption = "navBarGroupBatchInstallerSpecifications";
			this.navBarGroupBatchInstallerSpecifications.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpecificationsCreate),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpecificationsEdit),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpecificationsDelete),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpecificationsCopy),
			new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpecificationsBuild)});
			this.navBarGroupBatchInstallerSpecifications.Name = "navBarGroupBatchInstallerSpecifications";
			this.navBarGroupBatchInstallerSpecifications.SmallImage = global::TELRAVIK.Bib.Properties.Resources.BatchInstallerSpecifications;
			// 
			// navBarItemSpecificationsCreate
			// 
			this.navBarItemSpecificationsCreate.Caption = "navBarItemCreate";
			this.navBarItemSpecificationsCreate.Name = "navBarItemSpecificationsCreate";
			this.navBarItemSpecificationsCreate.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Create;
			// 
			// navBarItemSpecificationsEdit
			// 
			this.navBarItemSpecificationsEdit.Caption = "navBarItemEdit";
			this.navBarItemSpecificationsEdit.Name = "navBarItemSpecificationsEdit";
			this.navBarItemSpecificationsEdit.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Edit;
			// 
			// navBarItemSpecificationsDelete
			// 
			this.navBarItemSpecificationsDelete.Caption = "navBarItemDelete";
			this.navBarItemSpecificationsDelete.Name = "navBarItemSpecificationsDelete";
			this.navBarItemSpecificationsDelete.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Delete;
			// 
			// navBarItemSpecificationsCopy
			// 
			this.navBarItemSpecificationsCopy.Caption = "navBarItemCopy";
			this.navBarItemSpecificationsCopy.Name = "navBarItemSpecificationsCopy";
			this.navBarItemSpecificationsCopy.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Copy;
			// 
			// navBarItemSpecificationsBuild
			// 
			this.navBarItemSpecificationsBuild.Caption = "navBarItemBuild";
			this.navBarItemSpecificationsBuild.Name = "navBarItemSpecificationsBuild";
			this.navBarItemSpecificationsBuild.SmallImage = global::TELRAVIK.Bib.Properties.Resources.Build;
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.barMenu,
			this.barStatus});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barSubItemFile,
			this.barSubItemHelp,
			this.barStaticItemHoverHelp,
			this.barButtonItemExit,
			this.barButtonItemPreferences,
			this.barButtonItemBibHelp,
			this.barButtonItemPatents,
			this.barButtonItemAbout});
			this.barManager.MainMenu = this.barMenu;
			this.barManager.MaxItemId = 32;
			this.barManager.StatusBar = this.barStatus;
			this.barManager.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.BarManager_HighlightedLinkChanged);
			// 
			// barMenu
			// 
			this.barMenu.BarName = "Menu Bar";
			this.barMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.barMenu.DockCol = 0;
			this.barMenu.DockRow = 0;
			this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
			this.barMenu.OptionsBar.DrawDragBorder = false;
			this.barMenu.OptionsBar.UseWholeRow = true;
			this.barMenu.Text = "Menu Bar";
			// 
			// barSubItemFile
			// 
			this.barSubItemFile.Caption = "barSubItemFile";
			this.barSubItemFile.Id = 0;
			this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPreferences),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit, true)});
			this.barSubItemFile.Name = "barSubItemFile";
			// 
			// barButtonItemPreferences
			// 
			this.barButtonItemPreferences.Caption = "barButtonItemPreferences";
			this.barButtonItemPreferences.Glyph = global::TELRAVIK.Bib.Properties.Resources.Preferences;
			this.barButtonItemPreferences.Id = 15;
			this.barButtonItemPreferences.Name = "barButtonItemPreferences";
			this.barButtonItemPreferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemPreferences_ItemClick);
			// 
			// barButtonItemExit
			// 
			this.barButtonItemExit.Caption = "barButtonItemExit";
			this.barButtonItemExit.Id = 10;
			this.barButtonItemExit.Name = "barButtonItemExit";
			this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemExit_ItemClick);
			// 
			// barSubItemHelp
			// 
			this.barSubItemHelp.Caption = "barSubItemHelp";
			this.barSubItemHelp.Id = 2;
			this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBibHelp),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPatents, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout)});
			this.barSubItemHelp.Name = "barSubItemHelp";
			// 
			// barButtonItemBibHelp
			// 
			this.barButtonItemBibHelp.Caption = "barButtonItemBibHelp";
			this.barButtonItemBibHelp.Glyph = global::TELRAVIK.Bib.Properties.Resources.Help;
			this.barButtonItemBibHelp.Id = 16;
			this.barButtonItemBibHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.barButtonItemBibHelp.Name = "barButtonItemBibHelp";
			this.barButtonItemBibHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemBibHelp_ItemClick);
			// 
			// barButtonItemPatents
			// 
			this.barButtonItemPatents.Caption = "barButtonItemPatents";
			this.barButtonItemPatents.Id = 19;
			this.barButtonItemPatents.Name = "barButtonItemPatents";
			this.barButtonItemPatents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemPatents_ItemClick);
			// 
			// barButtonItemAbout
			// 
			this.barButtonItemAbout.Caption = "barButtonItemAbout";
			this.barButtonItemAbout.Id = 20;
			this.barButtonItemAbout.Name = "barButtonItemAbout";
			this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemAbout_ItemClick);
			// 
			// barStatus
			// 
			this.barStatus.BarName = "Status Bar";
			this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.barStatus.DockCol = 0;
			this.barStatus.DockRow = 0;
			this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemHoverHelp)});
			this.barStatus.OptionsBar.DrawDragBorder = false;
			this.barStatus.OptionsBar.DrawSizeGrip = true;
			this.barStatus.OptionsBar.UseWholeRow = true;
			this.barStatus.Text = "Status Bar";
			// 
			// barStaticItemHoverHelp
			// 
			this.barStaticItemHoverHelp.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barStaticItemHoverHelp.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItemHoverHelp.Caption = "barStaticItemHoverHelp";
			this.barStaticItemHoverHelp.Id = 3;
			this.barStaticItemHoverHelp.Name = "barStaticItemHoverHelp";
			this.barStaticItemHoverHelp.ResourceLookupForText = "Global.EmptyString";
			this.barStaticItemHoverHelp.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItemHoverHelp.Width = 32;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(969, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 621);
			this.barDockControlBottom.Size = new System.Drawing.Size(969, 22);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 597);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(969, 24);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 597);
			// 
			// pnlViewContainer
			// 
			this.pnlViewContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlViewContainer.Location = new System.Drawing.Point(281, 24);
			this.pnlViewContainer.Name = "pnlViewContainer";
			this.pnlViewContainer.Size = new System.Drawing.Size(688, 597);
			this.pnlViewContainer.TabIndex = 1;
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BarManager = this.barManager;
			this.ClientSize = new System.Drawing.Size(969, 643);
			this.Controls.Add(this.pnlViewContainer);
			this.Controls.Add(this.navBarControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmMain";
			this.ResourceLookupForText = "Global.EmptyString";
			this.Text = "FrmMain";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlViewContainer)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private TELRAVIK.Bib.Controls.BibNavBarControl navBarControl;
		private TELRAVIK.Bib.Controls.BibNavBarGroup navBarGroupLibrary;
		private TELRAVIK.Bib.Controls.BibNavBarGroup navBarGroupBatchInstallerSpecifications;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemSpecificationsCreate;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemSpecificationsEdit;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemSpecificationsDelete;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemSpecificationsCopy;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemSpecificationsBuild;
		private TELRAVIK.Bib.Controls.BibBarManager barManager;
		private DevExpress.XtraBars.Bar barMenu;
		private DevExpress.XtraBars.Bar barStatus;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private TELRAVIK.Bib.Controls.BibBarSubItem barSubItemFile;
		private TELRAVIK.Bib.Controls.BibBarSubItem barSubItemHelp;
		private TELRAVIK.Bib.Controls.BibBarStaticItem barStaticItemHoverHelp;
		private TELRAVIK.Bib.Controls.BibBarButtonItem barButtonItemExit;
		private TELRAVIK.Bib.Controls.BibBarButtonItem barButtonItemPreferences;
		private TELRAVIK.Bib.Controls.BibBarButtonItem barButtonItemBibHelp;
		private TELRAVIK.Bib.Controls.BibBarButtonItem barButtonItemPatents;
		private TELRAVIK.Bib.Controls.BibBarButtonItem barButtonItemAbout;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemLibraryAddInstallerCopy;
		private TELRAVIK.Bib.Controls.BibPanelControl pnlViewContainer;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemLibraryDeleteInstaller;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemLibraryAddInstallerShortcut;
		private TELRAVIK.Bib.Controls.BibNavBarItem navBarItemLibraryAddFromUpdateService;
	}
}
