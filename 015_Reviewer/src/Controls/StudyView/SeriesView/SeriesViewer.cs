/*
 * Shows one DICOM series as a grid of ImageViewer children inside a table panel, with a title bar
 * and coloured border splitters. The constructor builds the title and hooks Load, which starts a
 * background thread. That thread registers a data-path handler on each instance; when an
 * instance's path is reported, its sequence is read and added to the DicomFrameCache. The cache's
 * per-frame callback is marshalled to the UI thread, where it reports progress and fills the
 * visible viewers. Navigation, layout changes and cine playback all go through
 * _imageFrameAbsolutePosition, the frame shown in the first cell. Each state change is
 * re-broadcast through events so listeners can follow the active series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;

using Reviewer.Common.Conversion;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.Controls;
using Reviewer.Controls.StudyView.Dicom;
using Reviewer.Controls.StudyView.SeriesView.ImageView;
using Reviewer.Localization;
using System.Diagnostics;
using ConfigurationManager = Reviewer.Configuration.ConfigurationManager;
using System.IO;

namespace Reviewer.Controls.StudyView.SeriesView
{
	/// <summary>
	/// Summary description for SeriesViewer.
	/// </summary>
	public class SeriesViewer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Interactive navigation rate. We scale down the navigate rate by this amount.
		/// </summary>
		public const int InteractiveNavigateFactor = 10;

		/// <summary>
		/// Interactive zoom rate
		/// </summary>
		public const double InteractiveZoomFactor = .07;

		/// <summary>
		/// Minimum zoom rate when using the mouse is 3 times a pixel
		/// </summary>
		public const double MinZoomMouse = 3.0;

		/// <summary>
		/// Delegate for when the series viewer changes its image frame index.
		/// </summary>
		/// <param name="caller">SeriesViewer whose frame position changed.</param>
		/// <param name="absolutePosition">New frame index.</param>
		public delegate void ImageFrameAbsolutePositionChangedHandler(SeriesViewer caller, int absolutePosition);

		/// <summary>
		/// Delegate for when the series viewer changes its frame relative position with respect to
		/// the image frame stack.
		/// </summary>
		/// <param name="caller"></param>
		/// <param name="relativePosition"></param>
		public delegate void ImageFrameRelativePositionChangedHandler(SeriesViewer caller, RelativePositions relativePosition);

		/// <summary>
		/// Delegate for when the image or frame being loaded changes.
		/// </summary>
		public delegate void LoadIngImageFrameChangedHandler(SeriesViewer caller, int loadingImageFrame, int totalImageFrames, int loadingImage, int totalImages);

		/// <summary>
		/// Delegate for when the series viewer changes its layout.
		/// </summary>
		/// <param name="caller"></param>
		/// <param name="rows"></param>
		/// <param name="cols"></param>
		public delegate void SeriesLayoutChangedHandler(SeriesViewer caller, int rows, int cols);

		/// <summary>
		/// Signature of ImageViewerAdded, which Add raises after a new child has been wired to this
		/// series.
		/// </summary>
		public delegate void ImageViewerAddedHandler(SeriesViewer caller, ImageViewer newViewer);
		public delegate void SeriesViewerCloseHandler(SeriesViewer caller);
		public delegate void CinePlayModeChangedHandler(SeriesViewer caller, CinePlayModes cinePlayMode);
		public delegate void CineLoopModeChangedHandler(SeriesViewer caller, CineLoopModes cineLoopMode);
		public delegate void LutPresetsChangedHandler(SeriesViewer caller, LUTModifierVOI[] voiLutPresets);
		/// <summary>
		/// closeButton_Click only raises this event; removing or disposing the control is left to
		/// subscribers.
		/// </summary>
		public event SeriesViewerCloseHandler SeriesViewerClose;
		/// <summary>
		/// Raised through OnViewerSelected, which fills in this series viewer and a fallback image
		/// viewer before forwarding.
		/// </summary>
		public event StudyContainer.ViewerSelectedHandler ViewerSelected;
		public event StudyContainer.ViewerActivated ViewerActivated;
		public event StudyContainer.ViewerDeactivated ViewerDeactivated;

		/// <summary>
		/// The StudyViewer given to the constructor; Cleanup sets it to null, so it is null after
		/// disposal.
		/// </summary>
		public StudyViewer ViewerParent
		{
			get { return _viewerParent; }
		}

		/// <summary>
		/// Only stored here; the title text takes its number from the series data, not from this
		/// property.
		/// </summary>
		public int SeriesNumber
		{
			get { return _SeriesNumber; }
			set { _SeriesNumber = value; }
		}

		#region OnXXX

		/// <summary>
		/// Raised from Activate after the title bar is lit and the active image viewer is recorded.
		/// </summary>
		private void OnViewerActivated()
		{
			if( ViewerActivated != null )
				ViewerActivated(this);
		}

		private void OnViewerDeactivated()
		{
			if( ViewerDeactivated != null )
				ViewerDeactivated(this);
		}

		/// <summary>
		/// Nothing is filled in when there are no subscribers. Otherwise a missing ImageViewer
		/// falls back to the active viewer, then to the first child; with no children it stays
		/// null.
		/// </summary>
		private void OnViewerSelected(Reviewer.Controls.StudyContainer.ViewerSelectedEventArgs args)
		{
			if( ViewerSelected != null ) {
				args.SeriesViewer = this;
				if( args.ImageViewer ==  null ) {
					// In the event of a failure of the Selected Image Viewer we default to the Active Image 
					args.ImageViewer = _activeImageViewer;
					// In the event of a failure of the Selected Image Viewer we default to the first image in the series
					if(args.ImageViewer ==  null)
					  args.ImageViewer = FirstImageViewer();
				}
				ViewerSelected(this, args);
			}
		}
		#endregion OnXXX

		/// <summary>
		/// The three splitters take the title bar's current background so the frame round the grid
		/// matches the active or inactive title colour.
		/// </summary>
		private void SetTitlebarActive(bool active)
		{
			if( ! active ) {
				titleBar.Active = false;
				Color color = titleBar.InactiveBackColor;
				rightBorderSplitter.BackColor = color;
				leftBorderSplitter.BackColor = color;
				bottomBorderSplitter.BackColor = color;
			} else {
				titleBar.Active = true;
				Color color = titleBar.BackColor;
				rightBorderSplitter.BackColor = color;
				leftBorderSplitter.BackColor = color;
				bottomBorderSplitter.BackColor = color;
			}
		}

		/// <summary>
		/// Get the ImageViewer that has the first image. If there are no images then null is
		/// returned.
		/// </summary>
		public Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer FirstImageViewer()
		{
			// Locks the list, as the other list accessors in this class do.
			lock(_childViewers) {
				if( _childViewers.Count > 0 )
					return _childViewers[0];
				else
					return null;
			}
		}

		/// <summary>
		/// Only the look and the event change; _activeImageViewer is kept, so a later Activate can
		/// pass it again.
		/// </summary>
		public void Deactivate()
		{
			SetTitlebarActive(false);
			OnViewerDeactivated();
		}

		/// <summary>
		/// Raises every state event after recording the viewer, so subscribers get this series'
		/// position, layout, LUT presets and cine modes in one pass.
		/// </summary>
		public void Activate(ImageViewer imageViewer)
		{
		  // update the titlebar
			SetTitlebarActive(true);

			_activeImageViewer = imageViewer;
			OnViewerActivated();
			OnImageFrameAbsolutePositionChanged();
			OnImageFrameRelativePositionChanged();
			OnSeriesLayoutChanged();
			OnLutPresetsChanged();
			OnCineLoopModeChanged();
			OnCinePlayModeChanged();
		}
		#region ImageFrameAbsolutePosition
		/// <summary>
		/// Event that is raised when the image frame position has been changed.
		/// </summary>
		public event ImageFrameAbsolutePositionChangedHandler ImageFrameAbsolutePositionChanged;
		private void OnImageFrameAbsolutePositionChanged()
		{
			if( ImageFrameAbsolutePositionChanged != null ) {
				ImageFrameAbsolutePositionChanged(this, _imageFrameAbsolutePosition);
			}
		}
		/// <summary>
		/// No range check is made; callers clamp the position themselves. The relative position is
		/// recomputed before contents are refreshed, and subscribers receive the absolute position
		/// both before and after the refresh.
		/// </summary>
		public void SetImageFrameAbsolutePosition(SetFlags setFlags, int framePosition)
		{
			// Without Force, setting the current position again returns before any event or
			// redraw.
			if( (setFlags & SetFlags.Force) != SetFlags.Force && framePosition == _imageFrameAbsolutePosition )
				return;

			_imageFrameAbsolutePosition = framePosition;

			if( ImageFrameAbsolutePositionChanged != null ) {
				ImageFrameAbsolutePositionChanged(this, framePosition);
			}

			// The flags are not used by the classification; it only reads FrameCount and the new
			// position.
			SetImageFrameRelativePosition(setFlags);

			// NoUpdate changes the position without loading frames into the viewers.
			if( (setFlags & SetFlags.NoUpdate) != SetFlags.NoUpdate )
				UpdateContents(setFlags);

			OnImageFrameAbsolutePositionChanged();
		}
		#endregion ImageFrameAbsolutePosition
		#region ImageFrameRelativePosition
		/// <summary>
		/// Event that is raised when image frame relative position has been changed.
		/// </summary>
		public event ImageFrameRelativePositionChangedHandler ImageFrameRelativePositionChanged;
		private void OnImageFrameRelativePositionChanged()
		{
			if( ImageFrameRelativePositionChanged != null )
				ImageFrameRelativePositionChanged(this, _imageFrameRelativePosition);
		}
		#endregion
		/// <summary>
		/// Empty and Single are tested before the position. Example: 10 frames in a 2x2 grid give
		/// MaxFrameAbsolutePosition 6; position 0 is Beginning, 6 is End, 3 is Other.
		/// </summary>
		private void SetImageFrameRelativePosition(SetFlags setFlags)
		{
			if( FrameCount == 0 ) {
				SetImageFrameRelativePosition(RelativePositions.Empty);
			} else if( FrameCount == 1 ) {
				SetImageFrameRelativePosition(RelativePositions.Single);
			} else if( _imageFrameAbsolutePosition <= 0 ) {
				SetImageFrameRelativePosition(RelativePositions.Beginning);
			} else if( _imageFrameAbsolutePosition >= this.MaxFrameAbsolutePosition ) {
				SetImageFrameRelativePosition(RelativePositions.End);
			} else {
				SetImageFrameRelativePosition(RelativePositions.Other);
			}
		}
		/// <summary>
		/// Raises the event only when the value actually changes.
		/// </summary>
		public void SetImageFrameRelativePosition(RelativePositions relativePosition)
		{
			if( relativePosition == _imageFrameRelativePosition )
				return;

			_imageFrameRelativePosition = relativePosition;

			OnImageFrameRelativePositionChanged();
		}

		public event LoadIngImageFrameChangedHandler LoadIngImageFrameChanged;

		private delegate void SetTitlebarTextDelegate(string text);
		/// <summary>
		/// Invoke is synchronous, so a background caller waits until the title is set. Once
		/// _titleBarTextError is set it replaces any text passed in, so later progress text no
		/// longer shows.
		/// </summary>
		private void SetTitlebarText(string text)
		{
			if( titleBar.InvokeRequired ) {
				SetTitlebarTextDelegate stbt = new SetTitlebarTextDelegate(SetTitlebarText);
				object[] args = new object[] { (object)text };
				titleBar.Invoke(stbt, args);
			} else {
				if( _titleBarTextError != null )
					text = _titleBarTextError;
				titleBar.Text = text;
			}
		}

		#region LoadingImageFrameChangedFcn
		private delegate void LoadingImageFrameChangedDelegate(int loadingImageFrame, int totalImageFrames, int loadingImage, int totalImages);
		/// <summary>
		/// Reports loading progress on the UI thread, queued with BeginInvoke so the loader does
		/// not wait.
		/// </summary>
		private void LoadingImageFrameChangedFcn(int loadingImageFrame, int totalImageFrames, int loadingImage, int totalImages)
		{
			if( InvokeRequired ) {
				LoadingImageFrameChangedDelegate limcd = new LoadingImageFrameChangedDelegate(LoadingImageFrameChangedFcn);
				object[] args = new object[] { loadingImageFrame, totalImageFrames, loadingImage, totalImages };
				BeginInvoke(limcd, args);
			} else {
				try {
					// Update the framePosition - this may be because the total frame count has changed
					// and not the loading frame changed.
					SetImageFrameRelativePosition(SetFlags.None);

					// The suffix is built on the base title each time, so progress text never
					// piles up.
					string bar = _titleBarText;
					// loadingImage below totalImages means loading is in progress; equal means
					// complete. ImageLoadFcn's first call (0,0,0,n) already meets the first-image
					// test, so FirstImageLoaded fires at the start of loading.
					if( loadingImage < totalImages ) {
						if( loadingImage == 0 && loadingImageFrame == 0 )
							OnFirstImageLoaded();

						if( totalImageFrames > 1 ) {
							// The image is shown 1-based and the frame as passed. Example: (1, 3,
							// 2, 5) gives " [Loading Image 3 of 5 - Frame 1 of 3]".
							bar += String.Format(" [Loading Image {0} of {1} - Frame {2} of {3}]", (loadingImage + 1).ToString(), totalImages.ToString(), loadingImageFrame, totalImageFrames);
						} else {
							bar += String.Format(" [Loading Image {0} of {1}]", (loadingImage + 1).ToString(), totalImages.ToString());
						}
					} else {
						// With a total of zero the very first call lands here.
						OnLoadingImagesComplete();
					}
					SetTitlebarText(bar);

					if( LoadIngImageFrameChanged != null )
						LoadIngImageFrameChanged(this, loadingImageFrame, totalImageFrames, loadingImage, totalImages);
				} catch(Exception e) {
					// Errors are reported through MainForm and not rethrown to the loader.
					MainForm.HandleException("LoadingImageFrameChanged", e);
				}
			}
		}

		/// <summary>
		/// Raised from LoadingImageFrameChangedFcn when loadingImage reaches totalImages; the
		/// constructor hooks ConfigureLuts here.
		/// </summary>
		public event EventHandler<EventArgs> LoadingImagesComplete;

		/// <summary>
		/// Raised when progress reports image 0, frame 0; the constructor also hooks ConfigureLuts
		/// here.
		/// </summary>
		public event EventHandler<EventArgs> FirstImageLoaded;
		#endregion

		#region SeriesLayoutChanged
		public event SeriesLayoutChangedHandler SeriesLayoutChanged;
		private void OnSeriesLayoutChanged()
		{
			if( SeriesLayoutChanged != null )
				SeriesLayoutChanged(this, _seriesLayoutRows, _seriesLayoutCols);
		}
		#endregion

		#region SetSeriesLayout
		/// <summary>
		/// While cine runs, the request is only stored; StopCine rebuilds the grid with it.
		/// Otherwise an unchanged size returns early, and the first child is the model whose
		/// settings new viewers copy.
		/// </summary>
		public void SetSeriesLayout(int rows, int cols, int activeImageInstance)
		{
			if( CinePlayMode == CinePlayModes.Running ) {
				// while cine,  our actions are deferred
				_cineSeriesRows = rows;
				_cineSeriesColumns = cols;
			} else {
				if( _seriesLayoutRows == rows && _seriesLayoutCols == cols )
					return;

				ImageViewer model = null;
				if( _childViewers.Count > 0 )
					model = _childViewers[0];

				DoSetSeriesLayout(rows, cols, model, activeImageInstance);
			}
		}

		/// <summary>
		/// Gets the absolute position of the display image by instance number
		/// </summary>
		/// <param name="instanceNumber">Instance Number of the image that is desired.</param>
		/// <returns></returns>
		private int GetAbsolutePos(int instanceNumber)
		{
			// Sums the frame counts of the images before the match. Example: images of 1, 3 and 2
			// frames, matching the third, give 4. An instance that is not found gives 0.
			int position = 0;
			int frames = 0;
			for (int i = 0; i < DicomImages.Count; i++)
			{
				if( DicomImages[i].InstanceNumber == instanceNumber)
				{
					position = frames;
					break;
				}
				frames += DicomImages[i].Frames.Count;
			}
			return position;
		}
		private delegate void SetSeriesLayoutDelegate(int rows, int cols, ImageViewer model, int activeImageInstance);
		/// <summary>
		/// Rebuilds the grid on the UI thread, using a synchronous Invoke when called from
		/// elsewhere.
		/// </summary>
		private void DoSetSeriesLayout(int rows, int cols, ImageViewer model, int activeImageInstance)
		{

			if( InvokeRequired ) {
				SetSeriesLayoutDelegate ssod = new SetSeriesLayoutDelegate(DoSetSeriesLayout);
				object[] args = new object[] { rows, cols, model, activeImageInstance };
				Invoke(ssod, args);
				return;
			}
			// Despite its name, this holds the viewer picked for removal in the trimming loop.
			ImageViewer newActiveViewer = null;
			// When adjusting the layout we might lose some counted images
			while( _childViewers.Count > (rows * cols) ) {
				// skip empty images
				if( _childViewers[_childViewers.Count-1].Image == null )
					return;

				// Viewers are removed from the end. When the last one shows activeImageInstance,
				// the one before it is removed instead. A last viewer with no image ends the whole
				// method with the layout unchanged.
				if( _childViewers[_childViewers.Count-1].Image.InstanceNumber != activeImageInstance ) {
					// Ensure that we keep the viewer most recently defined as the 'Active Viewer'
					newActiveViewer = _childViewers[_childViewers.Count-1] ;
				} else {
					if( _childViewers.Count >= 2 )
						newActiveViewer = _childViewers[_childViewers.Count-2];
				}
				if( newActiveViewer != null)
					RemoveChildViewer(newActiveViewer);
			}

			// Uses the old rows and columns, since they are only replaced below. When no forward
			// step is possible, all viewers except the last are removed.
			if( ! CanStepForward ) {
				while( _childViewers.Count > 1 )
					RemoveChildViewer(_childViewers[0]);
			}

			_seriesLayoutRows = rows;
			_seriesLayoutCols = cols;

			// Change the table layout to show 'rows' * 'cols' ImageViewer controls.
			imageViewerPanel.ColumnCount = _seriesLayoutCols;
			// Styles are rebuilt from scratch. Each row and column gets an equal percentage: 3
			// rows give 33.33% each.
			imageViewerPanel.ColumnStyles.Clear();
			imageViewerPanel.RowStyles.Clear();
			imageViewerPanel.RowCount = _seriesLayoutRows;
			float rowpct = (float)(100.0 / (double)_seriesLayoutRows);
			float colpct = (float)(100.0 / (double)_seriesLayoutCols);

			int imgNo = 0;
			// Clearing the panel detaches the controls without disposing them; kept viewers are
			// re-added in row-major order below.
			imageViewerPanel.Controls.Clear();
			for( int row = 0; row < _seriesLayoutRows; row++ ) {
				imageViewerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, rowpct));
				for( int col = 0; col < _seriesLayoutCols; col++ ) {
					// A column style is added with the first row only: Mono's TableLayoutPanel
					// shares the width among all ColumnStyles.
					if( row == 0 )
						imageViewerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, colpct));

					ImageViewer imageViewer;
					// Cells beyond the kept viewers get a new viewer that copies the model's
					// settings through Add.
					if( imgNo >= _childViewers.Count ) {
						imageViewer = new ImageViewer(this, _dicomFrames.DicomImages);
						Add(imageViewer, model);
					} else {
						imageViewer = _childViewers[imgNo];
						//fix the current position (this gets hosed upon changing tiles
						if( imgNo == 0 && imageViewer.Image != null )
							_imageFrameAbsolutePosition = GetAbsolutePos(imageViewer.Image.InstanceNumber);
					}
					imageViewerPanel.Controls.Add(imageViewer, col, row);
					imageViewer.Dock = DockStyle.Fill;
					imgNo++;
				}
			}
			_seriesLayoutRows = rows;
			_seriesLayoutCols = cols;

			// Force refreshes contents and events even when the position did not change.
			SetImageFrameAbsolutePosition(SetFlags.Force, _imageFrameAbsolutePosition);

			this.Update();
			OnSeriesLayoutChanged();
		}
		#endregion

		#region LutPresets
		public event LutPresetsChangedHandler LutPresetsChanged;

		/// <summary>
		/// Returns the array that SetLutPresets copied from the series.
		/// </summary>
		public LUTModifierVOI[] VOILutPresets {
			get { return _voiLutPresets; }
		}

		/// <summary>
		/// Does nothing until the cache and its image series exist. The event it raises carries the
		/// active image's presets, not this array.
		/// </summary>
		private void SetLutPresets()
		{
			if( _dicomFrames == null || _dicomFrames.DicomImages == null || _dicomFrames.DicomImages.VOILutPresets == null )
				return;

			_voiLutPresets = _dicomFrames.DicomImages.VOILutPresets.ToArray();

			OnLutPresetsChanged();
		}


		/// <summary>
		/// Sends an empty array when there is no active viewer or it shows no image.
		/// </summary>
		private void OnLutPresetsChanged()
		{
			if( LutPresetsChanged == null ) 
				return;

			IEnumerable<LUTModifierVOI> presets = null;

			if( this.ActiveImageViewer != null && this.ActiveImageViewer.Image != null )
				presets = ActiveImageViewer.Image.VOILutPresets;

			LutPresetsChanged(this, (presets ?? Enumerable.Empty<LUTModifierVOI>()).ToArray());
		}
		#endregion

		#region Cine
		/// <summary>
		/// Event that is raised when CineLoopMode has been changed.
		/// </summary>
		public event CineLoopModeChangedHandler CineLoopModeChanged;

		public CineLoopModes CineLoopMode
		{
			get { return _cineLoopMode; }
		}
		private void OnCineLoopModeChanged()
		{
			if( CineLoopModeChanged != null )
				CineLoopModeChanged(this, _cineLoopMode);
		}
		/// <summary>
		/// Only stores the mode. It takes effect at the next StartCine or when CineNextFrame runs
		/// past an end; the current step direction is kept.
		/// </summary>
		public void SetCineLoopMode(CineLoopModes cineLoopMode)
		{
			if( _cineLoopMode == cineLoopMode )
				return;
			_cineLoopMode = cineLoopMode;
			OnCineLoopModeChanged();
		}
		#region CinePlayModeChanged
		public event CinePlayModeChangedHandler CinePlayModeChanged;
		private void OnCinePlayModeChanged()
		{
			if( CinePlayModeChanged != null )
				CinePlayModeChanged(this, _cinePlayMode);
		}
		#endregion
		public CinePlayModes CinePlayMode
		{
			get { return _cinePlayMode; }
		}
		/// <summary>
		/// Paused is read before the mode is overwritten, so Running resumes a paused cine instead
		/// of restarting it. The mode field already holds the new value while StartCine or StopCine
		/// runs.
		/// </summary>
		public void SetCinePlayMode(CinePlayModes value)
		{
			if( _cinePlayMode == value )
				return;

			bool paused = (_cinePlayMode == CinePlayModes.Paused);
			_cinePlayMode = value;
			switch( _cinePlayMode ) {
				case CinePlayModes.Running:
				  if( paused ) {
						UnpauseCine();
				  } else {
				    StartCine();
				  }
					break;
				case CinePlayModes.Paused:
					PauseCine();
					break;
				case CinePlayModes.Stopped:
					StopCine();
					break;
			}

			OnCinePlayModeChanged();
		}


		/// <summary>
		/// Moves the cine viewer by _cineLoopInc and turns at the ends. Example: 5 frames,
		/// ForwardAndBackward, at frame 4 going +1: frame 5 is out of range, so frame 4 is shown
		/// again with step -1, then frame 3. Forwards wraps to 0, Backwards to the last frame.
		/// </summary>
		private void CineNextFrame(ImageViewer imageViewer)
		{
			int nextFrame = _imageFrameAbsolutePosition + _cineLoopInc;

			if( nextFrame >= _dicomFrames.Count || nextFrame < 0 ) {
				switch( _cineLoopMode ) {
					case CineLoopModes.ForwardAndBackward:
					case CineLoopModes.BackwardAndForward:
						if( nextFrame < 0 ) {
							nextFrame = 0;
							_cineLoopInc = 1;
						} else {
							nextFrame = _dicomFrames.Count - 1;
							_cineLoopInc = -1;
						}
						break;
					case CineLoopModes.Forwards:
					case CineLoopModes.Backwards:
						if( _cineLoopMode == CineLoopModes.Forwards ) {
							nextFrame = 0;
							_cineLoopInc = 1;
						} else {
							nextFrame = _dicomFrames.Count - 1;
							_cineLoopInc = -1;
						}
						break;
					default:
						break;
				}
			}
			// Set directly, so no position events are raised for cine frames.
			_imageFrameAbsolutePosition = nextFrame;

			imageViewer.SetCineFrame(SetFlags.None, nextFrame);
			// The frame cache is checked for memory after each cine frame, as after every grid
			// load.
			_dicomFrames.CheckMemoryUsed();
		}

		/// <summary>
		/// Advances the cine viewer by one frame when cine is running.
		/// </summary>
		/// <returns>True if a frame was rendered.</returns>
		public bool CineTick()
		{
			// Shares the lock with StartCine, StopCine and PauseCine, so a tick never runs while
			// viewers are being swapped.
			lock( this ) {
				if( _cineViewer == null )
					return false;
				// The Graphics is created once per cine run and disposed in StopCine.
				if( _cineImageViewerGraphics == null )
					_cineImageViewerGraphics = _cineViewer.DicomView.CreateGraphics();

				// Perform increment if running..
				switch( _cinePlayMode ) {
					case CinePlayModes.Running:
						CineNextFrame(_cineViewer);
						_cineViewer.DrawToBuffer();
						if( _cineImageViewerGraphics != null )
							_cineViewer.DicomView.RenderBuffer(_cineImageViewerGraphics);
						return true;
					// Paused and Stopped draw nothing and report false.
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Extracts frame rate from dicom message hints.
		/// (0018,0040) CINE related information:
		///  (0018,1065)  Recommended display frame rate
		///  (0018,1066)  Cine Rate
		/// In the event that neither is present 16 is returned.
		/// </summary>
		/// <param name="cine"></param>
		/// <returns></returns>
		static int ExtractFrameRateFromDicomMessage(CCineModule cine)
		{
			// A CineRate value overrides the recommended rate. A recommended value that fails to
			// parse returns at once with 0, because TryParse sets its out value to 0 on failure;
			// the same holds for an unparsable CineRate.
			int frameRate = 16; // default value
			if( cine.RecommendedDisplayFrameRate.Count > 0 ) {
				if(!int.TryParse(cine.RecommendedDisplayFrameRate[0],out frameRate))
					return frameRate;
			}
			if( cine.CineRate.Count > 0 ) {
				int.TryParse(cine.CineRate[0], out frameRate);
				return frameRate;
			}
			return frameRate;
		}
		/// <summary>
		/// Re-enables cine mode on the existing cine viewer, keeping its position.
		/// </summary>
		private bool UnpauseCine()
		{
			_cineViewer.DicomView.CineMode = true;

			return true;
		}
		/// <summary>
		/// Parks the grid viewers in _childCineViewers without disposing them. A single new viewer,
		/// modelled on the first parked one, then plays the frames.
		/// </summary>
		private bool StartCine()
		{
			lock( this ) {
			  if( _dicomFrames.Count <= 0 )
				  return false;

			  // Saved so StopCine can restore the grid; SetSeriesLayout overwrites these while
			  // cine runs.
			  _cineSeriesRows = _seriesLayoutRows;
			  _cineSeriesColumns = _seriesLayoutCols;

			  _childCineViewers.AddRange(_childViewers);
			  _childViewers.Clear();
			  // The list is empty at this point, so the trimming in DoSetSeriesLayout does nothing
			  // and a new viewer is created for the 1x1 cell.
			  DoSetSeriesLayout(1, 1, _childCineViewers[0], 1);
			  if( _childViewers.Count < 1 )
				  return false;
				
			  _cineViewer = _childViewers[0];
			  if( _cineViewer == null )
				  return false;

				int absPos = 0;
				ClearAllReferenceLines();
				// Forward modes start at frame 0 with step +1; backward-first modes start at the
				// last frame with step -1.
				switch( _cineLoopMode ) {
					case CineLoopModes.ForwardAndBackward:
					case CineLoopModes.Forwards:
						absPos = 0;
						_cineLoopInc = 1;
						break;
					case CineLoopModes.Backwards:
					case CineLoopModes.BackwardAndForward:
						absPos = _dicomFrames.Count - 1;
						_cineLoopInc = -1;
					  break;
				}
	
				// The play mode is already Running, so UpdateContents loads nothing here; frames
				// are drawn by CineTick.
				SetImageFrameAbsolutePosition(SetFlags.UpdateImmediately, absPos);

				_cineViewer.CineStart();

				// Clearing the active viewer makes the selection event fall back to the first
				// viewer, which is the cine viewer.
				_activeImageViewer = null;
				OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
				return true;
			}
		}
		/// <summary>
		/// The play mode is already Stopped here, so the final layout call fills the restored grid
		/// through UpdateContents.
		/// </summary>
		private void StopCine()
		{
			lock( this ) {
				if( _cineImageViewerGraphics != null ) {
					_cineImageViewerGraphics.Dispose();
					_cineImageViewerGraphics = null;
				}

				// Disposes the cine viewer. Only the parked viewers are brought back.
				ClearImageViewers();
				_childViewers.AddRange(_childCineViewers);
				_childCineViewers.Clear();
				_cineViewer = null;

				// Rebuilds with the saved size, which may differ from the parked count if
				// SetSeriesLayout was called during cine.
				DoSetSeriesLayout(_cineSeriesRows, _cineSeriesColumns, null, 1);

				_activeImageViewer = null;
				OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
			}
		}
		/// <summary>
		/// Keeps the viewer and Graphics for UnpauseCine; CineTick draws nothing while paused.
		/// </summary>
		private void PauseCine()
		{
			lock( this ) {
				if( _cineViewer != null ) {
					_cineViewer.DicomView.CineMode = false;
				}
			}
		}
		#endregion
		#region Image Frames
		public int ImageViewCount
		{
			get { 
				lock( _childViewers ) {
				  return _childViewers.Count;
				}
			}
		}
		/// <summary>
		/// Determines if there are any ImageViewers that have images in this SeriesViewer layout.
		/// </summary>
		/// <returns>
		/// True if there are ImageViewers in this SeriesViewer.
		/// False if there are no ImageViewers in this SeriesViewer.
		/// </returns>
		public bool Empty
		{
			get { 
				lock(_childViewers) {
				  return _childViewers.Count == 0 ? true : false ;
				}
			}
		}
		/// <summary>
		/// Collects the images of the child viewers in grid order, skipping viewers that show none.
		/// </summary>
		public List<DicomImage> DisplayedImages
		{
			get
			{
				List<DicomImage> diag = new List<DicomImage>();

				ImageViewer[] ivs = GetAllChildImageViewers();
				foreach(ImageViewer iv in ivs)
				{
					if(iv.Image != null)
						diag.Add(iv.Image);
				}
				return diag;
			}
		}
		/// <summary>
		/// Builds a new list from the cache on every access.
		/// </summary>
		public List<DicomImage> DicomImages
		{
			get
			{
				List<DicomImage> diag = new List<DicomImage>();

				var dic = _dicomFrames.DicomImages;
				for(int i=0;i< dic.ImageCount;i++)
				{
					diag.Add(dic.GetImage(i));
				}

				return diag;
			}
		}

		public ReviewerSeries ReviewerSeries
		{
			get { return _reviewerSeries; }
		}
		/// <summary>
		/// Frame count minus grid cells, the last start that still fills the grid; negative when
		/// there are fewer frames than cells. Example: 3 frames in 2x2 give -1.
		/// </summary>
		private int MaxFrameAbsolutePosition
		{
			get {
				int nImages = _seriesLayoutRows * _seriesLayoutCols;
				return _dicomFrames.Count - nImages;
			}
		}
		/// <summary>
		/// False whenever the maximum start is negative, since the position is never below 0 after
		/// the step methods.
		/// </summary>
		public bool CanStepForward
		{
			get {
				if( _imageFrameAbsolutePosition >= MaxFrameAbsolutePosition ) {
					return false;
				}
				return true;
			}
		}
		public bool CanStepBackward
		{
			get {
				if( _imageFrameAbsolutePosition <= 0 ) {
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Reports 0 after Cleanup has released the cache.
		/// </summary>
		public int FrameCount
		{
			get  {
				if( _dicomFrames == null )
					return 0;
				return _dicomFrames.Count;
			}
		}
		#endregion
		/// <summary>
		/// Hooked to both FirstImageLoaded and LoadingImagesComplete: copies the series presets,
		/// then resets each viewer's preset LUTs.
		/// </summary>
		private void ConfigureLuts(object sender, EventArgs e)
		{
			SetLutPresets();
			ResetLutsForImageViewers();
		}

		/// <summary>
		/// Reads the current overlay config for this series' modality from
		/// ConfigurationManager.UserConfig and reapplies it to every viewer.
		/// </summary>
		private void ConfigurationManager_ModalityConfigurationChanged(Reviewer.Configuration.User.UserConfiguration config)
		{
			foreach( ImageViewer imageViewer in GetAllChildImageViewers() ) {
				// This could be done as a finer-grained update, but that's more effort than just updating the whole thing
				imageViewer.SetModalityOverlays(SetFlags.UpdateImmediately, 
					ConfigurationManager.UserConfig.FindModalityConfig(ReviewerSeries.Modality.ToString()).OverlayConfig
				);
				imageViewer.ExpandModalityOverlays();
				SetLutPresets();
			}
		}

		/// <summary>
		/// Loading starts when the control loads, not when it is built. Clicks on the control's own
		/// surface select the series.
		/// </summary>
		private void SeriesViewer_Load(object sender, EventArgs e)
		{
			StartImageLoad();

			this.MouseDown += new MouseEventHandler(SeriesViewer_MouseDown);
		}

		/// <summary>
		/// The removed viewer is disposed, so callers must not reuse it; StartCine parks viewers
		/// instead of removing them for this reason. Removing the active viewer raises a selection
		/// so listeners move to the fallback viewer.
		/// </summary>
		private void RemoveChildViewer(ImageViewer imageViewer)
		{
			lock(_childViewers) {
				_childViewers.Remove(imageViewer);
			}
			if(_activeImageViewer == imageViewer) {
				_activeImageViewer = null;
				OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
			}
			imageViewerPanel.Controls.Remove(imageViewer);
			imageViewer.Dispose();
		}
		/// <summary>
		/// Order matters. The stop flag ends the loader loop and the frame callback, handlers are
		/// unregistered, and the thread is joined before the cache it feeds is disposed.
		/// </summary>
		private void Cleanup(bool disposing)
		{
			// Break our focus and ensure that the image loading fcn stops working..
			_viewerParent = null;
			// Copied first because ImageLoadFcn's finally block sets the field to null.
			Thread imageLoadThreadCopy = _imageLoadThread;
			_imageLoadStop = true;

			if(_dataPathChangedHandler != null && ReviewerSeries !=null)
				foreach(var instance in ReviewerSeries.Instances) {
				  instance.UnregisterDataPathChanged(_dataPathChangedHandler);
			  }

			// Messages are pumped while waiting because the loader can block in a synchronous
			// Invoke, from SetTitlebarText or DoSetSeriesLayout, that only the UI thread can
			// complete.
			if( imageLoadThreadCopy != null ) {
				while(!imageLoadThreadCopy.Join(new TimeSpan(0,0,1)))
					Application.DoEvents();
			}

			// Close all image viewers
			ClearImageViewers();

			_childCineViewers.Clear();
			
			// Close the DicomFrameCache
			if( _dicomFrames != null ) {
				_dicomFrames.Dispose();
				_dicomFrames = null;
			}
			// and remove our reference
			_reviewerSeries = null;
		}
		#region Image Instance Positioning
		#region IStepper Members
		/// <summary>
		/// Each step method re-sends the LUT presets, since the active viewer's image may have
		/// changed.
		/// </summary>
		public void StepFirstImageFrame()
		{
			SetImageFrameAbsolutePosition(SetFlags.UpdateImmediately, 0);
			OnLutPresetsChanged();
		}
		public void StepLastImageFrame()
		{
			// Clamped to 0 when the series has fewer frames than grid cells.
			int absMax = this.MaxFrameAbsolutePosition;
			if( absMax < 0 )
				absMax = 0;
			SetImageFrameAbsolutePosition(SetFlags.UpdateImmediately, absMax);
			OnLutPresetsChanged();
		}
		public void StepNextImageFrame()
		{
			if( ! CanStepForward )
				return;
			// Example: with a maximum of 6, position 5 steps to 6; the clamp holds the result at
			// the maximum.
			int NewPos = _imageFrameAbsolutePosition + 1;
			if ( NewPos > MaxFrameAbsolutePosition )
			{
				NewPos = MaxFrameAbsolutePosition;
			}
			SetImageFrameAbsolutePosition(SetFlags.UpdateImmediately, NewPos);
			OnLutPresetsChanged();
		}
		public void StepPreviousImageFrame()
		{
			if( ! CanStepBackward )
				return;
			int NewPos = _imageFrameAbsolutePosition - 1;
			if( NewPos < 0 )
			{
				NewPos = 0;
			}
			SetImageFrameAbsolutePosition(SetFlags.UpdateImmediately, NewPos);
			OnLutPresetsChanged();
		}
		#endregion
		#endregion

		#region Child ImageViewer Control

		public event ImageViewerAddedHandler ImageViewerAdded;

		/// <summary>
		/// The viewer is listed before its events are wired, starts inactive with 4-pixel borders,
		/// and gets overlays without a redraw. ImageViewerAdded subscribers see it before it copies
		/// the model's settings.
		/// </summary>
		private void Add(ImageViewer child, ImageViewer model)
		{
			lock(_childViewers) {
				_childViewers.Add(child);
			}

			child.InactiveBorderColor = titleBar.InactiveBackColor;
			child.InactiveBorderWidth = 4;
			child.ActiveBorderColor = Color.Green;
			child.ActiveBorderWidth = 4;
			child.Deactivate();
			child.ViewerSelected += new StudyContainer.ViewerSelectedHandler(ImageViewer_ViewerSelected);
			child.ViewerActivated += new StudyContainer.ViewerActivated(ImageViewer_ViewerActivated);
			child.ViewerDeactivated += new StudyContainer.ViewerDeactivated(ImageViewer_ViewerDeactivated);

			if(_reviewerSeries.ModalityConfig != null) {				
				child.SetModalityOverlays(SetFlags.NoUpdate, _reviewerSeries.ModalityConfig.OverlayConfig);
			}

			if( ImageViewerAdded != null )
				ImageViewerAdded(this, child);

			// Copy transform state from the model.
			if( model != null )
				child.SetPropertiesLike(model);
		}

		/// <summary>
		/// Only clears the active viewer when the sender is the one recorded, so deactivating
		/// another viewer changes nothing.
		/// </summary>
		private void ImageViewer_ViewerDeactivated(object sender)
		{
			if( _activeImageViewer == sender )
				_activeImageViewer = null;
		}

		private void ImageViewer_ViewerActivated(object sender)
		{
			_activeImageViewer = (ImageViewer)sender;
		}

		private void ImageViewer_ViewerSelected(object sender, StudyContainer.ViewerSelectedEventArgs e)
		{
			OnViewerSelected(e);
		}

		private void SeriesViewer_MouseDown(object sender, MouseEventArgs e)
		{
			OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
		}
		#endregion Child ImageViewer Controls

		#region ImageViewer Helpers
		/// <summary>
		/// Moves the series to the image with the given SOP instance UID.
		/// </summary>
		/// <returns>ImageViewer that was activated
		/// </returns>
		public ImageViewer SelectImage(string sopInstanceUid)
		{
			// Walks the images, adding up frame offsets, to find the one whose first SOP instance
			// UID matches, ignoring case. The start is clamped so the grid does not run past the
			// last frame. Example: 10 frames, 4 viewers, image at frame 8: start 6, so the third
			// viewer (index 2) is returned.
			DicomImageSeries ds = this._dicomFrames.DicomImages;
			int imageFrame = 0;

			for( int i = 0; i < ds.ImageCount; i++ ) {
				DicomImage di = ds.GetImage(i);

				ReviewerInstance inst = (ReviewerInstance)di.UserData;

				int oldImageFrame = imageFrame;

				if( String.Compare(inst.GetFirst_SOPInstanceUID(), sopInstanceUid, StringComparison.OrdinalIgnoreCase) == 0 ) {
					if( oldImageFrame > _dicomFrames.DicomImages.FrameCount - _childViewers.Count ) {
						oldImageFrame = _dicomFrames.DicomImages.FrameCount - _childViewers.Count;
						if( oldImageFrame < 0 )
							oldImageFrame = 0;
					}
					SetImageFrameAbsolutePosition(SetFlags.None, oldImageFrame);
					int index = imageFrame - oldImageFrame;
					if( index < 0 )
						index = 0;

					// An out-of-range index falls back to the first viewer; no match at all
					// returns null.
					if( index >= _childViewers.Count )
						index = 0;
					
					return _childViewers[index];
				}
				imageFrame += di.Frames.Count;
			}
			return null;
		}

		/// <summary>
		/// Returns the active image viewer from the image viewers managed by this view, which is reported via
		/// click or selection events. Client sees this as ImageViewer.
		/// </summary>
		public ImageViewer ActiveImageViewer
		{
			get { return _activeImageViewer; }
		}

		/// <summary>
		/// Returns all the child image viewers for this series.
		/// </summary>
		/// <returns>Array of ImageViewers.</returns>
		public ImageViewer[] GetAllChildImageViewers()
		{
			// Returns a snapshot array, so callers can walk it while the list changes.
			lock(_childViewers) {
				return _childViewers.ToArray();
			}
		}
		#endregion ImageViewer Helpers

		#region Event Handlers
		#region titleBar
		/// <summary>
		/// Writes the function name, a space and the formatted message as one trace line.
		/// </summary>
		static protected void TraceLine(string fcn, string fmt, params Object[] pms)
		{
			StringBuilder msg = new StringBuilder();
			msg.Append(fcn);
			msg.Append(" ");
			msg.Append(String.Format(fmt,pms));
			Trace.WriteLine(msg);
		}
		public void DrawReferenceLineBasedOnImage(DicomImage image, Color color, float lineWidth)
		{
			ImageViewer[] ivs = GetAllChildImageViewers();
			foreach(ImageViewer iv in ivs)
			{
				iv.DrawReferenceLine(image, color, lineWidth);
			}
		}

		/// <summary>
		/// Removes the "ReferenceLines" annotation from every image in the cache, not only those on
		/// screen; ClearReferenceLines works through the viewers instead.
		/// </summary>
		private void ClearAllReferenceLines()
		{
			for(int i=0;i< DicomImages.Count;i++)
				_dicomFrames.DicomImages.GetImage(i).RemoveAnnotation("ReferenceLines");
		}
		public void ClearReferenceLines()
		{
			ImageViewer[] ivs = GetAllChildImageViewers();
			foreach(ImageViewer iv in ivs)
			{
				iv.ClearReferenceLines();
			}
		}

		protected void closeButton_Click(object o, EventArgs args)
		{
			try {
				if( SeriesViewerClose != null ) 
					SeriesViewerClose(this);
			} catch (Exception e) {
				MainForm.HandleException("closeButton_Click", e);
			}
		}
		#endregion

		#region ImageLoad
		/// <summary>
		/// The error title is kept in _titleBarTextError, so it stays in place of later progress
		/// text. The grid collapses to a single viewer with no model, and that viewer shows the
		/// message.
		/// </summary>
		private void SetError(string error)
		{
			string s = String.Format("{0} [{1}]", _titleBarText, error);
			_titleBarTextError = s;
			SetTitlebarText(s);
			DoSetSeriesLayout(1,1,null, 1);
			ImageViewer vr = null;
			vr = FirstImageViewer();
			if(vr != null)
				vr.SetError(String.Format("Error loading image. {0}", error));
		}
		/// <summary>
		/// Runs on the load thread, but ImageLoad only registers a handler per instance; the data
		/// is read in InstanceDataPathChanged. The finally block reports completion after
		/// registration, stop or error alike, so LoadingImagesComplete can come before any data is
		/// read.
		/// </summary>
		private void ImageLoadFcn()
		{
			try {
				LoadingImageFrameChangedFcn(0, 0, 0, this.ReviewerSeries.Instances.Count);
				for( int i = 0; i < this.ReviewerSeries.Instances.Count; i++ ) {
					if( _imageLoadStop )
						return;
					this.ImageLoad(i);
				}
			} catch(Exception e) {
				SetError(e.Message);
			} finally {
				_imageLoadThread = null;
				LoadingImageFrameChangedFcn(0, 0, this.ReviewerSeries.Instances.Count, this.ReviewerSeries.Instances.Count);
			}
		}
		/// <summary>
		/// One delegate is kept so Cleanup can unregister the same instance it registered.
		/// </summary>
		private ReviewerInstance.DataPathChangedHandler _dataPathChangedHandler;
		/// <summary>
		/// Reads one image when its instance reports a data path. Non-images are ignored, and a
		/// stored ErrorReason is shown without reading. Any failure goes to SetError, which turns
		/// the grid into a single error viewer.
		/// </summary>
		private void InstanceDataPathChanged(ReviewerInstance instance)
		{
			if(!instance.IsImage()) return;
		  DicomUtility du = new DicomUtility();
			try {
				if(instance.ErrorReason != null && ! string.IsNullOrEmpty(instance.ErrorReason)) {
					// already checked
					string er = instance.ErrorReason;
					if(er.Length > 0) {
						SetError(er);
						return;
					}
				}

				// File checks apply only when no sequence is already attached to the instance.
				if(instance.Sequence == null && instance.DataPath != null) {
	  			if(instance.DataPath.Length <=0 )
		  			throw new ApplicationException("Missing Image File");

			  	if(!File.Exists(instance.DataPath))
				  	throw new ApplicationException("File not found");
				}
				
				Sequence seq = du.GetSequenceFromPart10File(instance, DicomReadMode.Normal);

	  		if(seq == null)
		  		throw new ApplicationException("Unsupported image type");
			
				int nframe = 0;
				int nframetot = 1;
		  	int ntotimage = this.ReviewerSeries.Instances.Count;
				// A NumberOfFrames value that is missing, unparsable or below 1 is treated as 1.
				IS nframeTmt = (IS)seq.FindElement(DicomTag.NumberOfFrames);
				if(nframeTmt != null && nframeTmt.Count > 0) {
				  int.TryParse(nframeTmt[0], out nframetot);
				}
				if(nframetot < 1) {
					nframetot = 1;
				}

				((IODModuleBase)instance).Read(seq);
				int curimage = ReviewerSeries.Instances.IndexOf(instance);
				this.ImageLoad(curimage, instance, seq);
				// Reported as frame 0, so the first instance triggers FirstImageLoaded.
				LoadingImageFrameChangedFcn(nframe, nframetot, curimage, ntotimage);
			} catch(Exception e) {
				SetError(e.Message);
			}
		}
		/// <summary>
		/// Instances that fall on the first page of the grid are flagged for priority. Example: 2x2
		/// flags indexes 0–3. With no layout set yet, rows times columns is 0 and none are flagged.
		/// </summary>
		private void ImageLoad(int imageIndex)
		{
			ReviewerInstance reviewerInstance = this.ReviewerSeries.Instances[imageIndex];
			int foreImages = _seriesLayoutRows * _seriesLayoutCols;
			if(imageIndex < foreImages)
				reviewerInstance.PriorityLoadFlag = true;

			if(_dataPathChangedHandler == null) {
				_dataPathChangedHandler = new ReviewerInstance.DataPathChangedHandler(InstanceDataPathChanged);
			}
			reviewerInstance.RegisterDataPathChanged(_dataPathChangedHandler);
		}
		private delegate bool LoadingFrameDelegate(DicomImageFrame frame, int imageNumber, int loadingFrameNumber, int totalFrames);
		/// <summary>
		/// Callback from the frame cache: returning false stops loading. Off the UI thread it
		/// queues itself and returns true at once, so the cache does not wait for the screen. On
		/// the UI thread it reports progress, adds a default LUT and refreshes the visible viewers.
		/// </summary>
		private bool DicomFrameCache_LoadingFrame(DicomImageFrame frame, int imageNumber, int loadingFrameNumber, int totalFrames)
		{
			// Stop the processing if we are told to..
			if( _imageLoadStop ) {
				return false;
			}
			if( this.InvokeRequired ) {
				LoadingFrameDelegate lfd = new LoadingFrameDelegate(DicomFrameCache_LoadingFrame);
				object[] args = new object[] { frame, imageNumber, loadingFrameNumber, totalFrames };
				BeginInvoke(lfd, args);
				return true;
			}
			// Signal the external events
			LoadingImageFrameChangedFcn(loadingFrameNumber, totalFrames, imageNumber, this.ReviewerSeries.Instances.Count);

			// Setup LUTs
			if( frame.DicomImage.VOILutPresets.Count == 0 ) {
				// The LUT is named with a 1-based image number, e.g. "Image 1 Default" for image
				// 0.
				LUTModifierVOI defLut = frame.DicomImage.CreateDefaultVOILut(String.Format("Image {0} Default", imageNumber + 1));
				_dicomFrames.DicomImages.AppendLut(defLut);
			}

			// Only frames that exist past the position are loaded. Example: 10 frames, 2x2 grid,
			// position 8 gives 2 viewers, loaded with frames 8 and 9.
			int foreImages = _seriesLayoutRows * _seriesLayoutCols;
			// Do not attempt to load too many viewers if we are in the last segment of frames..
			if(foreImages > _dicomFrames.Count-_imageFrameAbsolutePosition)
				foreImages = _dicomFrames.Count-_imageFrameAbsolutePosition;
			int absPos = _imageFrameAbsolutePosition;
			ImageViewer[] allViewers = GetAllChildImageViewers();
			for(int n=0;n<foreImages;n++) {
				if(allViewers.Length > n ) {
					ImageViewer iv = (ImageViewer)allViewers[n];
					LoadImageIntoViewer(SetFlags.None, iv, n+absPos);
				}
			}
			this.Update();
			return true;
		}

		private void ResetLutsForImageViewers()
		{
			foreach( ImageViewer imageViewer in GetAllChildImageViewers() ) {
				imageViewer.ResetPresetLuts(SetFlags.None);
			}
		}

		/// <summary>
		/// SR instances and sequences without a Modality element are skipped silently. PDFs are
		/// converted before being added to the cache. Failures here are only traced, unlike
		/// InstanceDataPathChanged, which shows them in the title bar.
		/// </summary>
		private void ImageLoad(int currentImage, ReviewerInstance reviewerInstance, Sequence imageSequence)
		{
			try {
				CS tmt =(CS)imageSequence.FindElement(DicomTag.Modality);
				if(tmt != null)
				{
					if(tmt.ToString() == "SR")
						return;
					// Add the image to our image collection..
					_dicomFrames.Add(currentImage, reviewerInstance, isEncapsulatedPdf(imageSequence) ? convertEncapsulatedToMultiframe(imageSequence) : imageSequence, DicomFrameCache_LoadingFrame);
				}

			} catch(Exception e) {
				ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to load image: {0}.  Reason: {1}", reviewerInstance.GetFirst_SOPInstanceUID(), e.Message);
			}
		}

		private Sequence convertEncapsulatedToMultiframe(Sequence imageSequence)
		{
			// GetTempFileName returns a full path, so Path.Combine yields that path; adding ".pdf"
			// gives a new name, which FileMode.CreateNew requires not to exist.
			var filename = Path.Combine(Path.GetTempPath(), System.IO.Path.GetTempFileName()+ ".pdf");
			var outSequence = imageSequence.Copy();

			var module = new CEncapsulatedDocumentModule();
			module.Read(outSequence);

			// The temporary PDF is deleted in finally, even when conversion throws.
			try {
				using(var reader = module.EncapsulatedDocument.DataReader()) {
					using(FileStream file = new FileStream(filename, FileMode.CreateNew)) {
					  // don't know how big this is in bytes so copy iteratively
						reader.Stream.CopyTo(file);
					}
				}

				using(var converter=new PdfConverter()) {
					converter.EmbedOriginal = false;
					var converted = converter.Convert(filename, -1);
					// The converted element is added to the copy returned by imageSequence.Copy(),
					// which is then added to the cache.
					outSequence.Add(converted);
				}
			} finally {
				if(File.Exists(filename))
					File.Delete(filename);
			}

			return outSequence;
		}

		private bool isEncapsulatedPdf(Sequence imageSequence)
		{
			var mime = imageSequence.FindElement(DicomTag.MIMETypeOfEncapsulatedDocument) as LO;

			// Only the first MIME value is checked, ignoring case.
			return mime != null && mime.Count>0 && mime[0].Equals("application/pdf",StringComparison.InvariantCultureIgnoreCase); 
		}

		private void StartImageLoad()
		{
			// set the priority for this task..
			ThreadStart tsImageLoad = new ThreadStart (ImageLoadFcn);
			// Kept in a field so Cleanup can join it; it runs below normal priority.
			_imageLoadThread = new Thread(tsImageLoad);
			_imageLoadThread.Name = "ImageLoad";
			_imageLoadThread.Priority = ThreadPriority.BelowNormal;
			_imageLoadThread.Start();
		}
		private void ClearImageViewers()
		{
			// Cleared first so that RemoveChildViewer raises no selection event for each viewer it
			// removes.
			_activeImageViewer = null;
			while(_childViewers.Count > 0)
				RemoveChildViewer(_childViewers[0]);
		}

		/// <summary>
		/// Fills viewers in row-major order from the current position and stops when frames run
		/// out, leaving the remaining viewers as they were. Does nothing while cine runs.
		/// </summary>
		protected void UpdateContents(SetFlags setFlags)
		{
			int pos = _imageFrameAbsolutePosition;
			int num = 0;

			if( CinePlayMode != CinePlayModes.Running ) 
			{
				ImageViewer[] allViewers = GetAllChildImageViewers();
				for(int row=0;row<_seriesLayoutRows;row++) {
					for(int col=0;col< _seriesLayoutCols;col++) {
						if(pos >= _dicomFrames.Count)
							return ;
						LoadImageIntoViewer(setFlags, allViewers[num], pos);
						num++;
						pos++;
					}
				}
			}
		}
		#endregion
		#region Image Load
		private void LoadImageIntoViewer(SetFlags setFlags, ImageViewer imageViewer, int frameIndex)
		{
			imageViewer.SetImageFrame(setFlags, frameIndex);
			_dicomFrames.CheckMemoryUsed();
		}


		private void titleBar_Click(object sender, EventArgs e)
		{
			try {
				OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
			} catch( Exception ex ) {
				MainForm.HandleException("titleBar_Click", ex);
				return;
			}
		}

		/// <summary>
		/// Static, so subscribers hear from every SeriesViewer; the sender identifies which one was
		/// double-clicked.
		/// </summary>
		public static event EventHandler<EventArgs> SeriesTitleBar_DoubleClick;

		public void OnSeriesTitleBar_DoubleClick()
		{
			if( SeriesTitleBar_DoubleClick != null )
				SeriesTitleBar_DoubleClick(this, new EventArgs());
		}

		private void titleBar_DoubleClick(object sender, EventArgs e)
		{
			try {
				OnSeriesTitleBar_DoubleClick();
			} catch( Exception ex ) {
				MainForm.HandleException("titleBar_DoubleClick", ex);
				return;
			}
		}
		private void OnFirstImageLoaded()
		{
			if( FirstImageLoaded != null )
				FirstImageLoaded(this, new EventArgs());
		}
		private void OnLoadingImagesComplete()
		{
			if( LoadingImagesComplete != null )
				LoadingImagesComplete(this, new EventArgs());
		}
		#endregion Image Load
		#endregion Event Handlers

		/// <summary>
		/// Cleanup runs whether or not disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			// Dispose items here..
			Cleanup(disposing);
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeriesViewer));

			this.leftBorderSplitter = new System.Windows.Forms.Splitter();
			this.rightBorderSplitter = new System.Windows.Forms.Splitter();
			this.bottomBorderSplitter = new System.Windows.Forms.Splitter();

			this.imageViewerPanel = new System.Windows.Forms.TableLayoutPanel();
			this.titleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
			this.closeButton = new Crownwood.DotNetMagic.Controls.TitleButton();
			this.SuspendLayout();

			// 
			// leftBorderSplitter
			// 
			this.leftBorderSplitter.BackColor = System.Drawing.Color.Black;
			this.leftBorderSplitter.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.leftBorderSplitter.Location = new System.Drawing.Point(0, 18);
			this.leftBorderSplitter.MinSize = 5;
			this.leftBorderSplitter.Name = "leftBorderSplitter";
			this.leftBorderSplitter.Size = new System.Drawing.Size(2, 280);
			this.leftBorderSplitter.TabIndex = 1;
			this.leftBorderSplitter.TabStop = false;
			// 
			// rightBorderSplitter
			// 
			this.rightBorderSplitter.BackColor = System.Drawing.Color.Black;
			this.rightBorderSplitter.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.rightBorderSplitter.Dock = DockStyle.Right;
			this.rightBorderSplitter.Location = new System.Drawing.Point(496, 18);
			this.rightBorderSplitter.Name = "rightBorderSplitter";
			this.rightBorderSplitter.Size = new System.Drawing.Size(2, 280);
			this.rightBorderSplitter.TabIndex = 3;
			this.rightBorderSplitter.TabStop = false;
			// 
			// bottomBorderSplitter

			this.bottomBorderSplitter.Cursor = Cursors.Arrow;
			this.bottomBorderSplitter.Dock = DockStyle.Bottom;
			this.bottomBorderSplitter.Location = new System.Drawing.Point(2, 296);
			this.bottomBorderSplitter.Name = "bottomBorderSplitter";
			this.bottomBorderSplitter.Size = new System.Drawing.Size(494, 2);
			this.bottomBorderSplitter.TabIndex = 4;
			this.bottomBorderSplitter.TabStop = false;
			// 
			// imageViewerPanel
			// 
			this.imageViewerPanel.BackColor = System.Drawing.Color.Black;
			this.imageViewerPanel.ColumnCount = 1;
			this.imageViewerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.imageViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageViewerPanel.Location = new System.Drawing.Point(2, 18);
			this.imageViewerPanel.Margin = new Padding(0);
			this.imageViewerPanel.Name = "imageViewerPanel";
			this.imageViewerPanel.RowCount = 1;
			this.imageViewerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.imageViewerPanel.Size = new System.Drawing.Size(494, 278);
			this.imageViewerPanel.TabIndex = 5;
			// 
			// titleBar
			// 
			this.titleBar.Dock = DockStyle.Top;
			this.titleBar.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
			this.titleBar.Location = new System.Drawing.Point(0, 0);
			this.titleBar.MouseOverColor = System.Drawing.Color.Empty;
			this.titleBar.Name = "titleBar";
			this.titleBar.Size = new System.Drawing.Size(498, 18);
			this.titleBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
			this.titleBar.TabIndex = 0;
			this.titleBar.Text = "Series 1";
			this.titleBar.TitleButtons.AddRange(new Crownwood.DotNetMagic.Controls.TitleButton[] {this.closeButton});
			this.titleBar.Click += new System.EventHandler(this.titleBar_Click);
			this.titleBar.DoubleClick += new System.EventHandler(this.titleBar_DoubleClick);
			// 
			// closeButton
			// 
			this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			
			//
			// SeriesViewer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			this.Controls.Add(this.imageViewerPanel);

			this.Controls.Add(this.bottomBorderSplitter);
			this.Controls.Add(this.rightBorderSplitter);
			this.Controls.Add(this.leftBorderSplitter);
			this.Controls.Add(this.titleBar);

			this.Name = "SeriesViewer";

			this.Size = new System.Drawing.Size(498, 298);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Sorts the series' instances in place and builds the title as the localised word
		/// "Series", then "&lt;number&gt;: &lt;description&gt; (&lt;modality&gt;)". Loading waits
		/// for the Load event, and LUT setup is tied to the first-image and completion events.
		/// </summary>
		public SeriesViewer(StudyViewer parent, ReviewerSeries reviewerSeries)
		{
			_viewerParent = parent;
			_reviewerSeries = reviewerSeries;
			_reviewerSeries.Instances.Sort();

			InitializeComponent();

			SetTitlebarActive(false);

			string modality = reviewerSeries.GetFirst_Modality("");
		
			_titleBarText = LocalizationHelper.GetString("Series");
			_titleBarText += " ";
			_titleBarText += reviewerSeries.GetFirst_SeriesNumber("");
			_titleBarText += ": ";
			_titleBarText += reviewerSeries.GetFirst_SeriesDescription("");
			_titleBarText += " ";
			_titleBarText += string.Format("({0})",modality);

			titleBar.Text = _titleBarText;

			this.Load += new EventHandler(SeriesViewer_Load);

			ConfigurationManager.ModalityConfigurationChanged += new ConfigurationManager.ModalityConfigurationChangedEventHandler(ConfigurationManager_ModalityConfigurationChanged);
			LoadingImagesComplete += ConfigureLuts;
			FirstImageLoaded += ConfigureLuts;
		}

		#region Privates
		/// <summary>
		/// Viewers in grid order; index 0 is the top-left cell and shows
		/// _imageFrameAbsolutePosition.
		/// </summary>
		private List<ImageViewer> _childViewers = new List<ImageViewer>();
		/// <summary>
		/// Holds the grid viewers while cine runs, restored by StopCine.
		/// </summary>
		private List<ImageViewer> _childCineViewers = new List<ImageViewer>();
		private string _titleBarText = "";
		/// <summary>
		/// Once set by SetError, it replaces every later title text.
		/// </summary>
		private string _titleBarTextError;
		private ImageViewer _activeImageViewer;
		private StudyViewer _viewerParent;
		private int _SeriesNumber;
		private ReviewerSeries _reviewerSeries;
		/// <summary>
		/// Index of the frame in the first cell, counted across the frames of all images in order.
		/// </summary>
		private int _imageFrameAbsolutePosition;
		private RelativePositions _imageFrameRelativePosition;
		private int _seriesLayoutRows;
		private int _seriesLayoutCols;

		#region Image Loading
		private DicomFrameCache _dicomFrames = new DicomFrameCache();
		private Thread _imageLoadThread;
		/// <summary>
		/// Set by Cleanup; read by the loader loop and the frame callback to stop work.
		/// </summary>
		private bool _imageLoadStop;
		#endregion
		#region Cine
		private CineLoopModes _cineLoopMode = CineLoopModes.ForwardAndBackward;
		/// <summary>
		/// Cine step, +1 or -1, reversed or reset by CineNextFrame and StartCine.
		/// </summary>
		private int _cineLoopInc = 1;
		private CinePlayModes _cinePlayMode;
		private ImageViewer _cineViewer;
		private Graphics _cineImageViewerGraphics;
		/// <summary>
		/// Grid size to restore when cine stops.
		/// </summary>
		private int _cineSeriesRows;
		private int _cineSeriesColumns;
		#endregion Cine
		#region LutPresets
		private LUTModifierVOI[] _voiLutPresets = new LUTModifierVOI[0];
		#endregion
		#region Designer
		private System.ComponentModel.IContainer components;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBar;
		private Crownwood.DotNetMagic.Controls.TitleButton closeButton;
		private System.Windows.Forms.Splitter leftBorderSplitter;
		private System.Windows.Forms.Splitter rightBorderSplitter;
		private System.Windows.Forms.Splitter bottomBorderSplitter;
		private System.Windows.Forms.TableLayoutPanel imageViewerPanel;
		#endregion
		#endregion Privates
	}
}
