/*
 * Main window that shows one of two embedded views inside a shared panel and lets the navigation
 * bar drive them. The constructor creates both views on pnlViewContainer; Load sets the title,
 * hides every panel child, then shows the view for the active nav group, and each later group
 * change swaps the shown view again. Nav item clicks are routed to action methods on the matching
 * view, and the public Update methods set the enabled state of those items from outside. Hover
 * hints from nav group captions and menu items go to the status bar text.
 */
using TELRAVIK.Bib.Common;
using static TELRAVIK.Bib.Common.SourceInstaller;
using TELRAVIK.Bib.Controls;
using System;
using System.Windows.Forms;

namespace TELRAVIK.Bib.MainUI
{
	public partial class FrmMain : BibForm
	{
		private readonly EmbMainSourceInstallerView sourceInstallerView;
		private readonly EmbMainBatchInstallerSpecificationView batchInstallerSpecificationView;
		/// <summary>
		/// Null until the first LoadCurrentView call, then the view that is currently shown.
		/// </summary>
		private FrmMainView currentView;

		public FrmMain()
		{
			InitializeComponent();
			EnableLayoutManagement();

			// Both views share pnlViewContainer as parent; LoadCurrentView keeps only one visible
			// at a time.
			sourceInstallerView = new EmbMainSourceInstallerView(pnlViewContainer);
			batchInstallerSpecificationView = new EmbMainBatchInstallerSpecificationView(pnlViewContainer);

			// Registered through AddObjectToDispose because this class's Dispose only disposes the
			// components container.
			AddObjectToDispose(sourceInstallerView);
			AddObjectToDispose(batchInstallerSpecificationView);
		}

		#region Button State Management
		/// <summary>
		/// Only the delete item is updated for the library group; its add items are never changed
		/// here.
		/// </summary>
		public void UpdateSourceInstallerViewButtons(bool deleteEnabled, int selectionCount)
		{
			navBarItemLibraryDeleteInstaller.UpdateButtonState(deleteEnabled, selectionCount);
		}

		/// <summary>
		/// Each of the four items gets its own enabled flag but the same selectionCount; the Create
		/// item is left as it is.
		/// </summary>
		public void UpdateBatchInstallerSpecificationViewButtons(bool editEnabled, bool copyEnabled, bool deleteEnabled, bool buildEnabled, int selectionCount)
		{
			navBarItemSpecificationsEdit.UpdateButtonState(editEnabled, selectionCount);
			navBarItemSpecificationsCopy.UpdateButtonState(copyEnabled, selectionCount);
			navBarItemSpecificationsDelete.UpdateButtonState(deleteEnabled, selectionCount);
			navBarItemSpecificationsBuild.UpdateButtonState(buildEnabled, selectionCount);
		}
		#endregion

		#region Events
		private void FrmMain_Load(object sender, EventArgs e)
		{
			Text = StringUtils.FormatUserInterface("{0} {1}",
				Program.BibStringLocalizer.GetString("Global.NIBatchInstallerBuilderFullName"),
				VersionUtils.ShortVersionString);

			// Each panel child is shown once and then hidden, so all of them start hidden before
			// LoadCurrentView shows exactly one.
			foreach (Control control in pnlViewContainer.Controls)
			{
				control.Show();
				control.Hide();
			}

			LoadCurrentView();
		}

		private void LoadCurrentView()
		{
			FrmMainView view = null;
			if (navBarControl.ActiveGroup == navBarGroupLibrary)
				view = sourceInstallerView;
			else if (navBarControl.ActiveGroup == navBarGroupBatchInstallerSpecifications)
				view = batchInstallerSpecificationView;
			else
				Assert.AssertMessage("Unknown NavBarGroup");

			// Layout is suspended around the hide and show so the form lays out once after the
			// swap.
			SuspendLayout();

			// Hide the current view and show only the new view
			if (currentView != null)
				currentView.Hide();

			// On the first call currentView was null, so no hide happened before this.
			currentView = view;
			currentView.Show();

			ResumeLayout();
		}

		private void NavBarControl_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
		{
			LoadCurrentView();
		}

		private void NavBarControl_MouseMove(object sender, MouseEventArgs e)
		{
			// Hit-tests the cursor: over a group caption the status bar shows that group's Hint,
			// anywhere else the text is cleared.
			var hitInfo = (sender as BibNavBarControl).CalcHitInfo(e.Location);
			if (hitInfo.InGroupCaption)
				barStaticItemHoverHelp.Caption = hitInfo.Group.Hint;
			else
				barStaticItemHoverHelp.Caption = string.Empty;
		}

		private void NavBarControl_MouseLeave(object sender, EventArgs e)
		{
			// Clears the hint so it does not stay once the cursor has left the nav bar.
			barStaticItemHoverHelp.Caption = string.Empty;
		}

		private void BarManager_HighlightedLinkChanged(object sender, DevExpress.XtraBars.HighlightedLinkChangedEventArgs e)
		{
			// A null Link means nothing is highlighted; links outside menus also clear the hint.
			if (e.Link != null && e.Link.IsLinkInMenu)
				barStaticItemHoverHelp.Caption = e.Link.Item.Hint;
			else
				barStaticItemHoverHelp.Caption = string.Empty;
		}

		private void NavBarControl_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			var item = e.Link.Item;

			// AutoPlay suppression is begun only for the two add-installer items and ended after
			// the action call returns.
			bool suppressAutoPlay = (item == navBarItemLibraryAddInstallerCopy ||
				item == navBarItemLibraryAddInstallerShortcut);
			if (suppressAutoPlay)
				Engine.BeginAutoPlaySuppression();

			if (item == navBarItemLibraryAddInstallerCopy)
				sourceInstallerView.ActionAddSourceInstaller(InstallerSource.Copy);
			else if (item == navBarItemLibraryAddInstallerShortcut)
				sourceInstallerView.ActionAddSourceInstaller(InstallerSource.Shortcut);
			else if (item == navBarItemLibraryAddFromUpdateService)
				sourceInstallerView.ActionAddUpdate();
			else if (item == navBarItemLibraryDeleteInstaller)
				sourceInstallerView.ActionDeleteSourceInstaller();
			else if (item == navBarItemSpecificationsCreate)
				batchInstallerSpecificationView.ActionCreateBatchInstallerSpecification();
			else if (item == navBarItemSpecificationsEdit)
				batchInstallerSpecificationView.ActionEditBatchInstallerSpecification();
			else if (item == navBarItemSpecificationsDelete)
				batchInstallerSpecificationView.ActionDeleteBatchInstallerSpecification();
			else if (item == navBarItemSpecificationsCopy)
				batchInstallerSpecificationView.ActionCopyBatchInstallerSpecification();
			else if (item == navBarItemSpecificationsBuild)
				batchInstallerSpecificationView.ActionBuildBatchInstallerSpecification();
			else
				Assert.AssertMessage("Unknown NavBar button");

			if (suppressAutoPlay)
				Engine.EndAutoPlaySuppression();
		}

		private void BarButtonItemExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Close();
		}

		private void BarButtonItemPreferences_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The using block disposes the dialog once its modal ShowDialog call returns; Patents
			// and About follow the same pattern.
			using (FrmPreferences preferences = new FrmPreferences())
				preferences.ShowDialog();
		}

		private void BarButtonItemBibHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			BibHelp.ShowHelp();
		}

        private void BarButtonItemPatents_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FrmPatents patents = new FrmPatents())
                patents.ShowDialog();
        }

		private void BarButtonItemAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (FrmAbout about = new FrmAbout())
				about.ShowDialog();
		}
		#endregion
	}
}
