/*
 * Backs a WPF window for editing passport layouts: a navigation list of passports on one side and,
 * for the selected passport, three docked tabs (setup, text, picture) plus a scaled preview and
 * two rulers. Loading fills the rulers and the list. Selecting a passport tears down the tabs and
 * rebuilds them for the new ID. Edits in any tab raise DataChanged, which redraws the preview and
 * sets the shared dirty flag. Save, print and preview all reach the tab controls by fixed position
 * in dgMain: 0 is setup, 1 is text, 2 is picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Printing;
using PassportStorage;
using TextLayers;

namespace Client
{
	public partial class frmPassport : Window
	{
		#region Define Routed Commands
		/// <summary>
		/// Static routed commands for the toolbar actions; whether each is enabled is decided by
		/// the matching CanExecute handler below.
		/// </summary>
		public static RoutedCommand AddCmd = new RoutedCommand();
		public static RoutedCommand SaveCmd = new RoutedCommand();
		public static RoutedCommand DeleteCmd = new RoutedCommand();
		public static RoutedCommand CopyCmd = new RoutedCommand();
		public static RoutedCommand PrintCmd = new RoutedCommand();
		#endregion
		#region Define Global Variables
		/// <summary>
		/// ID of the passport whose tabs are currently loaded; set on selection change and read by
		/// the change handlers and by save.
		/// </summary>
		int vPassportID;
		/// <summary>
		/// Set by any tab's DataChanged event and cleared by a save or by declining the save
		/// prompt; it alone enables the Save command.
		/// </summary>
		bool vDirty = false;
		#endregion
		#region Main Program
		public frmPassport() {
			this.InitializeComponent();
		}
		#region Command Binding Events
		/// <summary>
		/// Adding is allowed only while the list holds fewer than 100 passports, so at 99 items Add
		/// is still enabled and at 100 it is not.
		/// </summary>
		public void AddCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = (navGroupPassport.Items.Count < 100);
		}
		
		/// <summary>
		/// Delete needs a selected list item, because the delete handler reads the selected item's
		/// Tag as the ID.
		/// </summary>
		public void DeleteCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = (navGroupPassport.SelectedItem != null);
		}
		
		public void SaveCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = vDirty;			
		}
		
		/// <summary>
		/// Copy needs both a source (a selected item) and room under the same 100-item cap that Add
		/// uses.
		/// </summary>
		public void CopyCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = ((navGroupPassport.SelectedItem != null) && (navGroupPassport.Items.Count < 100));
		}
		
		public void PrintCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = (navGroupPassport.SelectedItem != null);			
		}
		#endregion
		#region Window Load
		/// <summary>
		/// Shows the wait cursor while the two rulers are drawn and the passport list is filled,
		/// then restores the default cursor.
		/// </summary>
		private void frmPassport_Loaded(object sender, RoutedEventArgs e) {
			Mouse.OverrideCursor = Cursors.Wait;

			// Load Canvas Visual Drawing
			Load_CanvasDrawingVisual();
			Load_CanvasDrawingVisualV();
			
			// Display list of Passports
			PopulatePassportList();
			Mouse.OverrideCursor = null;
		}
		#endregion
		#region Close Window
		private void bPassportClose_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
			this.Close();
		}
		#endregion
		#region Load_CanvasDrawingVisual
		/// <summary>
		/// Draws the horizontal ruler into imgChiH. The loop runs over whole units from 0 up to ten
		/// times the image width. Positions are divided by App.MMperPixel, so each unit is spaced
		/// at that scale.
		/// </summary>
		private void Load_CanvasDrawingVisual() {
			double vMarginTop = 3;      // vertical ruler margins
			double vMarginLeft = 14;     // horizontal ruler margins
			double vDwgHeight = 20.0;   // height of drawing in pixels
			// The loop bound is ten times the image's width, so the ruler covers that many units
			// before scaling.
			double vDwgWidth = imgChiH.Width * 10;    // width of drawing in pixels
			Pen vBlackPen = new Pen(Brushes.Black, 1);

			// Create a DrawingVisual/Context to render with
			DrawingVisual vDrawingVisual = new DrawingVisual();
            // Everything drawn inside this block is recorded into vDrawingVisual.Drawing when the
            // context is disposed.
            using (DrawingContext vDrawingContext = vDrawingVisual.RenderOpen()) {
				// background rectangle
				vDrawingContext.DrawRectangle(Brushes.White, new Pen(Brushes.White, 1), new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(vDwgWidth, vDwgHeight)));

				// Small lines
				for (double i = 0; i < vDwgWidth; i++) {
					// Half marks: every multiple of 5 that is not a multiple of 10 (5, 15, 25…)
					// gets a short tick from y = 14 down to the bottom at 20.
					if (i % 5 == 0 && i % 10 != 0) {
						vDrawingContext.DrawLine(vBlackPen, new System.Windows.Point(i / App.MMperPixel, vMarginLeft), new System.Windows.Point(i / App.MMperPixel, vDwgHeight));
					}
					// Full marks at 0, 10, 20… get a longer tick starting at y = 3 plus a numeric
					// label; i is a whole-valued double, so the modulo tests are exact.
					if (i % 10 == 0) {
						// Large lines and Numbers
						vDrawingContext.DrawLine(vBlackPen, new System.Windows.Point(i / App.MMperPixel, vMarginTop), new System.Windows.Point(i / App.MMperPixel, vDwgHeight));
						
						// The label is the unit count itself, e.g. "30" for i = 30, in 9-point
						// Consolas with a fixed en-us culture.
						FormattedText vText = new FormattedText(System.Convert.ToString(i), System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Consolas"), 9, Brushes.Black);
						// The label is placed one unit to the right of its tick, at (i + 1) /
						// MMperPixel, so the text does not sit on the line.
						vDrawingContext.DrawText(vText, new System.Windows.Point((i + 1) / App.MMperPixel, vMarginTop));
					}
				}
                
            }

			// Persist the drawing content.
			vDrawingVisual.Drawing.Freeze();
            // Create an image of the drawing
            DrawingImage vDrawingImage = new DrawingImage(vDrawingVisual.Drawing);
            // The frozen drawing is wrapped in a DrawingImage so the ruler can be shown as an
            // ordinary image source.
            imgChiH.Source = vDrawingImage;
		}
		#endregion
		#region Load_CanvasDrawingVisualV
		/// <summary>
		/// Mirrors the horizontal ruler for imgChiV by swapping x and y in every point. Its length
		/// comes from ten times the image height, and its labels are stacked one character per
		/// line.
		/// </summary>
		private void Load_CanvasDrawingVisualV() {
			double vMarginTop = 3;      // vertical ruler margins
			double vMarginLeft = 14;     // horizontal ruler margins
			double vDwgHeight = 20.0;   // height of drawing in pixels
			// Here the loop bound comes from the image height, because this ruler runs down the
			// side.
			double vDwgWidth = imgChiV.Height * 10;    // width of drawing in pixels
			Pen vBlackPen = new Pen(Brushes.Black, 1);

			// Create a DrawingVisual/Context to render with
			DrawingVisual vDrawingVisual = new DrawingVisual();
			// The background rectangle swaps its width and height as well, giving a strip 20 units
			// wide and vDwgWidth tall.
			using (DrawingContext vDrawingContext = vDrawingVisual.RenderOpen()) {
				// background rectangle
				vDrawingContext.DrawRectangle(Brushes.White, new Pen(Brushes.White, 1), new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(vDwgHeight, vDwgWidth)));

				// Small lines
				for (double i = 0; i < vDwgWidth; i++) {
					if (i % 5 == 0 && i % 10 != 0) {
						// Short ticks run horizontally from x = 14 to x = 20 at y = i /
						// MMperPixel; these are the same 5-unit half marks as on the horizontal
						// ruler.
						vDrawingContext.DrawLine(vBlackPen, new System.Windows.Point(vMarginLeft, i / App.MMperPixel), new System.Windows.Point(vDwgHeight, i / App.MMperPixel));
					}
					if (i % 10 == 0) {
						// Large lines and Numbers
						vDrawingContext.DrawLine(vBlackPen, new System.Windows.Point(vMarginTop, i / App.MMperPixel), new System.Windows.Point(vDwgHeight, i / App.MMperPixel));

						// RotateText turns "20" into "2", newline, "0", newline, so the number
						// reads top to bottom in the narrow strip.
						FormattedText vText = new FormattedText(RotateText(System.Convert.ToString(i)), System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Consolas"), 9, Brushes.Black);
						// Labels start at x = 3 and sit one unit below their tick, matching the
						// horizontal ruler's offset.
						vDrawingContext.DrawText(vText, new System.Windows.Point(vMarginTop, (i+1) / App.MMperPixel) );
					}
				}

			}

			// Persist the drawing content.
			vDrawingVisual.Drawing.Freeze();
			// Create an image of the drawing
			DrawingImage vDrawingImage = new DrawingImage(vDrawingVisual.Drawing);
			imgChiV.Source = vDrawingImage;
		}
		/// <summary>
		/// Builds a string with each character of s followed by a line break; an empty input
		/// returns an empty string.
		/// </summary>
		private string RotateText(string s) {
			string sReturn = string.Empty;

			// A trailing newline is appended after the last character too, so "10" becomes four
			// lines' worth of text ending in a break.
			for (int i = 0; i < s.Length; i++) {
				sReturn = sReturn + s.Substring(i, 1) + Environment.NewLine;
			}
			return sReturn;
		}
		#endregion
		#region Populate Passport List
		/// <summary>
		/// Reads every passport record through PassportDataAccess and adds one navigation item per
		/// record. Each item carries the name as content and the passport ID in Tag.
		/// </summary>
		private void PopulatePassportList() {
			PassportDataAccess passportController = new PassportDataAccess();

			// Populate Passport list
			passportController.FirstRecord();
			// The loop keeps adding items for as long as NoMoreRecords() returns true, reading
			// PassportName and PassportID from the controller on each pass.
			while (passportController.NoMoreRecords()) {
				DevExpress.Xpf.NavBar.NavBarItem vNavBarItem = new DevExpress.Xpf.NavBar.NavBarItem();
				vNavBarItem.Content = passportController.PassportName;												// Document Name
				// Tag holds the integer ID that the selection, delete and copy handlers later cast
				// back with (int).
				vNavBarItem.Tag = passportController.PassportID;													// Passport ID
				vNavBarItem.ImageSource = new BitmapImage(new Uri(@"Images/S_DocProfile.png", UriKind.Relative));	// Document Profile Icon
				navGroupPassport.Items.Add(vNavBarItem);
			}
			// The connection is closed once the loop ends, before the reference is dropped.
			passportController.DisconnectFromDatabase();
			passportController = null;
		}
		#endregion
		#region Add New Passport
		/// <summary>
		/// Creates a database record for a new passport and appends its list item. The record is
		/// named "New" and given a default size of 86 by 54. The item is not selected, so no tabs
		/// are loaded for it.
		/// </summary>
		private void bPassportNew_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
			int vNewPassportID = 0;

			// Create new Passport
			PassportDataAccess passportController = new PassportDataAccess();
			// The new ID is one more than the value returned by GetNextID, e.g. 7 returned gives
			// passport 8.
			vNewPassportID = passportController.GetNextID();
			passportController.DisconnectFromDatabase();
			// The increment happens after disconnecting; the same controller object is then reused
			// to write the new record.
			vNewPassportID += 1;

			// Create new Passport
			passportController.NewRecord = true;
            passportController.PassportID = vNewPassportID;
            passportController.PassportName = "New";
            passportController.PassportWidth = 86;
            passportController.PassportHeight = 54;
			// UpdateRecord writes the record with NewRecord set, using the fields assigned just
			// above.
			passportController.UpdateRecord();

			DevExpress.Xpf.NavBar.NavBarItem vNavBarItem = new DevExpress.Xpf.NavBar.NavBarItem();
			// The list item repeats the name and ID just written, so the list matches the database
			// without being reloaded.
			vNavBarItem.Content = "New";												                    // Document Name
			vNavBarItem.Tag = vNewPassportID;											                    // Passport ID
			vNavBarItem.ImageSource = new BitmapImage(new Uri(@"Images/S_DocProfile.png", UriKind.Relative));	// Document Profile Icon
			navGroupPassport.Items.Add(vNavBarItem);
		}
		#endregion
		#region Passport List - Selection Changed
		/// <summary>
		/// Rebuilds the editing tabs for the newly selected passport. The toolbar is disabled so no
		/// command runs against half-built tabs.
		/// </summary>
		private void navBarPassports_SelectedItemChanged(object sender, DevExpress.Xpf.NavBar.NavBarItemSelectedEventArgs e) {
			// Clear any open tabs
			toolBar.IsEnabled = false;
			// Panels are removed from the last index down to 0, so removing one never shifts the
			// index of a panel not yet visited.
			for (int i = dgMain.Items.Count - 1; i >= 0; i--) {
				((DevExpress.Xpf.Docking.DocumentPanel) dgMain.Items[i]).Content = null;
                // Each panel's Content is cleared before removal, detaching the user control that
                // was loaded into it.
                dgMain.Items.RemoveAt(i);
			}
			// The preview stays hidden until DisplayPassportImage draws a new one; with no
			// selection it remains hidden.
			panPreview.Visibility = Visibility.Hidden;
			// A null selection, for example after the last item is deleted, leaves the tab area
			// empty.
			if (navGroupPassport.SelectedItem != null) {
				// Get selected Passport
				vPassportID = (int)navGroupPassport.SelectedItem.Tag;
				// Load selected Passport
				EditPassport(vPassportID);
			}
			// The toolbar is re-enabled whether or not a passport was loaded.
			toolBar.IsEnabled = true;
		}
		#endregion
		#region Passport List - Selection Changing
		/// <summary>
		/// Runs before the selection moves, so the save prompt can still read the old passport's
		/// tabs and vPassportID.
		/// </summary>
		private void navBarPassports_SelectedItemChanging(object sender, DevExpress.Xpf.NavBar.NavBarItemSelectingEventArgs e) {
			// Save Passport if changed
			AskToSaveIfDirty();
		}
		#endregion
		#region Load Passport
		/// <summary>
		/// Builds the three fixed tabs in order (setup at 0, text at 1, picture at 2) and loads
		/// each one's user control with this passport's data. It then sizes and draws the preview
		/// and attaches the change handlers. Every ElementAt(0/1/2) lookup in this window depends
		/// on this order.
		/// </summary>
		private void EditPassport(int PassportID) {
			Mouse.OverrideCursor = Cursors.Wait;
			// Create tabs for Passport 
			DevExpress.Xpf.Docking.DocumentPanel vSetupTab = new DevExpress.Xpf.Docking.DocumentPanel();
			// Each panel is added to dgMain before it is configured; the adds themselves fix the
			// indices the rest of the window uses.
			dgMain.Items.Add(vSetupTab);
			// All three tabs are locked in place: no close button, floating, moving, dragging,
			// hiding or context menu.
			vSetupTab.ShowCloseButton = false;
			vSetupTab.Caption = "Setup";
			vSetupTab.AllowFloat = false;
			vSetupTab.AllowMove = false;
			vSetupTab.AllowDrag = false;
			vSetupTab.AllowHide = false;
			vSetupTab.AllowContextMenu = false;
			vSetupTab.AllowClose = false;
			vSetupTab.CaptionImage = new BitmapImage(new Uri(@"Images/S_DocCmd.png", UriKind.Relative));

			DevExpress.Xpf.Docking.DocumentPanel vTextTab = new DevExpress.Xpf.Docking.DocumentPanel();
			dgMain.Items.Add(vTextTab);
			vTextTab.ShowCloseButton = false;
			vTextTab.Caption = "Text";
			vTextTab.AllowFloat = false;
			vTextTab.AllowMove = false;
			vTextTab.AllowDrag = false;
			vTextTab.AllowHide = false;
			vTextTab.AllowContextMenu = false;
			vTextTab.AllowClose = false;
			vTextTab.CaptionImage = new BitmapImage(new Uri(@"Images/S_DocText.png", UriKind.Relative));

			DevExpress.Xpf.Docking.DocumentPanel vPictureTab = new DevExpress.Xpf.Docking.DocumentPanel();
			dgMain.Items.Add(vPictureTab);
			vPictureTab.ShowCloseButton = false;
			vPictureTab.Caption = "Picture";
			vPictureTab.AllowFloat = false;
			vPictureTab.AllowMove = false;
			vPictureTab.AllowDrag = false;
			vPictureTab.AllowHide = false;
			vPictureTab.AllowContextMenu = false;
			vPictureTab.AllowClose = false;
			vPictureTab.CaptionImage = new BitmapImage(new Uri(@"Images/S_DocPicture.png", UriKind.Relative));

			// Add User Control 
			ucPassport SetupUC = new ucPassport();
			vSetupTab.Content = SetupUC;
			SetupUC.DoGetPassport(PassportID);
			// The setup tab's caption is replaced by the passport name that DoGetPassport loaded
			// into txtPassportName.
			vSetupTab.Caption = SetupUC.txtPassportName.Text;
			
            // The preview canvas takes the passport's stored width and height divided by
            // App.MMperPixel, the same scale the rulers use.
            cvPreview.Width = Convert.ToDouble(SetupUC.sptWidth.Value) / App.MMperPixel;
            cvPreview.Height = Convert.ToDouble(SetupUC.sptHeight.Value) / App.MMperPixel;
			
			// Add User Control 
			ucPassportText TextUC = new ucPassportText();
			vTextTab.Content = TextUC;
			TextUC.DoGetPassportText(PassportID);

			// Add User Control 
			ucPassportPicture PictureUC = new ucPassportPicture();
			vPictureTab.Content = PictureUC;
			PictureUC.DoGetPassportPicture(PassportID);

			// Display Passport Image
			DisplayPassportImage(PassportID);

			// Change handlers are attached only after the data is loaded and the first preview is
			// drawn.
			SetupUC.DataChanged += new RoutedEventHandler(CallChangedEvent_Setup);
			TextUC.DataChanged += new RoutedEventHandler(CallChangedEvent_Text);
			PictureUC.DataChanged += new RoutedEventHandler(CallChangedEvent_Picture);

		    Mouse.OverrideCursor = null;
        }
		#endregion
		#region Data Changed
		/// <summary>
		/// A setup change can alter the passport size, so the canvas is resized from the spinner
		/// values before the preview is redrawn.
		/// </summary>
		private void CallChangedEvent_Setup(object sender, RoutedEventArgs e) {
			// The setup control is taken from panel 0 by position and read through the panel's
			// Control property.
			ucPassport SetupUC = (ucPassport)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(0)).Control;
			cvPreview.Width = Convert.ToDouble(SetupUC.sptWidth.Value) / App.MMperPixel;
			cvPreview.Height = Convert.ToDouble(SetupUC.sptHeight.Value) / App.MMperPixel;
			DisplayPassportImage(vPassportID);
			vDirty = true;
		}
		/// <summary>
		/// Text and picture changes do not affect the canvas size, so these handlers only redraw
		/// and mark the passport dirty.
		/// </summary>
		private void CallChangedEvent_Text(object sender, RoutedEventArgs e) {
			DisplayPassportImage(vPassportID);
			vDirty = true;
		}
		private void CallChangedEvent_Picture(object sender, RoutedEventArgs e) {
			DisplayPassportImage(vPassportID);
			vDirty = true;
		}
		#endregion
		#region Preview Canvas
		/// <summary>
		/// Composes the preview image from the three tabs' drawings, all drawn at offset (0, 0).
		/// Each call replaces imgPreview.Source with a new image built from scratch.
		/// </summary>
		private void DisplayPassportImage(int PassportID) {
			// Create DrawingGroup 
			DrawingVisual vPassport = new DrawingVisual();
			DrawingVisual vSLBorder = new DrawingVisual();
			DrawingVisual vPicture = new DrawingVisual();
			DrawingVisual vText = new DrawingVisual();

			using (DrawingContext vDrawingContext = vPassport.RenderOpen()) {
				// The white rectangle fills the whole canvas and forms the bottom layer, so the
				// preview always has a page-sized background.
				vDrawingContext.DrawRectangle(Brushes.White, new Pen(), new Rect(0.0, 0.0, cvPreview.Width, cvPreview.Height));
			}

			//--------------------------------------------------------------------------------------
			// Create DrawingVisual
			//--------------------------------------------------------------------------------------
			// Get Photo Outline if defined 
			vSLBorder = ((ucPassport)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(0)).Control).DoDrawPhoto(0, 0);

			// Get Picture if defined
			vPicture = ((ucPassportPicture)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(2)).Control).DoDrawPicture(0, 0);

			// Get Text if defined
			vText = ((ucPassportText)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(1)).Control).DoDrawText(0, 0);

			//---------------------------------------------------------------------------------------
			// Build Drawing
			//---------------------------------------------------------------------------------------
			DrawingGroup dGroup = new DrawingGroup();
			// White Background
			vPassport.Drawing.Freeze();
			// Children of a DrawingGroup are drawn in the order they are added, so each later
			// layer paints over the earlier ones.
			dGroup.Children.Add(vPassport.Drawing);

			// Picture
			if (vPicture.Drawing != null) {
				// Each layer is frozen before it joins the group, making it read-only.
				vPicture.Drawing.Freeze();
				dGroup.Children.Add(vPicture.Drawing);
			}

			// Picture Border
			if (vSLBorder.Drawing != null) {
				vSLBorder.Drawing.Freeze();
				dGroup.Children.Add(vSLBorder.Drawing);
			}

			// Text
			if (vText.Drawing != null) {
				vText.Drawing.Freeze();
				dGroup.Children.Add(vText.Drawing);
			}

			// Create Drawing Image
			DrawingImage vPreviewDrawing = new DrawingImage(dGroup);
			// Assigning a new DrawingImage replaces the previous preview completely.
			imgPreview.Source = vPreviewDrawing;

			// Display image
			panPreview.Visibility = Visibility.Visible;

			// The scale slider is enabled only once a preview has been drawn.
			bScaleSlider.IsEnabled = true;
		}
		#endregion
		#region Save Passport
		/// <summary>
		/// When there are unsaved edits, asks the user whether to save. Yes runs the save handler
		/// and No clears the flag. Either way, the user is asked at most once for the current set
		/// of changes.
		/// </summary>
		private void AskToSaveIfDirty() {
			if (vDirty) {
				// Ask User if change and save should be made
				if (MessageBox.Show("The Passport has changed, do you wish to save the changes?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
					// Save Passport
					bPassportSave_ItemClick(null, null);
				} else {
					// Declining discards the dirty state only; the edited values stay in the tabs
					// until they are rebuilt.
					vDirty = false;
				}
			}
		}
		/// <summary>
		/// Saves the setup, text and picture tabs under the currently loaded passport ID, then
		/// refreshes the list entry and preview. The sender and event args are not used, so
		/// AskToSaveIfDirty can call it with nulls.
		/// </summary>
		private void bPassportSave_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
			// The local copy of the field's ID keeps all three saves and the redraw on the same
			// passport.
			int vPassportID = this.vPassportID;
			ucPassport SetupUC = (ucPassport)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(0)).Control;
			
			// Setup is saved first; the caption is then refreshed from the name field, which the
			// user may have edited.
			SetupUC.DoSavePassport(vPassportID);
			((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(0)).Caption = SetupUC.txtPassportName.Text;
			((ucPassportText)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(1)).Control).DoSavePassportText(vPassportID);
			((ucPassportPicture)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(2)).Control).DoSavePassportPicture(vPassportID);
			
			// With a selection, only that item's text and the preview are refreshed; without one,
			// the whole list is cleared and reloaded from the database.
			if (navGroupPassport.SelectedItem != null) {
				// Update NavBar Button text
				navGroupPassport.SelectedItem.Content = SetupUC.txtPassportName.Text;
				// Refresh Preview
				DisplayPassportImage(vPassportID);
			} else {
				// Refresh List
				navGroupPassport.Items.Clear();
				// PopulatePassportList appends items, which is why the list is cleared first to
				// avoid duplicates.
				PopulatePassportList();
			}
			// The flag is cleared only after every save step, which disables the Save command
			// until the next edit.
			vDirty = false;
		}
		#endregion
		#region Delete Passport
		/// <summary>
		/// After confirmation, deletes the selected passport by the ID stored in its Tag and
		/// removes its list item. The first remaining item, if any, is then selected.
		/// </summary>
		private void bPassportDelete_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e) {
			if (MessageBox.Show("Are you sure you want to Delete this Passport?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // Delete Passport
                PassportDataAccess passportController = new PassportDataAccess();
                // The ID is read from the selected item before the item is removed from the list.
                int vPassportID = (int)navGroupPassport.SelectedItem.Tag;
				passportController.DeletePassport(vPassportID);
				navGroupPassport.Items.Remove(navGroupPassport.SelectedItem);
				// When the list is now empty nothing is selected, so no passport tabs are loaded.
				if (navGroupPassport.Items.Count > 0) {
					navGroupPassport.SelectedItemIndex = 0;
				}
			}
		}
        #endregion

        #region	Print
        /// <summary>
        /// Prints the current passport's picture, outline and text, each drawn at
        /// App.PassportOffsetX and App.PassportOffsetY. Unlike the preview, no white background
        /// layer is added. The print dialog is never shown, so output goes to the dialog's print
        /// queue with default settings.
        /// </summary>
        private void bPassportPrint_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
			// Create DrawingGroup 
			DrawingVisual vPassport = new DrawingVisual();
            // These visuals are replaced by the ones returned from the tab controls, which are
            // fetched by position just like in the preview.
            DrawingVisual vPassportBorderData = new DrawingVisual();
            DrawingVisual vPhotoPictureData = new DrawingVisual();
            DrawingVisual vPhotoTextData = new DrawingVisual();

			//--------------------------------------------------------------------------------------
			// Create DrawingVisual
			//--------------------------------------------------------------------------------------
			// Get Photo Outline if defined 
			vPassportBorderData = ((ucPassport)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(0)).Control).DoDrawPhoto(App.PassportOffsetX, App.PassportOffsetY);

			// Get Picture if defined
			vPhotoPictureData = ((ucPassportPicture)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(2)).Control).DoDrawPicture(App.PassportOffsetX, App.PassportOffsetY);

			// Get Text if defined
			vPhotoTextData = ((ucPassportText)((DevExpress.Xpf.Docking.DocumentPanel)dgMain.Items.ElementAt(1)).Control).DoDrawText(App.PassportOffsetX, App.PassportOffsetY);

            //---------------------------------------------------------------------------------------
            // Build Drawing
            //---------------------------------------------------------------------------------------
            DrawingGroup dGroup = new DrawingGroup();

			// Passport Picture
			if (vPhotoPictureData.Drawing != null) {
				// The layer order matches the preview: picture, then border, then text on top.
				vPhotoPictureData.Drawing.Freeze();
                dGroup.Children.Add(vPhotoPictureData.Drawing);
            }

            // Passport Picture Border
			if (vPassportBorderData.Drawing != null) {
				vPassportBorderData.Drawing.Freeze();
                dGroup.Children.Add(vPassportBorderData.Drawing);
            }
            
            // Passport Picture Text
			if (vPhotoTextData.Drawing != null) {
				vPhotoTextData.Drawing.Freeze();
                dGroup.Children.Add(vPhotoTextData.Drawing);
            }

            // Fill Canvas with Drawing Group
            using (DrawingContext dc = vPassport.RenderOpen()) {
                // The whole group is recorded into the single vPassport visual, since PrintVisual
                // prints one Visual.
                dc.DrawDrawing(dGroup);
            }

            //Create a print dialog and print the DrawingVisuals.
            PrintDialog pdialog = new PrintDialog();
            // With no print queue a warning is shown and nothing is sent.
            if (pdialog.PrintQueue == null) {
                MessageBox.Show(
                    "Could not find a default printer.",
                    App.Title,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try {
                // Any exception from printing is caught and its message shown, so a printing error
                // does not propagate out of the click handler.
                pdialog.PrintVisual(vPassport, App.Title);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Closing prompts to save unsaved edits but never sets e.Cancel, so the window closes
        /// whichever answer is given.
        /// </summary>
        private void frmPassport_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Save Passport if changed
            AskToSaveIfDirty();
        }
        #endregion
        #region Copy
        /// <summary>
        /// Duplicates the selected passport under a new ID. It writes a new passport record, then
        /// every text row and every picture row of the old ID under the new one, and appends a list
        /// item for the copy. The new item is not selected.
        /// </summary>
        private void bPassportCopy_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Get Passport ID selected
			int vOldPassportID = (int)navGroupPassport.SelectedItem.Tag;
            int vNewPassportID = 0;

            // Get last ID in Passport table
            PassportDataAccess oldPassportController = new PassportDataAccess();
            PassportDataAccess passportController = null;
			// The old record is fetched by ID; the copy is created only when NoMoreRecords()
			// returns true after the fetch.
			oldPassportController.FetchRecord(vOldPassportID);
			if (oldPassportController.NoMoreRecords()) {
                // Increase ID by 1
			    vNewPassportID = oldPassportController.GetNextID() + 1;

                // Create new Passport
                passportController = new PassportDataAccess();
                passportController.NewRecord = true;
				passportController.PassportID = vNewPassportID;
				// Names shorter than 97 characters get " Copy" appended ("Card" becomes "Card
				// Copy"); longer names are reused unchanged, so the copy then has the same name as
				// the original.
				if (oldPassportController.PassportName.Length < 97) {
					passportController.PassportName = oldPassportController.PassportName + " Copy";
				} else {
					passportController.PassportName = oldPassportController.PassportName;
				}
				// Width and height are carried over so the copy has the same page size.
				passportController.PassportWidth = oldPassportController.PassportWidth;
                passportController.PassportHeight = oldPassportController.PassportHeight;
				passportController.UpdateRecord();
            }
			oldPassportController.DisconnectFromDatabase();
			// The new record is read back by its ID, and the text and picture rows are copied only
			// when NoMoreRecords() returns true for it.
			passportController.FetchRecord(vNewPassportID);
			if (passportController.NoMoreRecords()) {
                // Copy text to new Passport
                TextLayers.TextElement vOldPassportTextController = new TextLayers.TextElement();
				// Reads all text elements of the old passport; each row read becomes a new record
				// under the new ID.
				vOldPassportTextController.QueryById(vOldPassportID);
				while (vOldPassportTextController.ReadRecord()) {
					TextLayers.TextElement newPassportTextController = new TextLayers.TextElement();
					newPassportTextController.NewRecord = true;
					newPassportTextController.PassportID = vNewPassportID;
					newPassportTextController.Angle = vOldPassportTextController.Angle;
					newPassportTextController.Color = vOldPassportTextController.Color;
					newPassportTextController.Text = vOldPassportTextController.Text;
					newPassportTextController.Direction = vOldPassportTextController.Direction;
					newPassportTextController.FontBold = vOldPassportTextController.FontBold;
					newPassportTextController.FontItalic = vOldPassportTextController.FontItalic;
					newPassportTextController.FontName = vOldPassportTextController.FontName;
					newPassportTextController.FontSize = vOldPassportTextController.FontSize;
					newPassportTextController.Left = vOldPassportTextController.Left;
					// TextID is copied as is, so each copied element keeps the old element's
					// TextID under the new passport.
					newPassportTextController.TextID = vOldPassportTextController.TextID;
					newPassportTextController.Top = vOldPassportTextController.Top;
					newPassportTextController.Save();
				}
				// The reader is closed before the picture copy opens its own reader.
				vOldPassportTextController.CloseReader();

				// Copy Picture to new Passport
				PictureStorage.PictureRecord vOldPassportPictureController = new PictureStorage.PictureRecord();
				// Picture rows are copied the same way, keeping each row's PictureID and image
				// data.
				vOldPassportPictureController.OpenRecordReader(vOldPassportID);
				while (vOldPassportPictureController.ReadNext()) {
					PictureStorage.PictureRecord newPassportPictureController = new PictureStorage.PictureRecord();
					newPassportPictureController.NewRecord = true;
					newPassportPictureController.PassportID = vNewPassportID;
					newPassportPictureController.Left = vOldPassportPictureController.Left;
					newPassportPictureController.Top = vOldPassportPictureController.Top;
					newPassportPictureController.Width = vOldPassportPictureController.Width;
					newPassportPictureController.Height = vOldPassportPictureController.Height;
					newPassportPictureController.Height = vOldPassportPictureController.Height;
                    newPassportPictureController.Picture = vOldPassportPictureController.Picture;
					newPassportPictureController.PictureID = vOldPassportPictureController.PictureID;
					newPassportPictureController.Save2();
                }
				vOldPassportPictureController.CloseReader();
			}

			// The list item below reads its name and ID from passportController after the
			// connection is closed.
			passportController.DisconnectFromDatabase();

			// Create new NavBarItem
			DevExpress.Xpf.NavBar.NavBarItem vNavBarItem = new DevExpress.Xpf.NavBar.NavBarItem();
			vNavBarItem.Content = passportController.PassportName;												// Document Name
			vNavBarItem.Tag = passportController.PassportID;                                               // Passport ID
			vNavBarItem.ImageSource = new BitmapImage(new Uri(@"Images/S_DocProfile.png", UriKind.Relative));	// Document Profile Icon
			navGroupPassport.Items.Add(vNavBarItem);
		}
		#endregion
		#endregion
    }
}
