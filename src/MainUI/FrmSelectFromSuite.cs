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

		private FrmSelectFromSuite(IEnumerable<NISuiteXmlDistributionInfo> installers, string title, string selectExplanation, string addButtonTextOverride = null)
		{
			InitializeComponent();
			this.title = title;
			this.selectExplanation = selectExplanation;
			this.addButtonTextOverride = addButtonTextOverride;
			gridSuiteInstallers.ForceInitialize();
			// Configuration is wrapped in a data update so the view refreshes once. The checkbox
			// column is added before the data source is bound.
			viewSuiteInstallers.BeginDataUpdate();
			viewSuiteInstallers.ConfigureGridView(BibGridView.GridConfigurationType.NormalNoMultiSelectMode);
			viewSuiteInstallers.EndDataUpdate();
			viewSuiteInstallers.AddCheckboxColumn();
			gridSuiteInstallers.DataSource = installers;
			viewSuiteInstallers.FocusedRowHandle = -999997;
		}

		/// <summary>
		/// Shows the selection dialog for the importer and, only when the user confirms with OK,
		/// appends the ticked installers to importer.SelectedInstallers. On Cancel the importer's
		/// selection is left unchanged.
		/// </summary>
		public static void ShowSelectionDialog(MultiInstallerImporter importer)
		{
			Assert.AssertNotNull((object)importer, "Value Is Null", new object[0]);
			// The assertion alone does not stop execution, so null is still rejected with an
			// exception here.
			if (importer == null)
			{
				throw new ArgumentException("importer must not be null");
			}
			// The switch below handles exactly three sources, so adding an InstallerSource value
			// makes this assertion fail until a case is added for it.
			Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.InstallerSource), 3);
			string value = null;
			string addButtonTextOverride = null;
			string text = null;
			try
			{
				switch (importer.Source)
				{
				case SourceInstaller.InstallerSource.Copy:
				{
					// Copy and Shortcut need a SuiteImporter for SuiteName. Any other importer
					// type raises InvalidCastException, which is rethrown below as
					// ArgumentException.
					SuiteImporter suiteImporter = (SuiteImporter)(object)importer;
					value = Program.BibStringLocalizer.GetFormattedString("Global.SelectFromSuite.Copy.Title", (object)suiteImporter.SuiteName);
					addButtonTextOverride = Program.BibStringLocalizer.GetString("Global.SelectFromSuite.Copy");
					text = Program.BibStringLocalizer.GetString("Global.Copy");
					break;
				}
				case SourceInstaller.InstallerSource.Shortcut:
				{
					SuiteImporter suiteImporter2 = (SuiteImporter)(object)importer;
					value = Program.BibStringLocalizer.GetFormattedString("Global.SelectFromSuite.Shortcut.Title", (object)suiteImporter2.SuiteName);
					addButtonTextOverride = Program.BibStringLocalizer.GetString("Global.SelectFromSuite.Shortcut");
					break;
				}
				// Update-service importers are not cast, so any MultiInstallerImporter is accepted
				// for this source.
				case SourceInstaller.InstallerSource.NIUpdateService:
					value = Program.BibStringLocalizer.GetString("Global.SelectUpdatesTitle");
					addButtonTextOverride = Program.BibStringLocalizer.GetString("Global.SelectUpdates");
					break;
				default:
					Assert.AssertMessage("Unknown InstallerSource enum.", new object[0]);
					break;
				}
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException("Invalid importer type for add Copy or Shortcut");
			}
			using (FrmSelectFromSuite frmSelectFromSuite = new FrmSelectFromSuite(importer.Installers, value, addButtonTextOverride, text))
			{
				if (((Form)frmSelectFromSuite).ShowDialog() == DialogResult.OK)
				{
					MetaTypeUtils.AddMultiple<NISuiteXmlDistributionInfo, NISuiteXmlDistributionInfo>(importer.SelectedInstallers, ((System.Collections.IEnumerable)frmSelectFromSuite.viewSuiteInstallers.CheckedObjects).Cast<NISuiteXmlDistributionInfo>());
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
		/// btnAdd carries DialogResult.OK, so clicking it leads here. If nothing is ticked, the
		/// error is shown and the close is cancelled, keeping the dialog open. Cancel or the close
		/// box still close it with nothing ticked.
		/// </summary>
		private void FrmSelectFromSuite_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (((Form)this).DialogResult == DialogResult.OK && viewSuiteInstallers.CheckedObjects.Count == 0)
			{
				BibMessageBox.Show((Form)(object)this, Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.NoInstallersSelected"), Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title.Suite"), BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok, null, true);
				e.Cancel = true;
			}
		}

		private void FrmSelectFromSuite_Load(object sender, EventArgs e)
		{
			((Control)(object)this).Text = title;
			((Control)(object)lblSelectExplanation).Text = selectExplanation;
			// When no override is given, the button keeps the text from its resource lookup.
			if (addButtonTextOverride != null)
			{
				((Control)(object)btnAdd).Text = addButtonTextOverride;
			}
		}

		/// <summary>
		/// Explains why the focused installer cannot be chosen. The checks run in order and only
		/// the first matching reason is shown, so reordering them changes which message appears
		/// when several apply.
		/// </summary>
		private void ViewSuiteInstallers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			NISuiteXmlDistributionInfo nISuiteXmlDistributionInfo = viewSuiteInstallers.GetRow(e.FocusedRowHandle) as NISuiteXmlDistributionInfo;
			// A null row means the focus is not on a data row, so the hint is hidden.
			if (nISuiteXmlDistributionInfo == null)
			{
				((Control)(object)lblNotSelectableInfo).Visible = false;
			}
			else if (nISuiteXmlDistributionInfo.IsInLibrary)
			{
				((Control)(object)lblNotSelectableInfo).Text = Program.BibStringLocalizer.GetString("Global.InstallerAlreadyInLibrary");
				((Control)(object)lblNotSelectableInfo).Visible = true;
			}
			else if (nISuiteXmlDistributionInfo.IsHigherVersionOfMetaSuiteBuilderRequired)
			{
				((Control)(object)lblNotSelectableInfo).Text = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.RequiresHigherVersionOfBib");
				((Control)(object)lblNotSelectableInfo).Visible = true;
			}
			else if (nISuiteXmlDistributionInfo.IsDeviceDrivers)
			{
				((Control)(object)lblNotSelectableInfo).Text = Program.BibStringLocalizer.GetString("Global.InstallerDeviceDriversWarning");
				((Control)(object)lblNotSelectableInfo).Visible = true;
			}
			else if (!nISuiteXmlDistributionInfo.IsDownloaded)
			{
				((Control)(object)lblNotSelectableInfo).Text = Program.BibStringLocalizer.GetString("Global.InstallerNotDownloaded");
				((Control)(object)lblNotSelectableInfo).Visible = true;
			}
			else
			{
				((Control)(object)lblNotSelectableInfo).Visible = false;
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
			((System.Windows.Forms.Control)this.pnlSelectButtons).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlButtons).BeginInit();
			((System.Windows.Forms.Control)this.pnlButtons).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlBottomButtonSeparator).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pnlMain).BeginInit();
			((System.Windows.Forms.Control)this.pnlMain).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pnlNotSelectableInfo).BeginInit();
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).SuspendLayout();
			((System.Windows.Forms.Control)this).SuspendLayout();
			this.lblSelectExplanation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			((System.Windows.Forms.Control)this.lblSelectExplanation).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)this.lblSelectExplanation).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)this.lblSelectExplanation).Name = "lblSelectExplanation";
			((System.Windows.Forms.Control)this.lblSelectExplanation).Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblSelectExplanation.ResourceLookupForText = "Global.EmptyString";
			((System.Windows.Forms.Control)this.lblSelectExplanation).Size = new System.Drawing.Size(674, 17);
			((System.Windows.Forms.Control)this.lblSelectExplanation).TabIndex = 0;
			((System.Windows.Forms.Control)this.lblSelectExplanation).Text = "lblSelectExplanation";
			((System.Windows.Forms.Control)this.btnSelectAll).Location = new System.Drawing.Point(0, 8);
			((System.Windows.Forms.Control)this.btnSelectAll).Name = "btnSelectAll";
			this.btnSelectAll.ResourceLookupForText = "Global.SelectAll";
			((System.Windows.Forms.Control)this.btnSelectAll).Size = new System.Drawing.Size(106, 23);
			((System.Windows.Forms.Control)this.btnSelectAll).TabIndex = 0;
			((System.Windows.Forms.Control)this.btnSelectAll).Text = "btnSelectAll";
			((System.Windows.Forms.Control)this.btnSelectAll).Click += new System.EventHandler(BtnSelectAll_Click);
			((System.Windows.Forms.Control)this.btnSelectNone).Location = new System.Drawing.Point(112, 8);
			((System.Windows.Forms.Control)this.btnSelectNone).Name = "btnSelectNone";
			this.btnSelectNone.ResourceLookupForText = "Global.SelectNone";
			((System.Windows.Forms.Control)this.btnSelectNone).Size = new System.Drawing.Size(106, 23);
			((System.Windows.Forms.Control)this.btnSelectNone).TabIndex = 1;
			((System.Windows.Forms.Control)this.btnSelectNone).Text = "btnSelectNone";
			((System.Windows.Forms.Control)this.btnSelectNone).Click += new System.EventHandler(BtnSelectNone_Click);
			((System.Windows.Forms.Control)this.btnAdd).Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			((DevExpress.XtraEditors.BaseButton)this.btnAdd).DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)this.btnAdd).Location = new System.Drawing.Point(526, 11);
			((System.Windows.Forms.Control)this.btnAdd).Name = "btnAdd";
			this.btnAdd.ResourceLookupForText = "Global.Add";
			((System.Windows.Forms.Control)this.btnAdd).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)this.btnAdd).TabIndex = 0;
			((System.Windows.Forms.Control)this.btnAdd).Text = "btnAdd";
			((System.Windows.Forms.Control)this.btnCancel).Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			((DevExpress.XtraEditors.BaseButton)this.btnCancel).DialogResult = System.Windows.Forms.DialogResult.Cancel;
			((System.Windows.Forms.Control)this.btnCancel).Location = new System.Drawing.Point(607, 11);
			((System.Windows.Forms.Control)this.btnCancel).Name = "btnCancel";
			this.btnCancel.ResourceLookupForText = "Global.Cancel";
			((System.Windows.Forms.Control)this.btnCancel).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)this.btnCancel).TabIndex = 1;
			((System.Windows.Forms.Control)this.btnCancel).Text = "btnCancel";
			((System.Windows.Forms.Control)this.gridSuiteInstallers).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)this.gridSuiteInstallers).Location = new System.Drawing.Point(10, 27);
			this.gridSuiteInstallers.MainView = this.viewSuiteInstallers;
			((System.Windows.Forms.Control)this.gridSuiteInstallers).Name = "gridSuiteInstallers";
			((System.Windows.Forms.Control)this.gridSuiteInstallers).Size = new System.Drawing.Size(674, 363);
			((System.Windows.Forms.Control)this.gridSuiteInstallers).TabIndex = 1;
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
			((System.Windows.Forms.Control)this.pnlSelectButtons).Controls.Add((System.Windows.Forms.Control)(object)this.btnSelectAll);
			((System.Windows.Forms.Control)this.pnlSelectButtons).Controls.Add((System.Windows.Forms.Control)(object)this.btnSelectNone);
			((System.Windows.Forms.Control)this.pnlSelectButtons).Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)this.pnlSelectButtons).Location = new System.Drawing.Point(10, 390);
			((System.Windows.Forms.Control)this.pnlSelectButtons).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)this.pnlSelectButtons).MinimumSize = new System.Drawing.Size(0, 23);
			((System.Windows.Forms.Control)this.pnlSelectButtons).Name = "pnlSelectButtons";
			((System.Windows.Forms.Control)this.pnlSelectButtons).Size = new System.Drawing.Size(674, 40);
			((System.Windows.Forms.Control)this.pnlSelectButtons).TabIndex = 2;
			this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((System.Windows.Forms.Control)this.pnlButtons).Controls.Add((System.Windows.Forms.Control)(object)this.btnCancel);
			((System.Windows.Forms.Control)this.pnlButtons).Controls.Add((System.Windows.Forms.Control)(object)this.btnAdd);
			((System.Windows.Forms.Control)this.pnlButtons).Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)this.pnlButtons).Location = new System.Drawing.Point(0, 481);
			((System.Windows.Forms.Control)this.pnlButtons).Margin = new System.Windows.Forms.Padding(6);
			((System.Windows.Forms.Control)this.pnlButtons).Name = "pnlButtons";
			((System.Windows.Forms.Control)this.pnlButtons).Padding = new System.Windows.Forms.Padding(10);
			((System.Windows.Forms.Control)this.pnlButtons).Size = new System.Drawing.Size(694, 46);
			((System.Windows.Forms.Control)this.pnlButtons).TabIndex = 0;
			((DevExpress.Utils.AppearanceObject)this.lblNotSelectableInfo.Appearance).Image = TELRAVIK.Bib.Properties.Resources.Information_12;
			this.lblNotSelectableInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNotSelectableInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Name = "lblNotSelectableInfo";
			this.lblNotSelectableInfo.ResourceLookupForText = "Global.EmptyString";
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Size = new System.Drawing.Size(674, 16);
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).TabIndex = 0;
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Text = "lblNotSelectableInfo";
			((System.Windows.Forms.Control)this.lblNotSelectableInfo).Visible = false;
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).Location = new System.Drawing.Point(0, 479);
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).Name = "pnlBottomButtonSeparator";
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).Size = new System.Drawing.Size(694, 2);
			((System.Windows.Forms.Control)this.pnlBottomButtonSeparator).TabIndex = 2;
			this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((System.Windows.Forms.Control)this.pnlMain).Controls.Add((System.Windows.Forms.Control)(object)this.gridSuiteInstallers);
			((System.Windows.Forms.Control)this.pnlMain).Controls.Add((System.Windows.Forms.Control)(object)this.lblSelectExplanation);
			((System.Windows.Forms.Control)this.pnlMain).Controls.Add((System.Windows.Forms.Control)(object)this.pnlSelectButtons);
			((System.Windows.Forms.Control)this.pnlMain).Controls.Add((System.Windows.Forms.Control)(object)this.pnlNotSelectableInfo);
			((System.Windows.Forms.Control)this.pnlMain).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)this.pnlMain).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)this.pnlMain).Name = "pnlMain";
			((System.Windows.Forms.Control)this.pnlMain).Padding = new System.Windows.Forms.Padding(10);
			((System.Windows.Forms.Control)this.pnlMain).Size = new System.Drawing.Size(694, 479);
			((System.Windows.Forms.Control)this.pnlMain).TabIndex = 1;
			this.pnlNotSelectableInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).Controls.Add((System.Windows.Forms.Control)(object)this.lblNotSelectableInfo);
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).Location = new System.Drawing.Point(10, 430);
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).Name = "pnlNotSelectableInfo";
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).Size = new System.Drawing.Size(674, 39);
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).TabIndex = 3;
			((System.Windows.Forms.Form)this).AcceptButton = (System.Windows.Forms.IButtonControl)(object)this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Form)this).CancelButton = (System.Windows.Forms.IButtonControl)(object)this.btnCancel;
			((System.Windows.Forms.Control)this).ClientSize = new System.Drawing.Size(694, 527);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)this.pnlMain);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)this.pnlBottomButtonSeparator);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)this.pnlButtons);
			((System.Windows.Forms.Form)this).Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			((System.Windows.Forms.Form)this).MinimizeBox = false;
			((System.Windows.Forms.Control)this).Name = "FrmSelectFromSuite";
			((System.Windows.Forms.Form)this).ShowInTaskbar = false;
			((System.Windows.Forms.Form)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmSelectFromSuite";
			((System.Windows.Forms.Form)this).FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmSelectFromSuite_FormClosing);
			((System.Windows.Forms.Form)this).Load += new System.EventHandler(FrmSelectFromSuite_Load);
			((System.ComponentModel.ISupportInitialize)this.gridSuiteInstallers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.viewSuiteInstallers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pnlSelectButtons).EndInit();
			((System.Windows.Forms.Control)this.pnlSelectButtons).ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlButtons).EndInit();
			((System.Windows.Forms.Control)this.pnlButtons).ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlBottomButtonSeparator).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pnlMain).EndInit();
			((System.Windows.Forms.Control)this.pnlMain).ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)this.pnlNotSelectableInfo).EndInit();
			((System.Windows.Forms.Control)this.pnlNotSelectableInfo).ResumeLayout(performLayout: false);
			((System.Windows.Forms.Control)this).ResumeLayout(performLayout: false);
		}
	}
}
