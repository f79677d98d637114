/*
 * Shows an importer's installers in a checkbox grid and, if the user confirms with at least one
 * row checked, appends the checked ones to the importer's SelectedInstallers. ShowSelectionDialog
 * picks the title, explanation and optional add-button text by the importer's source and passes
 * them to the private constructor, which stores them until Load applies them. FormClosing stops an
 * OK close while nothing is checked. Moving focus between rows shows or hides a note explaining
 * why that installer may not be selectable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.MainUI
{
	public class FrmSelectFromSuite : BibForm
	{
		private readonly string title;

		private readonly string selectExplanation;

		private readonly string addButtonTextOverride;

		private System.ComponentModel.IContainer components;

		private BibLabelControl lblSelectExplanation;

		private BibSimpleButton btnSelectAll;

		private BibSimpleButton btnSelectNone;

		private BibSimpleButton btnAdd;

		private BibSimpleButton btnCancel;

		private BibGridControl gridSuiteInstallers;

		private BibGridView viewSuiteInstallers;

		private BibGridColumn colInstallerName;

		private BibPanelControl pnlSelectButtons;

		private BibPanelControl pnlButtons;

		private BibLabelControl lblNotSelectableInfo;

		private BibPanelControl pnlBottomButtonSeparator;

		private BibPanelControl pnlMain;

		private BibPanelControl pnlNotSelectableInfo;

		/// <summary>
		/// The grid is configured inside a data-update block, then the checkbox column is added,
		/// and only then is the data bound. Focusing the auto-filter row means no installer row is
		/// focused at first.
		/// </summary>
		private FrmSelectFromSuite(IEnumerable<NISuiteXmlDistributionInfo> installers, string title, string selectExplanation, string addButtonTextOverride = null)
		{
			InitializeComponent();
			this.title = title;
			this.selectExplanation = selectExplanation;
			this.addButtonTextOverride = addButtonTextOverride;
			gridSuiteInstallers.ForceInitialize();
			viewSuiteInstallers.BeginDataUpdate();
			viewSuiteInstallers.ConfigureGridView(BibGridView.GridConfigurationType.NormalNoMultiSelectMode);
			viewSuiteInstallers.EndDataUpdate();
			viewSuiteInstallers.AddCheckboxColumn();
			gridSuiteInstallers.DataSource = installers;
			viewSuiteInstallers.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
		}

		/// <summary>
		/// A null importer throws ArgumentException even when the assertion returns. Copy and
		/// Shortcut cast to SuiteImporter, and a failed cast is rethrown as ArgumentException. Only
		/// Copy replaces the add-button text. An unknown source leaves all three strings null.
		/// </summary>
		public static void ShowSelectionDialog(MultiInstallerImporter importer)
		{
			Assert.AssertNotNull(importer);
			if (importer == null)
			{
				throw new ArgumentException("importer must not be null");
			}
			// Fails if the enum no longer has three values, so a newly added source gets flagged
			// here.
			Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.InstallerSource), 3);
			string title = null;
			string selectExplanation = null;
			string addButtonTextOverride = null;
			try
			{
				switch (importer.Source)
				{
				case SourceInstaller.InstallerSource.Copy:
				{
					SuiteImporter suiteImporter = (SuiteImporter)importer;
					title = Program.BibStringLocalizer.GetFormattedString("Global.SelectFromSuite.Copy.Title", suiteImporter.SuiteName);
					selectExplanation = Program.BibStringLocalizer.GetString("Global.SelectFromSuite.Copy");
					addButtonTextOverride = Program.BibStringLocalizer.GetString("Global.Copy");
					break;
				}
				case SourceInstaller.InstallerSource.Shortcut:
				{
					SuiteImporter suiteImporter = (SuiteImporter)importer;
					title = Program.BibStringLocalizer.GetFormattedString("Global.SelectFromSuite.Shortcut.Title", suiteImporter.SuiteName);
					selectExplanation = Program.BibStringLocalizer.GetString("Global.SelectFromSuite.Shortcut");
					break;
				}
				case SourceInstaller.InstallerSource.NIUpdateService:
					title = Program.BibStringLocalizer.GetString("Global.SelectUpdatesTitle");
					selectExplanation = Program.BibStringLocalizer.GetString("Global.SelectUpdates");
					break;
				default:
					Assert.AssertMessage("Unknown InstallerSource enum.");
					break;
				}
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException("Invalid importer type for add Copy or Shortcut");
			}
			using (FrmSelectFromSuite frmSelectFromSuite = new FrmSelectFromSuite(importer.Installers, title, selectExplanation, addButtonTextOverride))
			{
				// The checked rows are read inside the using block, before the form is disposed.
				if (frmSelectFromSuite.ShowDialog() == DialogResult.OK)
				{
					// This runs only after an OK close, which FormClosing allows only when at
					// least one row is checked.
					MetaTypeUtils.AddMultiple(importer.SelectedInstallers, frmSelectFromSuite.viewSuiteInstallers.CheckedObjects.Cast<NISuiteXmlDistributionInfo>());
				}
			}
		}

		private void BtnSelectAll_Click(object sender, EventArgs e)
		{
			viewSuiteInstallers.SetAllCheckboxes(true);
		}

		private void BtnSelectNone_Click(object sender, EventArgs e)
		{
			viewSuiteInstallers.SetAllCheckboxes(false);
		}

		/// <summary>
		/// Only OK closes are checked, so Cancel and the close box always close. Setting e.Cancel
		/// keeps the dialog open after the error message.
		/// </summary>
		private void FrmSelectFromSuite_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && viewSuiteInstallers.CheckedObjects.Count == 0)
			{
				BibMessageBox.Show(this, Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.NoInstallersSelected"), Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title.Suite"), BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok, null, true);
				e.Cancel = true;
			}
		}

		private void FrmSelectFromSuite_Load(object sender, EventArgs e)
		{
			this.Text = title;
			lblSelectExplanation.Text = selectExplanation;
			// A null override keeps the text looked up from "Global.Add".
			if (addButtonTextOverride != null)
			{
				btnAdd.Text = addButtonTextOverride;
			}
		}

		/// <summary>
		/// The first matching condition wins. For example, an installer that is both in the library
		/// and not downloaded shows only the library message. A row handle with no installer, such
		/// as the auto-filter row, hides the label.
		/// </summary>
		private void ViewSuiteInstallers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			NISuiteXmlDistributionInfo distributionInfo = viewSuiteInstallers.GetRow(e.FocusedRowHandle) as NISuiteXmlDistributionInfo;
			if (distributionInfo == null)
			{
				lblNotSelectableInfo.Visible = false;
			}
			else if (distributionInfo.IsInLibrary)
			{
				lblNotSelectableInfo.Text = Program.BibStringLocalizer.GetString("Global.InstallerAlreadyInLibrary");
				lblNotSelectableInfo.Visible = true;
			}
			else if (distributionInfo.IsHigherVersionOfMetaSuiteBuilderRequired)
			{
				lblNotSelectableInfo.Text = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.RequiresHigherVersionOfBib");
				lblNotSelectableInfo.Visible = true;
			}
			else if (distributionInfo.IsDeviceDrivers)
			{
				lblNotSelectableInfo.Text = Program.BibStringLocalizer.GetString("Global.InstallerDeviceDriversWarning");
				lblNotSelectableInfo.Visible = true;
			}
			else if (!distributionInfo.IsDownloaded)
			{
				lblNotSelectableInfo.Text = Program.BibStringLocalizer.GetString("Global.InstallerNotDownloaded");
				lblNotSelectableInfo.Visible = true;
			}
			else
			{
				lblNotSelectableInfo.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnAdd returns OK and is the AcceptButton, and btnCancel returns Cancel and is the
		/// CancelButton. These set the ShowDialog result that FormClosing and ShowSelectionDialog
		/// test. The grid shows one column bound to InstallerDisplayName.Text.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELRAVIK.Bib.MainUI.FrmSelectFromSuite));
			this.lblSelectExplanation = new TELRAVIK.Bib.Controls.BibLabelControl();
			this.btnSelectAll = new TELRAVIK.Bib.Controls.BibSimpleButton();
			this.btnSelectNone = new TELRAVIK.Bib.Controls.BibSimpleButton();
			this.btnAdd = new TELRAVIK.Bib.Controls.BibSimpleButton();
			this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
			this.gridSuiteInstallers = new TELRAVIK.Bib.Controls.BibGridControl();
			this.viewSuiteInstallers = new TELRAVIK.Bib.Controls.BibGridView();
			this.colInstallerName = new TELRAVIK.Bib.Controls.BibGridColumn();
			this.pnlSelectButtons = new TELRAVIK.Bib.Controls.BibPanelControl();
			this.pnlButtons = new TELRAVIK.Bib.Controls.BibPanelControl();
			this.lblNotSelectableInfo = new TELRAVIK.Bib.Controls.BibLabelControl();
			this.pnlBottomButtonSeparator = new TELRAVIK.Bib.Controls.BibPanelControl();
			this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
			this.pnlNotSelectableInfo = new TELRAVIK.Bib.Controls.BibPanelControl();
			((System.ComponentModel.ISupportInitialize)this.gridSuiteInstallers).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.viewSuiteInstallers).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pnlSelectButtons).BeginInit();
			this.pnlSelectButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlButtons).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlBottomButtonSeparator).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pnlMain).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlNotSelectableInfo).BeginInit();
			this.pnlNotSelectableInfo.SuspendLayout();
			this.SuspendLayout();
			this.lblSelectExplanation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblSelectExplanation.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSelectExplanation.Location = new System.Drawing.Point(10, 10);
			this.lblSelectExplanation.Name = "lblSelectExplanation";
			this.lblSelectExplanation.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblSelectExplanation.ResourceLookupForText = "Global.EmptyString";
			this.lblSelectExplanation.Size = new System.Drawing.Size(674, 17);
			this.lblSelectExplanation.TabIndex = 0;
			this.lblSelectExplanation.Text = "lblSelectExplanation";
			this.btnSelectAll.Location = new System.Drawing.Point(0, 8);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.ResourceLookupForText = "Global.SelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(106, 23);
			this.btnSelectAll.TabIndex = 0;
			this.btnSelectAll.Text = "btnSelectAll";
			this.btnSelectAll.Click += new System.EventHandler(BtnSelectAll_Click);
			this.btnSelectNone.Location = new System.Drawing.Point(112, 8);
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.ResourceLookupForText = "Global.SelectNone";
			this.btnSelectNone.Size = new System.Drawing.Size(106, 23);
			this.btnSelectNone.TabIndex = 1;
			this.btnSelectNone.Text = "btnSelectNone";
			this.btnSelectNone.Click += new System.EventHandler(BtnSelectNone_Click);
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAdd.Location = new System.Drawing.Point(526, 11);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ResourceLookupForText = "Global.Add";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "btnAdd";
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(607, 11);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ResourceLookupForText = "Global.Cancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "btnCancel";
			this.gridSuiteInstallers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridSuiteInstallers.Location = new System.Drawing.Point(10, 27);
			this.gridSuiteInstallers.MainView = this.viewSuiteInstallers;
			this.gridSuiteInstallers.Name = "gridSuiteInstallers";
			this.gridSuiteInstallers.Size = new System.Drawing.Size(674, 363);
			this.gridSuiteInstallers.TabIndex = 1;
			this.gridSuiteInstallers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { this.viewSuiteInstallers });
			this.viewSuiteInstallers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.viewSuiteInstallers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[1] { this.colInstallerName });
			this.viewSuiteInstallers.GridControl = this.gridSuiteInstallers;
			this.viewSuiteInstallers.Name = "viewSuiteInstallers";
			this.viewSuiteInstallers.OptionsCustomization.AllowColumnMoving = false;
			this.viewSuiteInstallers.OptionsCustomization.AllowColumnResizing = false;
			this.viewSuiteInstallers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(ViewSuiteInstallers_FocusedRowChanged);
			this.colInstallerName.Caption = "colInstallerName";
			this.colInstallerName.FieldName = "InstallerDisplayName.Text";
			this.colInstallerName.Name = "colInstallerName";
			this.colInstallerName.OptionsColumn.AllowShowHide = false;
			this.colInstallerName.Visible = true;
			this.colInstallerName.VisibleIndex = 0;
			this.pnlSelectButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSelectButtons.Controls.Add(this.btnSelectAll);
			this.pnlSelectButtons.Controls.Add(this.btnSelectNone);
			this.pnlSelectButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSelectButtons.Location = new System.Drawing.Point(10, 390);
			this.pnlSelectButtons.Margin = new System.Windows.Forms.Padding(0);
			this.pnlSelectButtons.MinimumSize = new System.Drawing.Size(0, 23);
			this.pnlSelectButtons.Name = "pnlSelectButtons";
			this.pnlSelectButtons.Size = new System.Drawing.Size(674, 40);
			this.pnlSelectButtons.TabIndex = 2;
			this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnAdd);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 481);
			this.pnlButtons.Margin = new System.Windows.Forms.Padding(6);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(10);
			this.pnlButtons.Size = new System.Drawing.Size(694, 46);
			this.pnlButtons.TabIndex = 0;
			this.lblNotSelectableInfo.Appearance.Image = TELRAVIK.Bib.Properties.Resources.Information_12;
			this.lblNotSelectableInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblNotSelectableInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNotSelectableInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.lblNotSelectableInfo.Location = new System.Drawing.Point(0, 0);
			this.lblNotSelectableInfo.Name = "lblNotSelectableInfo";
			this.lblNotSelectableInfo.ResourceLookupForText = "Global.EmptyString";
			this.lblNotSelectableInfo.Size = new System.Drawing.Size(674, 16);
			this.lblNotSelectableInfo.TabIndex = 0;
			this.lblNotSelectableInfo.Text = "lblNotSelectableInfo";
			this.lblNotSelectableInfo.Visible = false;
			this.pnlBottomButtonSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomButtonSeparator.Location = new System.Drawing.Point(0, 479);
			this.pnlBottomButtonSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.pnlBottomButtonSeparator.Name = "pnlBottomButtonSeparator";
			this.pnlBottomButtonSeparator.Size = new System.Drawing.Size(694, 2);
			this.pnlBottomButtonSeparator.TabIndex = 2;
			this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlMain.Controls.Add(this.gridSuiteInstallers);
			this.pnlMain.Controls.Add(this.lblSelectExplanation);
			this.pnlMain.Controls.Add(this.pnlSelectButtons);
			this.pnlMain.Controls.Add(this.pnlNotSelectableInfo);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Padding = new System.Windows.Forms.Padding(10);
			this.pnlMain.Size = new System.Drawing.Size(694, 479);
			this.pnlMain.TabIndex = 1;
			this.pnlNotSelectableInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlNotSelectableInfo.Controls.Add(this.lblNotSelectableInfo);
			this.pnlNotSelectableInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNotSelectableInfo.Location = new System.Drawing.Point(10, 430);
			this.pnlNotSelectableInfo.Name = "pnlNotSelectableInfo";
			this.pnlNotSelectableInfo.Size = new System.Drawing.Size(674, 39);
			this.pnlNotSelectableInfo.TabIndex = 3;
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(694, 527);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlBottomButtonSeparator);
			this.Controls.Add(this.pnlButtons);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FrmSelectFromSuite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmSelectFromSuite";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmSelectFromSuite_FormClosing);
			this.Load += new System.EventHandler(FrmSelectFromSuite_Load);
			((System.ComponentModel.ISupportInitialize)this.gridSuiteInstallers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.viewSuiteInstallers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pnlSelectButtons).EndInit();
			this.pnlSelectButtons.ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlButtons).EndInit();
			this.pnlButtons.ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlBottomButtonSeparator).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pnlMain).EndInit();
			this.pnlMain.ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlNotSelectableInfo).EndInit();
			this.pnlNotSelectableInfo.ResumeLayout(performLayout: false);
			this.ResumeLayout(performLayout: false);
		}
	}
}
