using System;
using StudyView = Reviewer.Controls.StudyView;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using LorbeRio.Common;
using LorbeRio.Display;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Controls.StudyView;
using System.Collections.Generic;
using Reviewer.DataStructure;

using System.ServiceProcess;
using Pririren.PHI;


using Forms = System.Windows.Forms;
using Windows = System.Windows;
using Reviewer.Controls;


namespace Reviewer
{
	public partial class MainForm : ReviewerForm
	{
        /// <summary>
        /// Builds every menu and toolbar item with layout suspended until all are added. Several
        /// menu items reuse the toolbar buttons' click handlers, so a handler change affects both.
        /// Items with RequiredFeature set depend on the licensed feature.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.studyContainer = new Reviewer.Controls.StudyContainer();
            this.seriesScaleReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.scaleFitToWindowReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.scaleOriginalSizeReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.scaleZoomInReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.scaleZoomOutReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.standardReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.standardStudyExplorerReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.standardConfigurationReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.standardLoginReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.standardReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.standardExportReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.cinePlayPauseReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineStopReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineDecreaseSpeedReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineFpsReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineIncreaseSpeedReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.cineLoopBackAndForthReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.studyReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.studyLayoutReviewerToolStripDropDownButton = new Reviewer.Controls.ReviewerToolStripDropDownButton();
            this.studyLayout1x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyLayout1x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyLayout2x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyLayout2x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyRefLinesReviewerToolStripDropDownButton = new Reviewer.Controls.ReviewerToolStripDropDownButton();
            this.studyRefLinesNoneReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.refLinesReviewerToolStripSeperator = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.studyRefLinesSelectedReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyRefLinesRangeReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyRefLinesAllReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReportsReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.seriesFunctionsReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.functionsSelectorReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.functionsMoveReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.functionsWindowingReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.functionsMagnifyReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.functionsDensityReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.functionsAnnotationsReviewerToolStripDropDownButton = new Reviewer.Controls.ReviewerToolStripDropDownButton();
            this.functionsAnnotationsLineReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.functionsAnnotationsRoiReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.functionsAnnotationsCircleReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.functionsAnnotationElipseReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.annotationReviewerToolStripSeperator = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.navigationReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.navigationPrevSeriesReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationPrevSeriesCycleReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationFirstImageReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationPrevImageReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationNextImageReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationLastImageReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationNextSeriesCycleReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.navigationNextSeriesReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.seriesDisplayReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.displayLayoutReviewerToolStripDropDownButton = new Reviewer.Controls.ReviewerToolStripDropDownButton();
            this.displayLayout1x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.displayLayout1x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.displayLayout2x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.displayLayout2x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.displayOverlaysReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayRulersReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayWindowingPresetReviewerToolStripDropDownButton = new Reviewer.Controls.ReviewerToolStripDropDownButton();
            this.displayInvertColorsReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayRotateLeftReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayRotateRightReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayFlipHorizontalReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayFlipVerticalReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayResetImageReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.imagePrintDocument = new System.Drawing.Printing.PrintDocument();
            this.imagePrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.imagePrintDialog = new System.Windows.Forms.PrintDialog();
            this.mainReviewerMenuStrip = new Reviewer.Controls.ReviewerMenuStrip();
            this.fileReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.openReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.mainFileReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.printReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.printWithAnnotationsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.printPreviewReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.mainFileReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.viewOriginalFileReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.SaveOriginalFileAsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.originalFileReviewerToolStripSeperator = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.exitReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.editReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.copyReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.mainEditReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.configurationReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.viewReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyExplorerReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.progressQueueReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.propertiesWindowReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.outputWindowReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.histogramReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.duetMonitorReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seMonitorReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.sonyMonitorReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsStandardReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsSeriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsSeriesCineReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsSeriesScaleReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsStudyReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsNavigationReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.mainViewToolbarsReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.toolbarsShowAllReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolbarsHideAllReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.mainViewReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.hideAllWindowsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReferenceLinesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReferenceLinesNoneReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReferenceLinesReviewerToolStripSeperator = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReferenceLinesRangeReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyReferenceLinesAllReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.studyViewReportsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesSeriesLayoutReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.seriesAddPreviousSeriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesPreviousSeriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesNextSeriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesAddNextSeriesReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.seriesReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.seriesOverlaysReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageSeriesLayoutReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageSeriesLayout1x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageSeriesLayout1x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageSeriesLayout2x1ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageSeriesLayout2x2ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.imageFirstImageReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imagePreviousImageReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageNextImageReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageLastImageReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.imageWindowingPresetsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageFlipRotateReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageInvertReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomFitToWindowReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomOriginalSizeReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.imageZoomInReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomOutReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoomReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.imageZoom100ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoom200ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoom400ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageZoom800ReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.imageResetReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.helpReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.usersGuideReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.contentsReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.aboutReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.helpReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
            this.activationReviewerToolStripMenuItem = new Reviewer.ReviewerToolStripMenuItem();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.studyContainer)).BeginInit();
            this.seriesScaleReviewerToolStrip.SuspendLayout();
            this.standardReviewerToolStrip.SuspendLayout();
            this.cineReviewerToolStrip.SuspendLayout();
            this.studyReviewerToolStrip.SuspendLayout();
            this.seriesFunctionsReviewerToolStrip.SuspendLayout();
            this.navigationReviewerToolStrip.SuspendLayout();
            this.seriesDisplayReviewerToolStrip.SuspendLayout();
            this.mainReviewerMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.studyContainer);
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanelVisible = false;
            // 
            // studyContainer
            // 
            this.studyContainer.AllowDrop = true;
            this.studyContainer.AtLeastOneLeaf = true;
            this.studyContainer.BackColor = System.Drawing.SystemColors.Control;
            this.studyContainer.DefaultAnnotationSmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.studyContainer.DefaultCineFramesPerSec = 0;
            this.studyContainer.DefaultCineLoopMode = Reviewer.Controls.StudyView.CineLoopModes.ForwardAndBackward;
            this.studyContainer.DefaultCinePlayMode = Reviewer.Controls.StudyView.CinePlayModes.Stopped;
            this.studyContainer.DefaultImageCentered = true;
            this.studyContainer.DefaultImageScaleType = Reviewer.Controls.StudyView.ScaleTypes.Fit;
            this.studyContainer.DefaultImageScaleValue = 1D;
            this.studyContainer.DefaultInteractionMode = Reviewer.Controls.StudyView.InteractionModes.None;
            this.studyContainer.DefaultInvertColors = false;
            this.studyContainer.DefaultLateralityDisplayMode = Reviewer.Controls.StudyView.LateralityDisplayModes.Off;
            this.studyContainer.DefaultMagnifyingGlassScale = 1D;
            this.studyContainer.DefaultMiddleMouseMode = Reviewer.Controls.StudyView.InteractionModes.Navigate;
            this.studyContainer.DefaultMouseWheelMode = Reviewer.Controls.StudyView.InteractionModes.Navigate;
            this.studyContainer.DefaultOverlayDisplayMode = Reviewer.Controls.StudyView.OverlayDisplayModes.On;
            this.studyContainer.DefaultPresentationState = null;
            this.studyContainer.DefaultReferenceLineMode = Reviewer.Controls.StudyView.ReferenceLineModes.Current;
            this.studyContainer.DefaultRightMouseMode = Reviewer.Controls.StudyView.InteractionModes.Navigate;
            this.studyContainer.DefaultRulerDisplayMode = Reviewer.Controls.StudyView.RulerDisplayModes.On;
            this.studyContainer.DefaultSeriesLayoutCols = 0;
            this.studyContainer.DefaultSeriesLayoutRows = 0;
            this.studyContainer.DefaultStudyLayoutCols = 0;
            this.studyContainer.DefaultStudyLayoutRows = 0;
            this.studyContainer.DefaultWindowLevelCenter = 1D;
            this.studyContainer.DefaultWindowLevelPresetIndex = 0;
            this.studyContainer.DefaultWindowLevelWidth = 1D;
            resources.ApplyResources(this.studyContainer, "studyContainer");
            this.studyContainer.Name = "studyContainer";
            this.studyContainer.OfficeStyleNormal = ((Crownwood.DotNetMagic.Controls.OfficeStyle)(7));
            this.studyContainer.OfficeStyleProminent = ((Crownwood.DotNetMagic.Controls.OfficeStyle)(7));
            this.studyContainer.OfficeStyleSelected = ((Crownwood.DotNetMagic.Controls.OfficeStyle)(5));
            this.studyContainer.ProminentLeaf = null;
            this.studyContainer.ProminentOnly = true;
            this.studyContainer.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.studyContainer.ResizeBarVector = 2;
            this.studyContainer.Style = ((Crownwood.DotNetMagic.Common.VisualStyle)(5));
            this.studyContainer.SynchronizeSeries = false;
            // 
            // seriesScaleReviewerToolStrip
            // 
            resources.ApplyResources(this.seriesScaleReviewerToolStrip, "seriesScaleReviewerToolStrip");
            this.seriesScaleReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.seriesScaleReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleFitToWindowReviewerToolStripButton,
            this.scaleOriginalSizeReviewerToolStripButton,
            this.scaleZoomInReviewerToolStripButton,
            this.scaleZoomOutReviewerToolStripButton});
            this.seriesScaleReviewerToolStrip.Name = "seriesScaleReviewerToolStrip";
            this.seriesScaleReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // scaleFitToWindowReviewerToolStripButton
            // 
            resources.ApplyResources(this.scaleFitToWindowReviewerToolStripButton, "scaleFitToWindowReviewerToolStripButton");
            this.scaleFitToWindowReviewerToolStripButton.Name = "scaleFitToWindowReviewerToolStripButton";
            this.scaleFitToWindowReviewerToolStripButton.Click += new System.EventHandler(this.scaleFitToWindowReviewerToolStripButton_Click);
            // 
            // scaleOriginalSizeReviewerToolStripButton
            // 
            resources.ApplyResources(this.scaleOriginalSizeReviewerToolStripButton, "scaleOriginalSizeReviewerToolStripButton");
            this.scaleOriginalSizeReviewerToolStripButton.Name = "scaleOriginalSizeReviewerToolStripButton";
            this.scaleOriginalSizeReviewerToolStripButton.Click += new System.EventHandler(this.scaleOriginalSizeReviewerToolStripButton_Click);
            // 
            // scaleZoomInReviewerToolStripButton
            // 
            resources.ApplyResources(this.scaleZoomInReviewerToolStripButton, "scaleZoomInReviewerToolStripButton");
            this.scaleZoomInReviewerToolStripButton.Name = "scaleZoomInReviewerToolStripButton";
            this.scaleZoomInReviewerToolStripButton.Click += new System.EventHandler(this.scaleZoomInReviewerToolStripButton_Click);
            // 
            // scaleZoomOutReviewerToolStripButton
            // 
            resources.ApplyResources(this.scaleZoomOutReviewerToolStripButton, "scaleZoomOutReviewerToolStripButton");
            this.scaleZoomOutReviewerToolStripButton.Name = "scaleZoomOutReviewerToolStripButton";
            this.scaleZoomOutReviewerToolStripButton.Click += new System.EventHandler(this.scaleZoomOutReviewerToolStripButton_Click);
            // 
            // standardReviewerToolStrip
            // 
            resources.ApplyResources(this.standardReviewerToolStrip, "standardReviewerToolStrip");
            this.standardReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.standardReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.standardStudyExplorerReviewerToolStripButton,
            this.standardConfigurationReviewerToolStripButton,
            this.standardLoginReviewerToolStripButton,
            this.standardReviewerToolStripSeperator1,
            this.standardExportReviewerToolStripButton});
            this.standardReviewerToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.standardReviewerToolStrip.Name = "standardReviewerToolStrip";
            // 
            // standardStudyExplorerReviewerToolStripButton
            // 
            resources.ApplyResources(this.standardStudyExplorerReviewerToolStripButton, "standardStudyExplorerReviewerToolStripButton");
            this.standardStudyExplorerReviewerToolStripButton.Name = "standardStudyExplorerReviewerToolStripButton";
            this.standardStudyExplorerReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.StudyExplorer;
            this.standardStudyExplorerReviewerToolStripButton.Click += new System.EventHandler(this.standardStudyExplorerReviewerToolStripButton_Click);
            // 
            // standardConfigurationReviewerToolStripButton
            // 
            resources.ApplyResources(this.standardConfigurationReviewerToolStripButton, "standardConfigurationReviewerToolStripButton");
            this.standardConfigurationReviewerToolStripButton.Name = "standardConfigurationReviewerToolStripButton";
            this.standardConfigurationReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.Configuration;
            this.standardConfigurationReviewerToolStripButton.Click += new System.EventHandler(this.standardConfigurationReviewerToolStripButton_Click);
            // 
            // standardLoginReviewerToolStripButton
            // 
            resources.ApplyResources(this.standardLoginReviewerToolStripButton, "standardLoginReviewerToolStripButton");
            this.standardLoginReviewerToolStripButton.Name = "standardLoginReviewerToolStripButton";
            this.standardLoginReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.RestrictedAccess;
            this.standardLoginReviewerToolStripButton.Click += new System.EventHandler(this.standardLoginReviewerToolStripButton_Click);
            // 
            // standardReviewerToolStripSeperator1
            // 
            this.standardReviewerToolStripSeperator1.Name = "standardReviewerToolStripSeperator1";
            this.standardReviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.CreateReport;
            resources.ApplyResources(this.standardReviewerToolStripSeperator1, "standardReviewerToolStripSeperator1");
            // 
            // standardExportReviewerToolStripButton
            // 
            resources.ApplyResources(this.standardExportReviewerToolStripButton, "standardExportReviewerToolStripButton");
            this.standardExportReviewerToolStripButton.Name = "standardExportReviewerToolStripButton";
            this.standardExportReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.CreateReport;
            this.standardExportReviewerToolStripButton.Click += new System.EventHandler(this.standardExportReviewerToolStripButton_Click);
            // 
            // cineReviewerToolStrip
            // 
            resources.ApplyResources(this.cineReviewerToolStrip, "cineReviewerToolStrip");
            this.cineReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cineReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cinePlayPauseReviewerToolStripButton,
            this.cineStopReviewerToolStripButton,
            this.cineDecreaseSpeedReviewerToolStripButton,
            this.cineFpsReviewerToolStripButton,
            this.cineIncreaseSpeedReviewerToolStripButton,
            this.cineLoopBackAndForthReviewerToolStripButton});
            this.cineReviewerToolStrip.Name = "cineReviewerToolStrip";
            this.cineReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // cinePlayPauseReviewerToolStripButton
            // 
            resources.ApplyResources(this.cinePlayPauseReviewerToolStripButton, "cinePlayPauseReviewerToolStripButton");
            this.cinePlayPauseReviewerToolStripButton.Name = "cinePlayPauseReviewerToolStripButton";
            this.cinePlayPauseReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.cinePlayPauseReviewerToolStripButton.Click += new System.EventHandler(this.cinePlayPauseReviewerToolStripButton_Click);
            // 
            // cineStopReviewerToolStripButton
            // 
            resources.ApplyResources(this.cineStopReviewerToolStripButton, "cineStopReviewerToolStripButton");
            this.cineStopReviewerToolStripButton.Name = "cineStopReviewerToolStripButton";
            this.cineStopReviewerToolStripButton.Click += new System.EventHandler(this.cineStopReviewerToolStripButton_Click);
            // 
            // cineDecreaseSpeedReviewerToolStripButton
            // 
            resources.ApplyResources(this.cineDecreaseSpeedReviewerToolStripButton, "cineDecreaseSpeedReviewerToolStripButton");
            this.cineDecreaseSpeedReviewerToolStripButton.Name = "cineDecreaseSpeedReviewerToolStripButton";
            this.cineDecreaseSpeedReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.cineDecreaseSpeedReviewerToolStripButton.Click += new System.EventHandler(this.cineDecreaseSpeedReviewerToolStripButton_Click);
            // 
            // cineFpsReviewerToolStripButton
            // 
            this.cineFpsReviewerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cineFpsReviewerToolStripButton, "cineFpsReviewerToolStripButton");
            this.cineFpsReviewerToolStripButton.Name = "cineFpsReviewerToolStripButton";
            this.cineFpsReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.cineFpsReviewerToolStripButton.Click += new System.EventHandler(this.cineFpsReviewerToolStripButton_Click);
            // 
            // cineIncreaseSpeedReviewerToolStripButton
            // 
            resources.ApplyResources(this.cineIncreaseSpeedReviewerToolStripButton, "cineIncreaseSpeedReviewerToolStripButton");
            this.cineIncreaseSpeedReviewerToolStripButton.Name = "cineIncreaseSpeedReviewerToolStripButton";
            this.cineIncreaseSpeedReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.cineIncreaseSpeedReviewerToolStripButton.Click += new System.EventHandler(this.cineIncreaseSpeedReviewerToolStripButton_Click);
            // 
            // cineLoopBackAndForthReviewerToolStripButton
            // 
            resources.ApplyResources(this.cineLoopBackAndForthReviewerToolStripButton, "cineLoopBackAndForthReviewerToolStripButton");
            this.cineLoopBackAndForthReviewerToolStripButton.Name = "cineLoopBackAndForthReviewerToolStripButton";
            this.cineLoopBackAndForthReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.cineLoopBackAndForthReviewerToolStripButton.Click += new System.EventHandler(this.cineLoopBackAndForthReviewerToolStripButton_Click);
            // 
            // studyReviewerToolStrip
            // 
            resources.ApplyResources(this.studyReviewerToolStrip, "studyReviewerToolStrip");
            this.studyReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.studyReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyLayoutReviewerToolStripDropDownButton,
            this.studyRefLinesReviewerToolStripDropDownButton,
            this.studyReportsReviewerToolStripButton});
            this.studyReviewerToolStrip.Name = "studyReviewerToolStrip";
            this.studyReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // studyLayoutReviewerToolStripDropDownButton
            // 
            this.studyLayoutReviewerToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyLayout1x1ReviewerToolStripMenuItem,
            this.studyLayout1x2ReviewerToolStripMenuItem,
            this.studyLayout2x1ReviewerToolStripMenuItem,
            this.studyLayout2x2ReviewerToolStripMenuItem});
            resources.ApplyResources(this.studyLayoutReviewerToolStripDropDownButton, "studyLayoutReviewerToolStripDropDownButton");
            this.studyLayoutReviewerToolStripDropDownButton.Name = "studyLayoutReviewerToolStripDropDownButton";
            this.studyLayoutReviewerToolStripDropDownButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // studyLayout1x1ReviewerToolStripMenuItem
            // 
            this.studyLayout1x1ReviewerToolStripMenuItem.Name = "studyLayout1x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.studyLayout1x1ReviewerToolStripMenuItem, "studyLayout1x1ReviewerToolStripMenuItem");
            this.studyLayout1x1ReviewerToolStripMenuItem.UserData = null;
            this.studyLayout1x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout1x1ReviewerToolStripMenuItem_Click);
            // 
            // studyLayout1x2ReviewerToolStripMenuItem
            // 
            this.studyLayout1x2ReviewerToolStripMenuItem.Name = "studyLayout1x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.studyLayout1x2ReviewerToolStripMenuItem, "studyLayout1x2ReviewerToolStripMenuItem");
            this.studyLayout1x2ReviewerToolStripMenuItem.UserData = null;
            this.studyLayout1x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout1x2ReviewerToolStripenuItem_Click);
            // 
            // studyLayout2x1ReviewerToolStripMenuItem
            // 
            this.studyLayout2x1ReviewerToolStripMenuItem.Name = "studyLayout2x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.studyLayout2x1ReviewerToolStripMenuItem, "studyLayout2x1ReviewerToolStripMenuItem");
            this.studyLayout2x1ReviewerToolStripMenuItem.UserData = null;
            this.studyLayout2x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout2x1ReviewerToolStripMenuItem_Click);
            // 
            // studyLayout2x2ReviewerToolStripMenuItem
            // 
            this.studyLayout2x2ReviewerToolStripMenuItem.Name = "studyLayout2x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.studyLayout2x2ReviewerToolStripMenuItem, "studyLayout2x2ReviewerToolStripMenuItem");
            this.studyLayout2x2ReviewerToolStripMenuItem.UserData = null;
            this.studyLayout2x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout2x2ReviewerToolStripMenuItem_Click);
            // 
            // studyRefLinesReviewerToolStripDropDownButton
            // 
            this.studyRefLinesReviewerToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyRefLinesNoneReviewerToolStripMenuItem,
            this.refLinesReviewerToolStripSeperator,
            this.studyRefLinesSelectedReviewerToolStripMenuItem,
            this.studyRefLinesRangeReviewerToolStripMenuItem,
            this.studyRefLinesAllReviewerToolStripMenuItem});
            resources.ApplyResources(this.studyRefLinesReviewerToolStripDropDownButton, "studyRefLinesReviewerToolStripDropDownButton");
            this.studyRefLinesReviewerToolStripDropDownButton.Name = "studyRefLinesReviewerToolStripDropDownButton";
            this.studyRefLinesReviewerToolStripDropDownButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // studyRefLinesNoneReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.studyRefLinesNoneReviewerToolStripMenuItem, "studyRefLinesNoneReviewerToolStripMenuItem");
            this.studyRefLinesNoneReviewerToolStripMenuItem.Name = "studyRefLinesNoneReviewerToolStripMenuItem";
            this.studyRefLinesNoneReviewerToolStripMenuItem.UserData = null;
            this.studyRefLinesNoneReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesNoneReviewerToolStripMenuItem_Click);
            // 
            // refLinesReviewerToolStripSeperator
            // 
            this.refLinesReviewerToolStripSeperator.Name = "refLinesReviewerToolStripSeperator";
            resources.ApplyResources(this.refLinesReviewerToolStripSeperator, "refLinesReviewerToolStripSeperator");
            // 
            // studyRefLinesSelectedReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.studyRefLinesSelectedReviewerToolStripMenuItem, "studyRefLinesSelectedReviewerToolStripMenuItem");
            this.studyRefLinesSelectedReviewerToolStripMenuItem.Name = "studyRefLinesSelectedReviewerToolStripMenuItem";
            this.studyRefLinesSelectedReviewerToolStripMenuItem.UserData = null;
            this.studyRefLinesSelectedReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesSelectedReviewerToolStripMenuItem_Click);
            // 
            // studyRefLinesRangeReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.studyRefLinesRangeReviewerToolStripMenuItem, "studyRefLinesRangeReviewerToolStripMenuItem");
            this.studyRefLinesRangeReviewerToolStripMenuItem.Name = "studyRefLinesRangeReviewerToolStripMenuItem";
            this.studyRefLinesRangeReviewerToolStripMenuItem.UserData = null;
            this.studyRefLinesRangeReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesRangeReviewerToolStripMenuItem_Click);
            // 
            // studyRefLinesAllReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.studyRefLinesAllReviewerToolStripMenuItem, "studyRefLinesAllReviewerToolStripMenuItem");
            this.studyRefLinesAllReviewerToolStripMenuItem.Name = "studyRefLinesAllReviewerToolStripMenuItem";
            this.studyRefLinesAllReviewerToolStripMenuItem.UserData = null;
            this.studyRefLinesAllReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesAllReviewerToolStripMenuItem_Click);
            // 
            // studyReportsReviewerToolStripButton
            // 
            resources.ApplyResources(this.studyReportsReviewerToolStripButton, "studyReportsReviewerToolStripButton");
            this.studyReportsReviewerToolStripButton.Name = "studyReportsReviewerToolStripButton";
            this.studyReportsReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.studyReportsReviewerToolStripButton.Click += new System.EventHandler(this.studyReportsReviewerToolStripButton_Click);
            // 
            // seriesFunctionsReviewerToolStrip
            // 
            resources.ApplyResources(this.seriesFunctionsReviewerToolStrip, "seriesFunctionsReviewerToolStrip");
            this.seriesFunctionsReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.seriesFunctionsReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.functionsSelectorReviewerToolStripButton,
            this.functionsMoveReviewerToolStripButton,
            this.functionsWindowingReviewerToolStripButton,
            this.functionsMagnifyReviewerToolStripButton,
            this.functionsDensityReviewerToolStripButton,
            this.functionsAnnotationsReviewerToolStripDropDownButton});
            this.seriesFunctionsReviewerToolStrip.Name = "seriesFunctionsReviewerToolStrip";
            this.seriesFunctionsReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // functionsSelectorReviewerToolStripButton
            // 
            resources.ApplyResources(this.functionsSelectorReviewerToolStripButton, "functionsSelectorReviewerToolStripButton");
            this.functionsSelectorReviewerToolStripButton.Name = "functionsSelectorReviewerToolStripButton";
            this.functionsSelectorReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsSelectorReviewerToolStripButton.Click += new System.EventHandler(this.functionsSelectorReviewerToolStripButton_Click);
            this.functionsSelectorReviewerToolStripButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsMoveReviewerToolStripButton
            // 
            resources.ApplyResources(this.functionsMoveReviewerToolStripButton, "functionsMoveReviewerToolStripButton");
            this.functionsMoveReviewerToolStripButton.Name = "functionsMoveReviewerToolStripButton";
            this.functionsMoveReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsMoveReviewerToolStripButton.Click += new System.EventHandler(this.funcitonsMoveReviewerToolStripButton_Click);
            this.functionsMoveReviewerToolStripButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsWindowingReviewerToolStripButton
            // 
            resources.ApplyResources(this.functionsWindowingReviewerToolStripButton, "functionsWindowingReviewerToolStripButton");
            this.functionsWindowingReviewerToolStripButton.Name = "functionsWindowingReviewerToolStripButton";
            this.functionsWindowingReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsWindowingReviewerToolStripButton.Click += new System.EventHandler(this.functionsWindowingReviewerToolStripButton_Click);
            this.functionsWindowingReviewerToolStripButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsMagnifyReviewerToolStripButton
            // 
            resources.ApplyResources(this.functionsMagnifyReviewerToolStripButton, "functionsMagnifyReviewerToolStripButton");
            this.functionsMagnifyReviewerToolStripButton.Name = "functionsMagnifyReviewerToolStripButton";
            this.functionsMagnifyReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsMagnifyReviewerToolStripButton.Click += new System.EventHandler(this.functionsMagnifyReviewerToolStripButton_Click);
            this.functionsMagnifyReviewerToolStripButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsDensityReviewerToolStripButton
            // 
            resources.ApplyResources(this.functionsDensityReviewerToolStripButton, "functionsDensityReviewerToolStripButton");
            this.functionsDensityReviewerToolStripButton.Name = "functionsDensityReviewerToolStripButton";
            this.functionsDensityReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsDensityReviewerToolStripButton.Click += new System.EventHandler(this.functionsDensityReviewerToolStripButton_Click);
            this.functionsDensityReviewerToolStripButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationsReviewerToolStripDropDownButton
            // 
            this.functionsAnnotationsReviewerToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.functionsAnnotationsLineReviewerToolStripMenuItem,
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem,
            this.functionsAnnotationsRoiReviewerToolStripMenuItem,
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem,
            this.functionsAnnotationsCircleReviewerToolStripMenuItem,
            this.functionsAnnotationElipseReviewerToolStripMenuItem,
            this.annotationReviewerToolStripSeperator,
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem});
            resources.ApplyResources(this.functionsAnnotationsReviewerToolStripDropDownButton, "functionsAnnotationsReviewerToolStripDropDownButton");
            this.functionsAnnotationsReviewerToolStripDropDownButton.Name = "functionsAnnotationsReviewerToolStripDropDownButton";
            this.functionsAnnotationsReviewerToolStripDropDownButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsAnnotationsReviewerToolStripDropDownButton.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationsLineReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationsLineReviewerToolStripMenuItem, "functionsAnnotationsLineReviewerToolStripMenuItem");
            this.functionsAnnotationsLineReviewerToolStripMenuItem.Name = "functionsAnnotationsLineReviewerToolStripMenuItem";
            this.functionsAnnotationsLineReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsLineReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsLineReviewerToolStripMenuItem_Click);
            this.functionsAnnotationsLineReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationsCobbsAngleReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem, "functionsAnnotationsCobbsAngleReviewerToolStripMenuItem");
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.Name = "functionsAnnotationsCobbsAngleReviewerToolStripMenuItem";
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem_Click);
            this.functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationsRoiReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationsRoiReviewerToolStripMenuItem, "functionsAnnotationsRoiReviewerToolStripMenuItem");
            this.functionsAnnotationsRoiReviewerToolStripMenuItem.Name = "functionsAnnotationsRoiReviewerToolStripMenuItem";
            this.functionsAnnotationsRoiReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.functionsAnnotationsRoiReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsRoiReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsRoiReviewerToolStripMenuItem_Click);
            // 
            // functionsAnnotationsRectangleReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationsRectangleReviewerToolStripMenuItem, "functionsAnnotationsRectangleReviewerToolStripMenuItem");
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem.Name = "functionsAnnotationsRectangleReviewerToolStripMenuItem";
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsRectangleReviewerToolStripMenuItem_Click);
            this.functionsAnnotationsRectangleReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationsCircleReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationsCircleReviewerToolStripMenuItem, "functionsAnnotationsCircleReviewerToolStripMenuItem");
            this.functionsAnnotationsCircleReviewerToolStripMenuItem.Name = "functionsAnnotationsCircleReviewerToolStripMenuItem";
            this.functionsAnnotationsCircleReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsCircleReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsCircleReviewerToolStripMenuItem_Click);
            this.functionsAnnotationsCircleReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // functionsAnnotationElipseReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.functionsAnnotationElipseReviewerToolStripMenuItem, "functionsAnnotationElipseReviewerToolStripMenuItem");
            this.functionsAnnotationElipseReviewerToolStripMenuItem.Name = "functionsAnnotationElipseReviewerToolStripMenuItem";
            this.functionsAnnotationElipseReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationElipseReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationElipseReviewerToolStripMenuItem_Click);
            this.functionsAnnotationElipseReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // annotationReviewerToolStripSeperator
            // 
            this.annotationReviewerToolStripSeperator.Name = "annotationReviewerToolStripSeperator";
            resources.ApplyResources(this.annotationReviewerToolStripSeperator, "annotationReviewerToolStripSeperator");
            // 
            // functionsAnnotationsClearAllReviewerToolStripMenuItem
            // 
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem.Name = "functionsAnnotationsClearAllReviewerToolStripMenuItem";
            resources.ApplyResources(this.functionsAnnotationsClearAllReviewerToolStripMenuItem, "functionsAnnotationsClearAllReviewerToolStripMenuItem");
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem.UserData = null;
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem.Click += new System.EventHandler(this.functionsAnnotationsClearAllReviewerToolStripMenuItem_Click);
            this.functionsAnnotationsClearAllReviewerToolStripMenuItem.MouseLeave += new System.EventHandler(this.seriesFunctions_MouseLeave);
            // 
            // navigationReviewerToolStrip
            // 
            resources.ApplyResources(this.navigationReviewerToolStrip, "navigationReviewerToolStrip");
            this.navigationReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.navigationReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navigationPrevSeriesReviewerToolStripButton,
            this.navigationPrevSeriesCycleReviewerToolStripButton,
            this.navigationFirstImageReviewerToolStripButton,
            this.navigationPrevImageReviewerToolStripButton,
            this.navigationNextImageReviewerToolStripButton,
            this.navigationLastImageReviewerToolStripButton,
            this.navigationNextSeriesCycleReviewerToolStripButton,
            this.navigationNextSeriesReviewerToolStripButton});
            this.navigationReviewerToolStrip.Name = "navigationReviewerToolStrip";
            this.navigationReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // navigationPrevSeriesReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationPrevSeriesReviewerToolStripButton, "navigationPrevSeriesReviewerToolStripButton");
            this.navigationPrevSeriesReviewerToolStripButton.Name = "navigationPrevSeriesReviewerToolStripButton";
            this.navigationPrevSeriesReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationPrevSeriesReviewerToolStripButton.Click += new System.EventHandler(this.navigationPrevSeriesReviewerToolStripButton_Click);
            // 
            // navigationPrevSeriesCycleReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationPrevSeriesCycleReviewerToolStripButton, "navigationPrevSeriesCycleReviewerToolStripButton");
            this.navigationPrevSeriesCycleReviewerToolStripButton.Name = "navigationPrevSeriesCycleReviewerToolStripButton";
            this.navigationPrevSeriesCycleReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationPrevSeriesCycleReviewerToolStripButton.Click += new System.EventHandler(this.navigationPrevSeriesCycleReviewerToolStripButton_Click);
            // 
            // navigationFirstImageReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationFirstImageReviewerToolStripButton, "navigationFirstImageReviewerToolStripButton");
            this.navigationFirstImageReviewerToolStripButton.Name = "navigationFirstImageReviewerToolStripButton";
            this.navigationFirstImageReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationFirstImageReviewerToolStripButton.Click += new System.EventHandler(this.navigationFirstImageReviewerToolStripButton_Click);
            // 
            // navigationPrevImageReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationPrevImageReviewerToolStripButton, "navigationPrevImageReviewerToolStripButton");
            this.navigationPrevImageReviewerToolStripButton.Name = "navigationPrevImageReviewerToolStripButton";
            this.navigationPrevImageReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationPrevImageReviewerToolStripButton.Click += new System.EventHandler(this.navigationPrevImageReviewerToolStripButton_Click);
            // 
            // navigationNextImageReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationNextImageReviewerToolStripButton, "navigationNextImageReviewerToolStripButton");
            this.navigationNextImageReviewerToolStripButton.Name = "navigationNextImageReviewerToolStripButton";
            this.navigationNextImageReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationNextImageReviewerToolStripButton.Click += new System.EventHandler(this.navigationNextImageReviewerToolStripButton_Click);
            // 
            // navigationLastImageReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationLastImageReviewerToolStripButton, "navigationLastImageReviewerToolStripButton");
            this.navigationLastImageReviewerToolStripButton.Name = "navigationLastImageReviewerToolStripButton";
            this.navigationLastImageReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationLastImageReviewerToolStripButton.Click += new System.EventHandler(this.navigationLastImageReviewerToolStripButton_Click);
            // 
            // navigationNextSeriesCycleReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationNextSeriesCycleReviewerToolStripButton, "navigationNextSeriesCycleReviewerToolStripButton");
            this.navigationNextSeriesCycleReviewerToolStripButton.Name = "navigationNextSeriesCycleReviewerToolStripButton";
            this.navigationNextSeriesCycleReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationNextSeriesCycleReviewerToolStripButton.Click += new System.EventHandler(this.navigationNextSeriesCycleReviewerToolStripButton_Click);
            // 
            // navigationNextSeriesReviewerToolStripButton
            // 
            resources.ApplyResources(this.navigationNextSeriesReviewerToolStripButton, "navigationNextSeriesReviewerToolStripButton");
            this.navigationNextSeriesReviewerToolStripButton.Name = "navigationNextSeriesReviewerToolStripButton";
            this.navigationNextSeriesReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.navigationNextSeriesReviewerToolStripButton.Click += new System.EventHandler(this.navigationNextSeriesReviewerToolStripButton_Click);
            // 
            // seriesDisplayReviewerToolStrip
            // 
            resources.ApplyResources(this.seriesDisplayReviewerToolStrip, "seriesDisplayReviewerToolStrip");
            this.seriesDisplayReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.seriesDisplayReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayLayoutReviewerToolStripDropDownButton,
            this.displayOverlaysReviewerToolStripButton,
            this.displayRulersReviewerToolStripButton,
            this.displayWindowingPresetReviewerToolStripDropDownButton,
            this.displayInvertColorsReviewerToolStripButton,
            this.displayRotateLeftReviewerToolStripButton,
            this.displayRotateRightReviewerToolStripButton,
            this.displayFlipHorizontalReviewerToolStripButton,
            this.displayFlipVerticalReviewerToolStripButton,
            this.displayResetImageReviewerToolStripButton});
            this.seriesDisplayReviewerToolStrip.Name = "seriesDisplayReviewerToolStrip";
            this.seriesDisplayReviewerToolStrip.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // displayLayoutReviewerToolStripDropDownButton
            // 
            this.displayLayoutReviewerToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayLayout1x1ReviewerToolStripMenuItem,
            this.displayLayout1x2ReviewerToolStripMenuItem,
            this.displayLayout2x1ReviewerToolStripMenuItem,
            this.displayLayout2x2ReviewerToolStripMenuItem});
            resources.ApplyResources(this.displayLayoutReviewerToolStripDropDownButton, "displayLayoutReviewerToolStripDropDownButton");
            this.displayLayoutReviewerToolStripDropDownButton.Name = "displayLayoutReviewerToolStripDropDownButton";
            this.displayLayoutReviewerToolStripDropDownButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            // 
            // displayLayout1x1ReviewerToolStripMenuItem
            // 
            this.displayLayout1x1ReviewerToolStripMenuItem.Name = "displayLayout1x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.displayLayout1x1ReviewerToolStripMenuItem, "displayLayout1x1ReviewerToolStripMenuItem");
            this.displayLayout1x1ReviewerToolStripMenuItem.UserData = null;
            this.displayLayout1x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout1x1ReviewerToolStripMenuItem_Click);
            // 
            // displayLayout1x2ReviewerToolStripMenuItem
            // 
            this.displayLayout1x2ReviewerToolStripMenuItem.Name = "displayLayout1x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.displayLayout1x2ReviewerToolStripMenuItem, "displayLayout1x2ReviewerToolStripMenuItem");
            this.displayLayout1x2ReviewerToolStripMenuItem.UserData = null;
            this.displayLayout1x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout1x2ReviewerToolStripMenuItem_Click);
            // 
            // displayLayout2x1ReviewerToolStripMenuItem
            // 
            this.displayLayout2x1ReviewerToolStripMenuItem.Name = "displayLayout2x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.displayLayout2x1ReviewerToolStripMenuItem, "displayLayout2x1ReviewerToolStripMenuItem");
            this.displayLayout2x1ReviewerToolStripMenuItem.UserData = null;
            this.displayLayout2x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout2x1ReviewerToolStripMenuItem_Click);
            // 
            // displayLayout2x2ReviewerToolStripMenuItem
            // 
            this.displayLayout2x2ReviewerToolStripMenuItem.Name = "displayLayout2x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.displayLayout2x2ReviewerToolStripMenuItem, "displayLayout2x2ReviewerToolStripMenuItem");
            this.displayLayout2x2ReviewerToolStripMenuItem.UserData = null;
            this.displayLayout2x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout2x2ReviewerToolStripMenuItem_Click);
            // 
            // displayOverlaysReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayOverlaysReviewerToolStripButton, "displayOverlaysReviewerToolStripButton");
            this.displayOverlaysReviewerToolStripButton.Name = "displayOverlaysReviewerToolStripButton";
            this.displayOverlaysReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.displayOverlaysReviewerToolStripButton.Click += new System.EventHandler(this.displayOverlaysReviewerToolStripButton_Click);
            // 
            // displayRulersReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayRulersReviewerToolStripButton, "displayRulersReviewerToolStripButton");
            this.displayRulersReviewerToolStripButton.Name = "displayRulersReviewerToolStripButton";
            this.displayRulersReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.displayRulersReviewerToolStripButton.Click += new System.EventHandler(this.displayRulersReviewerToolStripButton_Click);
            // 
            // displayWindowingPresetReviewerToolStripDropDownButton
            // 
            resources.ApplyResources(this.displayWindowingPresetReviewerToolStripDropDownButton, "displayWindowingPresetReviewerToolStripDropDownButton");
            this.displayWindowingPresetReviewerToolStripDropDownButton.Name = "displayWindowingPresetReviewerToolStripDropDownButton";
            this.displayWindowingPresetReviewerToolStripDropDownButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.displayWindowingPresetReviewerToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.displayWindowingPresetReviewerToolStripDropDownButton_DropDownItemClicked);
            // 
            // displayInvertColorsReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayInvertColorsReviewerToolStripButton, "displayInvertColorsReviewerToolStripButton");
            this.displayInvertColorsReviewerToolStripButton.Name = "displayInvertColorsReviewerToolStripButton";
            this.displayInvertColorsReviewerToolStripButton.Click += new System.EventHandler(this.displayInvertColorsReviewerToolStripButton_Click);
            // 
            // displayRotateLeftReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayRotateLeftReviewerToolStripButton, "displayRotateLeftReviewerToolStripButton");
            this.displayRotateLeftReviewerToolStripButton.Name = "displayRotateLeftReviewerToolStripButton";
            this.displayRotateLeftReviewerToolStripButton.Click += new System.EventHandler(this.displayRotateLeftReviewerToolStripButton_Click);
            // 
            // displayRotateRightReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayRotateRightReviewerToolStripButton, "displayRotateRightReviewerToolStripButton");
            this.displayRotateRightReviewerToolStripButton.Name = "displayRotateRightReviewerToolStripButton";
            this.displayRotateRightReviewerToolStripButton.Click += new System.EventHandler(this.displayRotateRightReviewerToolStripButton_Click);
            // 
            // displayFlipHorizontalReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayFlipHorizontalReviewerToolStripButton, "displayFlipHorizontalReviewerToolStripButton");
            this.displayFlipHorizontalReviewerToolStripButton.Name = "displayFlipHorizontalReviewerToolStripButton";
            this.displayFlipHorizontalReviewerToolStripButton.Click += new System.EventHandler(this.displayFlipHorizontalReviewerToolStripButton_Click);
            // 
            // displayFlipVerticalReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayFlipVerticalReviewerToolStripButton, "displayFlipVerticalReviewerToolStripButton");
            this.displayFlipVerticalReviewerToolStripButton.Name = "displayFlipVerticalReviewerToolStripButton";
            this.displayFlipVerticalReviewerToolStripButton.Click += new System.EventHandler(this.displayFlipVerticalReviewerToolStripButton_Click);
            // 
            // displayResetImageReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayResetImageReviewerToolStripButton, "displayResetImageReviewerToolStripButton");
            this.displayResetImageReviewerToolStripButton.Name = "displayResetImageReviewerToolStripButton";
            this.displayResetImageReviewerToolStripButton.Click += new System.EventHandler(this.displayResetImageReviewerToolStripButton_Click);
            // 
            // imagePrintDocument
            // 
            this.imagePrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.imagePrintDocument_PrintPage);
            // 
            // imagePrintPreviewDialog
            // 
            resources.ApplyResources(this.imagePrintPreviewDialog, "imagePrintPreviewDialog");
            this.imagePrintPreviewDialog.Document = this.imagePrintDocument;
            this.imagePrintPreviewDialog.Name = "imagePrintPreviewDialog";
            this.imagePrintPreviewDialog.ShowIcon = false;
            // 
            // imagePrintDialog
            // 
            this.imagePrintDialog.Document = this.imagePrintDocument;
            this.imagePrintDialog.UseEXDialog = true;
            // 
            // mainReviewerMenuStrip
            // 
            this.mainReviewerMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileReviewerToolStripMenuItem,
            this.editReviewerToolStripMenuItem,
            this.viewReviewerToolStripMenuItem,
            this.studyReviewerToolStripMenuItem,
            this.seriesReviewerToolStripMenuItem,
            this.imageReviewerToolStripMenuItem,
            this.helpReviewerToolStripMenuItem});
            resources.ApplyResources(this.mainReviewerMenuStrip, "mainReviewerMenuStrip");
            this.mainReviewerMenuStrip.Name = "mainReviewerMenuStrip";
            // 
            // fileReviewerToolStripMenuItem
            // 
            this.fileReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openReviewerToolStripMenuItem,
            this.mainFileReviewerToolStripSeperator1,
            this.printReviewerToolStripMenuItem,
            this.printWithAnnotationsReviewerToolStripMenuItem,
            this.printPreviewReviewerToolStripMenuItem,
            this.mainFileReviewerToolStripSeperator2,
            this.viewOriginalFileReviewerToolStripMenuItem,
            this.SaveOriginalFileAsReviewerToolStripMenuItem,
            this.originalFileReviewerToolStripSeperator,
            this.exitReviewerToolStripMenuItem});
            this.fileReviewerToolStripMenuItem.Name = "fileReviewerToolStripMenuItem";
            resources.ApplyResources(this.fileReviewerToolStripMenuItem, "fileReviewerToolStripMenuItem");
            this.fileReviewerToolStripMenuItem.UserData = null;
            // 
            // openReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.openReviewerToolStripMenuItem, "openReviewerToolStripMenuItem");
            this.openReviewerToolStripMenuItem.Name = "openReviewerToolStripMenuItem";
            this.openReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.CreateReport;
            this.openReviewerToolStripMenuItem.UserData = null;
            // 
            // mainFileReviewerToolStripSeperator1
            // 
            this.mainFileReviewerToolStripSeperator1.Name = "mainFileReviewerToolStripSeperator1";
            this.mainFileReviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.CreateReport;
            resources.ApplyResources(this.mainFileReviewerToolStripSeperator1, "mainFileReviewerToolStripSeperator1");
            // 
            // printReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.printReviewerToolStripMenuItem, "printReviewerToolStripMenuItem");
            this.printReviewerToolStripMenuItem.Name = "printReviewerToolStripMenuItem";
            this.printReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomWindowsPrint;
            this.printReviewerToolStripMenuItem.UserData = null;
            this.printReviewerToolStripMenuItem.Click += new System.EventHandler(this.printReviewerToolStripMenuItem_Click);
            // 
            // printWithAnnotationsReviewerToolStripMenuItem
            // 
            this.printWithAnnotationsReviewerToolStripMenuItem.Name = "printWithAnnotationsReviewerToolStripMenuItem";
            this.printWithAnnotationsReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomWindowsPrint;
            resources.ApplyResources(this.printWithAnnotationsReviewerToolStripMenuItem, "printWithAnnotationsReviewerToolStripMenuItem");
            this.printWithAnnotationsReviewerToolStripMenuItem.UserData = null;
            this.printWithAnnotationsReviewerToolStripMenuItem.Click += new System.EventHandler(this.printWithAnnotationsReviewerToolStripMenuItem_Click);
            // 
            // printPreviewReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.printPreviewReviewerToolStripMenuItem, "printPreviewReviewerToolStripMenuItem");
            this.printPreviewReviewerToolStripMenuItem.Name = "printPreviewReviewerToolStripMenuItem";
            this.printPreviewReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomWindowsPrint;
            this.printPreviewReviewerToolStripMenuItem.UserData = null;
            this.printPreviewReviewerToolStripMenuItem.Click += new System.EventHandler(this.printPreviewReviewerToolStripMenuItem_Click);
            // 
            // mainFileReviewerToolStripSeperator2
            // 
            this.mainFileReviewerToolStripSeperator2.Name = "mainFileReviewerToolStripSeperator2";
            this.mainFileReviewerToolStripSeperator2.RequiredFeature = Reviewer.Common.Activation.Feature.DicomWindowsPrint;
            resources.ApplyResources(this.mainFileReviewerToolStripSeperator2, "mainFileReviewerToolStripSeperator2");
            // 
            // viewOriginalFileReviewerToolStripMenuItem
            // 
            this.viewOriginalFileReviewerToolStripMenuItem.Name = "viewOriginalFileReviewerToolStripMenuItem";
            this.viewOriginalFileReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.viewOriginalFileReviewerToolStripMenuItem, "viewOriginalFileReviewerToolStripMenuItem");
            this.viewOriginalFileReviewerToolStripMenuItem.UserData = null;
            this.viewOriginalFileReviewerToolStripMenuItem.Click += new System.EventHandler(this.viewOriginalFileReviewerToolStripMenuItem_Click);
            // 
            // SaveOriginalFileAsReviewerToolStripMenuItem
            // 
            this.SaveOriginalFileAsReviewerToolStripMenuItem.Name = "SaveOriginalFileAsReviewerToolStripMenuItem";
            this.SaveOriginalFileAsReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.SaveOriginalFileAsReviewerToolStripMenuItem, "SaveOriginalFileAsReviewerToolStripMenuItem");
            this.SaveOriginalFileAsReviewerToolStripMenuItem.UserData = null;
            this.SaveOriginalFileAsReviewerToolStripMenuItem.Click += new System.EventHandler(this.SaveOriginalFileAsReviewerToolStripMenuItem_Click);
            // 
            // originalFileReviewerToolStripSeperator
            // 
            this.originalFileReviewerToolStripSeperator.Name = "originalFileReviewerToolStripSeperator";
            this.originalFileReviewerToolStripSeperator.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.originalFileReviewerToolStripSeperator, "originalFileReviewerToolStripSeperator");
            // 
            // exitReviewerToolStripMenuItem
            // 
            this.exitReviewerToolStripMenuItem.Name = "exitReviewerToolStripMenuItem";
            resources.ApplyResources(this.exitReviewerToolStripMenuItem, "exitReviewerToolStripMenuItem");
            this.exitReviewerToolStripMenuItem.UserData = null;
            this.exitReviewerToolStripMenuItem.Click += new System.EventHandler(this.exitReviewerToolStripMenuItem_Click);
            // 
            // editReviewerToolStripMenuItem
            // 
            this.editReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyReviewerToolStripMenuItem,
            this.mainEditReviewerToolStripSeperator1,
            this.configurationReviewerToolStripMenuItem});
            this.editReviewerToolStripMenuItem.Name = "editReviewerToolStripMenuItem";
            resources.ApplyResources(this.editReviewerToolStripMenuItem, "editReviewerToolStripMenuItem");
            this.editReviewerToolStripMenuItem.UserData = null;
            // 
            // copyReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.copyReviewerToolStripMenuItem, "copyReviewerToolStripMenuItem");
            this.copyReviewerToolStripMenuItem.Name = "copyReviewerToolStripMenuItem";
            this.copyReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            this.copyReviewerToolStripMenuItem.UserData = null;
            this.copyReviewerToolStripMenuItem.Click += new System.EventHandler(this.copyReviewerToolStripMenuItem_Click);
            // 
            // mainEditReviewerToolStripSeperator1
            // 
            this.mainEditReviewerToolStripSeperator1.Name = "mainEditReviewerToolStripSeperator1";
            this.mainEditReviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.mainEditReviewerToolStripSeperator1, "mainEditReviewerToolStripSeperator1");
            // 
            // configurationReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.configurationReviewerToolStripMenuItem, "configurationReviewerToolStripMenuItem");
            this.configurationReviewerToolStripMenuItem.Name = "configurationReviewerToolStripMenuItem";
            this.configurationReviewerToolStripMenuItem.UserData = null;
            this.configurationReviewerToolStripMenuItem.Click += new System.EventHandler(this.configurationReviewerToolStripMenuItem_Click);
            // 
            // viewReviewerToolStripMenuItem
            // 
            this.viewReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyExplorerReviewerToolStripMenuItem,
            this.progressQueueReviewerToolStripMenuItem,
            this.propertiesWindowReviewerToolStripMenuItem,
            this.outputWindowReviewerToolStripMenuItem,
            this.histogramReviewerToolStripMenuItem,
            this.duetMonitorReviewerToolStripMenuItem,
            this.seMonitorReviewerToolStripMenuItem,
            this.sonyMonitorReviewerToolStripMenuItem,
            this.toolbarsReviewerToolStripMenuItem,
            this.mainViewReviewerToolStripSeperator1,
            this.hideAllWindowsReviewerToolStripMenuItem});
            this.viewReviewerToolStripMenuItem.Name = "viewReviewerToolStripMenuItem";
            resources.ApplyResources(this.viewReviewerToolStripMenuItem, "viewReviewerToolStripMenuItem");
            this.viewReviewerToolStripMenuItem.UserData = null;
            // 
            // studyExplorerReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.studyExplorerReviewerToolStripMenuItem, "studyExplorerReviewerToolStripMenuItem");
            this.studyExplorerReviewerToolStripMenuItem.Name = "studyExplorerReviewerToolStripMenuItem";
            this.studyExplorerReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.StudyExplorer;
            this.studyExplorerReviewerToolStripMenuItem.UserData = null;
            this.studyExplorerReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyExplorerReviewerToolStripMenuItem_Click);
            // 
            // progressQueueReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.progressQueueReviewerToolStripMenuItem, "progressQueueReviewerToolStripMenuItem");
            this.progressQueueReviewerToolStripMenuItem.Name = "progressQueueReviewerToolStripMenuItem";
            this.progressQueueReviewerToolStripMenuItem.UserData = null;
            this.progressQueueReviewerToolStripMenuItem.Click += new System.EventHandler(this.progressQueueReviewerToolStripMenuItem_Click);
            // 
            // propertiesWindowReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.propertiesWindowReviewerToolStripMenuItem, "propertiesWindowReviewerToolStripMenuItem");
            this.propertiesWindowReviewerToolStripMenuItem.Name = "propertiesWindowReviewerToolStripMenuItem";
            this.propertiesWindowReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.Histogram;
            this.propertiesWindowReviewerToolStripMenuItem.UserData = null;
            this.propertiesWindowReviewerToolStripMenuItem.Click += new System.EventHandler(this.propertiesWindowReviewerToolStripMenuItem_Click);
            // 
            // outputWindowReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.outputWindowReviewerToolStripMenuItem, "outputWindowReviewerToolStripMenuItem");
            this.outputWindowReviewerToolStripMenuItem.Name = "outputWindowReviewerToolStripMenuItem";
            this.outputWindowReviewerToolStripMenuItem.UserData = null;
            this.outputWindowReviewerToolStripMenuItem.Click += new System.EventHandler(this.outputWindowReviewerToolStripMenuItem_Click);
            // 
            // histogramReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.histogramReviewerToolStripMenuItem, "histogramReviewerToolStripMenuItem");
            this.histogramReviewerToolStripMenuItem.Name = "histogramReviewerToolStripMenuItem";
            this.histogramReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.Histogram;
            this.histogramReviewerToolStripMenuItem.UserData = null;
            this.histogramReviewerToolStripMenuItem.Click += new System.EventHandler(this.histogramReviewerToolStripMenuItem_Click);
            // 
            // duetMonitorReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.duetMonitorReviewerToolStripMenuItem, "duetMonitorReviewerToolStripMenuItem");
            this.duetMonitorReviewerToolStripMenuItem.Name = "duetMonitorReviewerToolStripMenuItem";
            this.duetMonitorReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.ExportDuet;
            this.duetMonitorReviewerToolStripMenuItem.UserData = null;
            this.duetMonitorReviewerToolStripMenuItem.Click += new System.EventHandler(this.duetMonitorReviewerToolStripMenuItem_Click);
            // 
            // seMonitorReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.seMonitorReviewerToolStripMenuItem, "seMonitorReviewerToolStripMenuItem");
            this.seMonitorReviewerToolStripMenuItem.Name = "seMonitorReviewerToolStripMenuItem";
            this.seMonitorReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.ExportSe;
            this.seMonitorReviewerToolStripMenuItem.UserData = null;
            this.seMonitorReviewerToolStripMenuItem.Click += new System.EventHandler(this.seMonitorReviewerToolStripMenuItem_Click);
            // 
            // sonyMonitorReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.sonyMonitorReviewerToolStripMenuItem, "sonyMonitorReviewerToolStripMenuItem");
            this.sonyMonitorReviewerToolStripMenuItem.Name = "sonyMonitorReviewerToolStripMenuItem";
            this.sonyMonitorReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.ExportSonyUPB;
            this.sonyMonitorReviewerToolStripMenuItem.UserData = null;
            this.sonyMonitorReviewerToolStripMenuItem.Click += new System.EventHandler(this.sonyMonitorReviewerToolStripMenuItem_Click);
            // 
            // toolbarsReviewerToolStripMenuItem
            // 
            this.toolbarsReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarsStandardReviewerToolStripMenuItem,
            this.toolbarsSeriesReviewerToolStripMenuItem,
            this.toolbarsStudyReviewerToolStripMenuItem,
            this.toolbarsNavigationReviewerToolStripMenuItem,
            this.mainViewToolbarsReviewerToolStripSeperator1,
            this.toolbarsShowAllReviewerToolStripMenuItem,
            this.toolbarsHideAllReviewerToolStripMenuItem});
            this.toolbarsReviewerToolStripMenuItem.Name = "toolbarsReviewerToolStripMenuItem";
            resources.ApplyResources(this.toolbarsReviewerToolStripMenuItem, "toolbarsReviewerToolStripMenuItem");
            this.toolbarsReviewerToolStripMenuItem.UserData = null;
            // 
            // toolbarsStandardReviewerToolStripMenuItem
            // 
            this.toolbarsStandardReviewerToolStripMenuItem.Name = "toolbarsStandardReviewerToolStripMenuItem";
            resources.ApplyResources(this.toolbarsStandardReviewerToolStripMenuItem, "toolbarsStandardReviewerToolStripMenuItem");
            this.toolbarsStandardReviewerToolStripMenuItem.UserData = null;
            this.toolbarsStandardReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsStandardReviewerToolStripMenuItem_Click);
            // 
            // toolbarsSeriesReviewerToolStripMenuItem
            // 
            this.toolbarsSeriesReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarsSeriesCineReviewerToolStripMenuItem,
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem,
            this.toolbarsSeriesScaleReviewerToolStripMenuItem,
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem});
            this.toolbarsSeriesReviewerToolStripMenuItem.Name = "toolbarsSeriesReviewerToolStripMenuItem";
            this.toolbarsSeriesReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsSeriesReviewerToolStripMenuItem, "toolbarsSeriesReviewerToolStripMenuItem");
            this.toolbarsSeriesReviewerToolStripMenuItem.UserData = null;
            // 
            // toolbarsSeriesCineReviewerToolStripMenuItem
            // 
            this.toolbarsSeriesCineReviewerToolStripMenuItem.Name = "toolbarsSeriesCineReviewerToolStripMenuItem";
            this.toolbarsSeriesCineReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsSeriesCineReviewerToolStripMenuItem, "toolbarsSeriesCineReviewerToolStripMenuItem");
            this.toolbarsSeriesCineReviewerToolStripMenuItem.UserData = null;
            this.toolbarsSeriesCineReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsSeriesCineReviewerToolStripMenuItem_Click);
            // 
            // toolbarsSeriesFunctionsReviewerToolStripMenuItem
            // 
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem.Name = "toolbarsSeriesFunctionsReviewerToolStripMenuItem";
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsSeriesFunctionsReviewerToolStripMenuItem, "toolbarsSeriesFunctionsReviewerToolStripMenuItem");
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem.UserData = null;
            this.toolbarsSeriesFunctionsReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsSeriesFunctionsReviewerToolStripMenuItem_Click);
            // 
            // toolbarsSeriesScaleReviewerToolStripMenuItem
            // 
            this.toolbarsSeriesScaleReviewerToolStripMenuItem.Name = "toolbarsSeriesScaleReviewerToolStripMenuItem";
            this.toolbarsSeriesScaleReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsSeriesScaleReviewerToolStripMenuItem, "toolbarsSeriesScaleReviewerToolStripMenuItem");
            this.toolbarsSeriesScaleReviewerToolStripMenuItem.UserData = null;
            this.toolbarsSeriesScaleReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsSeriesScaleReviewerToolStripMenuItem_Click);
            // 
            // toolbarsSeriesDisplayReviewerToolStripMenuItem
            // 
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem.Name = "toolbarsSeriesDisplayReviewerToolStripMenuItem";
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsSeriesDisplayReviewerToolStripMenuItem, "toolbarsSeriesDisplayReviewerToolStripMenuItem");
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem.UserData = null;
            this.toolbarsSeriesDisplayReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsSeriesDisplayReviewerToolStripMenuItem_Click);
            // 
            // toolbarsStudyReviewerToolStripMenuItem
            // 
            this.toolbarsStudyReviewerToolStripMenuItem.Name = "toolbarsStudyReviewerToolStripMenuItem";
            this.toolbarsStudyReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsStudyReviewerToolStripMenuItem, "toolbarsStudyReviewerToolStripMenuItem");
            this.toolbarsStudyReviewerToolStripMenuItem.UserData = null;
            this.toolbarsStudyReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsStudyReviewerToolStripMenuItem_Click);
            // 
            // toolbarsNavigationReviewerToolStripMenuItem
            // 
            this.toolbarsNavigationReviewerToolStripMenuItem.Name = "toolbarsNavigationReviewerToolStripMenuItem";
            this.toolbarsNavigationReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsNavigationReviewerToolStripMenuItem, "toolbarsNavigationReviewerToolStripMenuItem");
            this.toolbarsNavigationReviewerToolStripMenuItem.UserData = null;
            this.toolbarsNavigationReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsNavigationReviewerToolStripMenuItem_Click);
            // 
            // mainViewToolbarsReviewerToolStripSeperator1
            // 
            this.mainViewToolbarsReviewerToolStripSeperator1.Name = "mainViewToolbarsReviewerToolStripSeperator1";
            this.mainViewToolbarsReviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.mainViewToolbarsReviewerToolStripSeperator1, "mainViewToolbarsReviewerToolStripSeperator1");
            // 
            // toolbarsShowAllReviewerToolStripMenuItem
            // 
            this.toolbarsShowAllReviewerToolStripMenuItem.Name = "toolbarsShowAllReviewerToolStripMenuItem";
            this.toolbarsShowAllReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsShowAllReviewerToolStripMenuItem, "toolbarsShowAllReviewerToolStripMenuItem");
            this.toolbarsShowAllReviewerToolStripMenuItem.UserData = null;
            this.toolbarsShowAllReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsShowAllReviewerToolStripMenuItem_Click);
            // 
            // toolbarsHideAllReviewerToolStripMenuItem
            // 
            this.toolbarsHideAllReviewerToolStripMenuItem.Name = "toolbarsHideAllReviewerToolStripMenuItem";
            this.toolbarsHideAllReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.toolbarsHideAllReviewerToolStripMenuItem, "toolbarsHideAllReviewerToolStripMenuItem");
            this.toolbarsHideAllReviewerToolStripMenuItem.UserData = null;
            this.toolbarsHideAllReviewerToolStripMenuItem.Click += new System.EventHandler(this.toolbarsHideAllReviewerToolStripMenuItem_Click);
            // 
            // mainViewReviewerToolStripSeperator1
            // 
            this.mainViewReviewerToolStripSeperator1.Name = "mainViewReviewerToolStripSeperator1";
            resources.ApplyResources(this.mainViewReviewerToolStripSeperator1, "mainViewReviewerToolStripSeperator1");
            // 
            // hideAllWindowsReviewerToolStripMenuItem
            // 
            this.hideAllWindowsReviewerToolStripMenuItem.Name = "hideAllWindowsReviewerToolStripMenuItem";
            resources.ApplyResources(this.hideAllWindowsReviewerToolStripMenuItem, "hideAllWindowsReviewerToolStripMenuItem");
            this.hideAllWindowsReviewerToolStripMenuItem.UserData = null;
            this.hideAllWindowsReviewerToolStripMenuItem.Click += new System.EventHandler(this.hideAllWindowsReviewerToolStripMenuItem_Click);
            // 
            // studyReviewerToolStripMenuItem
            // 
            this.studyReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyReferenceLinesReviewerToolStripMenuItem,
            this.studyViewReportsReviewerToolStripMenuItem});
            this.studyReviewerToolStripMenuItem.Name = "studyReviewerToolStripMenuItem";
            this.studyReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReviewerToolStripMenuItem, "studyReviewerToolStripMenuItem");
            this.studyReviewerToolStripMenuItem.UserData = null;
            // 
            // studyReferenceLinesReviewerToolStripMenuItem
            // 
            this.studyReferenceLinesReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.studyReferenceLinesNoneReviewerToolStripMenuItem,
            this.studyReferenceLinesReviewerToolStripSeperator,
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem,
            this.studyReferenceLinesRangeReviewerToolStripMenuItem,
            this.studyReferenceLinesAllReviewerToolStripMenuItem});
            this.studyReferenceLinesReviewerToolStripMenuItem.Name = "studyReferenceLinesReviewerToolStripMenuItem";
            this.studyReferenceLinesReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesReviewerToolStripMenuItem, "studyReferenceLinesReviewerToolStripMenuItem");
            this.studyReferenceLinesReviewerToolStripMenuItem.UserData = null;
            // 
            // studyReferenceLinesNoneReviewerToolStripMenuItem
            // 
            this.studyReferenceLinesNoneReviewerToolStripMenuItem.Name = "studyReferenceLinesNoneReviewerToolStripMenuItem";
            this.studyReferenceLinesNoneReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesNoneReviewerToolStripMenuItem, "studyReferenceLinesNoneReviewerToolStripMenuItem");
            this.studyReferenceLinesNoneReviewerToolStripMenuItem.UserData = null;
            this.studyReferenceLinesNoneReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesNoneReviewerToolStripMenuItem_Click);
            // 
            // studyReferenceLinesReviewerToolStripSeperator
            // 
            this.studyReferenceLinesReviewerToolStripSeperator.Name = "studyReferenceLinesReviewerToolStripSeperator";
            this.studyReferenceLinesReviewerToolStripSeperator.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesReviewerToolStripSeperator, "studyReferenceLinesReviewerToolStripSeperator");
            // 
            // studyReferenceLinesSelectedReviewerToolStripMenuItem
            // 
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem.Name = "studyReferenceLinesSelectedReviewerToolStripMenuItem";
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesSelectedReviewerToolStripMenuItem, "studyReferenceLinesSelectedReviewerToolStripMenuItem");
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem.UserData = null;
            this.studyReferenceLinesSelectedReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesSelectedReviewerToolStripMenuItem_Click);
            // 
            // studyReferenceLinesRangeReviewerToolStripMenuItem
            // 
            this.studyReferenceLinesRangeReviewerToolStripMenuItem.Name = "studyReferenceLinesRangeReviewerToolStripMenuItem";
            this.studyReferenceLinesRangeReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesRangeReviewerToolStripMenuItem, "studyReferenceLinesRangeReviewerToolStripMenuItem");
            this.studyReferenceLinesRangeReviewerToolStripMenuItem.UserData = null;
            this.studyReferenceLinesRangeReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesRangeReviewerToolStripMenuItem_Click);
            // 
            // studyReferenceLinesAllReviewerToolStripMenuItem
            // 
            this.studyReferenceLinesAllReviewerToolStripMenuItem.Name = "studyReferenceLinesAllReviewerToolStripMenuItem";
            this.studyReferenceLinesAllReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyReferenceLinesAllReviewerToolStripMenuItem, "studyReferenceLinesAllReviewerToolStripMenuItem");
            this.studyReferenceLinesAllReviewerToolStripMenuItem.UserData = null;
            this.studyReferenceLinesAllReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyRefLinesAllReviewerToolStripMenuItem_Click);
            // 
            // studyViewReportsReviewerToolStripMenuItem
            // 
            this.studyViewReportsReviewerToolStripMenuItem.Name = "studyViewReportsReviewerToolStripMenuItem";
            this.studyViewReportsReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.studyViewReportsReviewerToolStripMenuItem, "studyViewReportsReviewerToolStripMenuItem");
            this.studyViewReportsReviewerToolStripMenuItem.UserData = null;
            this.studyViewReportsReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyReportsReviewerToolStripButton_Click);
            // 
            // seriesReviewerToolStripMenuItem
            // 
            this.seriesReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seriesSeriesLayoutReviewerToolStripMenuItem,
            this.seriesReviewerToolStripSeperator1,
            this.seriesAddPreviousSeriesReviewerToolStripMenuItem,
            this.seriesPreviousSeriesReviewerToolStripMenuItem,
            this.seriesNextSeriesReviewerToolStripMenuItem,
            this.seriesAddNextSeriesReviewerToolStripMenuItem,
            this.seriesReviewerToolStripSeperator2,
            this.seriesOverlaysReviewerToolStripMenuItem});
            this.seriesReviewerToolStripMenuItem.Name = "seriesReviewerToolStripMenuItem";
            this.seriesReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesReviewerToolStripMenuItem, "seriesReviewerToolStripMenuItem");
            this.seriesReviewerToolStripMenuItem.UserData = null;
            // 
            // seriesSeriesLayoutReviewerToolStripMenuItem
            // 
            this.seriesSeriesLayoutReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem,
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem,
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem,
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem});
            this.seriesSeriesLayoutReviewerToolStripMenuItem.Name = "seriesSeriesLayoutReviewerToolStripMenuItem";
            this.seriesSeriesLayoutReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesSeriesLayoutReviewerToolStripMenuItem, "seriesSeriesLayoutReviewerToolStripMenuItem");
            this.seriesSeriesLayoutReviewerToolStripMenuItem.UserData = null;
            // 
            // seriesSeriesLayout1x1ReviewerToolStripMenuItem
            // 
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem.Name = "seriesSeriesLayout1x1ReviewerToolStripMenuItem";
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesSeriesLayout1x1ReviewerToolStripMenuItem, "seriesSeriesLayout1x1ReviewerToolStripMenuItem");
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem.UserData = null;
            this.seriesSeriesLayout1x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout1x1ReviewerToolStripMenuItem_Click);
            // 
            // seriesSeriesLayout1x2ReviewerToolStripMenuItem
            // 
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem.Name = "seriesSeriesLayout1x2ReviewerToolStripMenuItem";
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesSeriesLayout1x2ReviewerToolStripMenuItem, "seriesSeriesLayout1x2ReviewerToolStripMenuItem");
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem.UserData = null;
            this.seriesSeriesLayout1x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout1x2ReviewerToolStripenuItem_Click);
            // 
            // seriesSeriesLayout2x1ReviewerToolStripMenuItem
            // 
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem.Name = "seriesSeriesLayout2x1ReviewerToolStripMenuItem";
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesSeriesLayout2x1ReviewerToolStripMenuItem, "seriesSeriesLayout2x1ReviewerToolStripMenuItem");
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem.UserData = null;
            this.seriesSeriesLayout2x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout2x1ReviewerToolStripMenuItem_Click);
            // 
            // seriesSeriesLayout2x2ReviewerToolStripMenuItem
            // 
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem.Name = "seriesSeriesLayout2x2ReviewerToolStripMenuItem";
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesSeriesLayout2x2ReviewerToolStripMenuItem, "seriesSeriesLayout2x2ReviewerToolStripMenuItem");
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem.UserData = null;
            this.seriesSeriesLayout2x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.studyLayout2x2ReviewerToolStripMenuItem_Click);
            // 
            // seriesReviewerToolStripSeperator1
            // 
            this.seriesReviewerToolStripSeperator1.Name = "seriesReviewerToolStripSeperator1";
            resources.ApplyResources(this.seriesReviewerToolStripSeperator1, "seriesReviewerToolStripSeperator1");
            // 
            // seriesAddPreviousSeriesReviewerToolStripMenuItem
            // 
            this.seriesAddPreviousSeriesReviewerToolStripMenuItem.Name = "seriesAddPreviousSeriesReviewerToolStripMenuItem";
            resources.ApplyResources(this.seriesAddPreviousSeriesReviewerToolStripMenuItem, "seriesAddPreviousSeriesReviewerToolStripMenuItem");
            this.seriesAddPreviousSeriesReviewerToolStripMenuItem.UserData = null;
            this.seriesAddPreviousSeriesReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationPrevSeriesReviewerToolStripButton_Click);
            // 
            // seriesPreviousSeriesReviewerToolStripMenuItem
            // 
            this.seriesPreviousSeriesReviewerToolStripMenuItem.Name = "seriesPreviousSeriesReviewerToolStripMenuItem";
            this.seriesPreviousSeriesReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesPreviousSeriesReviewerToolStripMenuItem, "seriesPreviousSeriesReviewerToolStripMenuItem");
            this.seriesPreviousSeriesReviewerToolStripMenuItem.UserData = null;
            this.seriesPreviousSeriesReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationPrevSeriesCycleReviewerToolStripButton_Click);
            // 
            // seriesNextSeriesReviewerToolStripMenuItem
            // 
            this.seriesNextSeriesReviewerToolStripMenuItem.Name = "seriesNextSeriesReviewerToolStripMenuItem";
            this.seriesNextSeriesReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesNextSeriesReviewerToolStripMenuItem, "seriesNextSeriesReviewerToolStripMenuItem");
            this.seriesNextSeriesReviewerToolStripMenuItem.UserData = null;
            this.seriesNextSeriesReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationNextSeriesCycleReviewerToolStripButton_Click);
            // 
            // seriesAddNextSeriesReviewerToolStripMenuItem
            // 
            this.seriesAddNextSeriesReviewerToolStripMenuItem.Name = "seriesAddNextSeriesReviewerToolStripMenuItem";
            resources.ApplyResources(this.seriesAddNextSeriesReviewerToolStripMenuItem, "seriesAddNextSeriesReviewerToolStripMenuItem");
            this.seriesAddNextSeriesReviewerToolStripMenuItem.UserData = null;
            this.seriesAddNextSeriesReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationNextSeriesReviewerToolStripButton_Click);
            // 
            // seriesReviewerToolStripSeperator2
            // 
            this.seriesReviewerToolStripSeperator2.Name = "seriesReviewerToolStripSeperator2";
            resources.ApplyResources(this.seriesReviewerToolStripSeperator2, "seriesReviewerToolStripSeperator2");
            // 
            // seriesOverlaysReviewerToolStripMenuItem
            // 
            this.seriesOverlaysReviewerToolStripMenuItem.Name = "seriesOverlaysReviewerToolStripMenuItem";
            this.seriesOverlaysReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.seriesOverlaysReviewerToolStripMenuItem, "seriesOverlaysReviewerToolStripMenuItem");
            this.seriesOverlaysReviewerToolStripMenuItem.UserData = null;
            this.seriesOverlaysReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayOverlaysReviewerToolStripButton_Click);
            // 
            // imageReviewerToolStripMenuItem
            // 
            this.imageReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageSeriesLayoutReviewerToolStripMenuItem,
            this.imageReviewerToolStripSeperator1,
            this.imageFirstImageReviewerToolStripMenuItem,
            this.imagePreviousImageReviewerToolStripMenuItem,
            this.imageNextImageReviewerToolStripMenuItem,
            this.imageLastImageReviewerToolStripMenuItem,
            this.imageReviewerToolStripSeperator2,
            this.imageWindowingPresetsReviewerToolStripMenuItem,
            this.imageFlipRotateReviewerToolStripMenuItem,
            this.imageInvertReviewerToolStripMenuItem,
            this.imageZoomReviewerToolStripMenuItem,
            this.imageResetReviewerToolStripMenuItem});
            this.imageReviewerToolStripMenuItem.Name = "imageReviewerToolStripMenuItem";
            this.imageReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageReviewerToolStripMenuItem, "imageReviewerToolStripMenuItem");
            this.imageReviewerToolStripMenuItem.UserData = null;
            // 
            // imageSeriesLayoutReviewerToolStripMenuItem
            // 
            this.imageSeriesLayoutReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageSeriesLayout1x1ReviewerToolStripMenuItem,
            this.imageSeriesLayout1x2ReviewerToolStripMenuItem,
            this.imageSeriesLayout2x1ReviewerToolStripMenuItem,
            this.imageSeriesLayout2x2ReviewerToolStripMenuItem});
            this.imageSeriesLayoutReviewerToolStripMenuItem.Name = "imageSeriesLayoutReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageSeriesLayoutReviewerToolStripMenuItem, "imageSeriesLayoutReviewerToolStripMenuItem");
            this.imageSeriesLayoutReviewerToolStripMenuItem.UserData = null;
            // 
            // imageSeriesLayout1x1ReviewerToolStripMenuItem
            // 
            this.imageSeriesLayout1x1ReviewerToolStripMenuItem.Name = "imageSeriesLayout1x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageSeriesLayout1x1ReviewerToolStripMenuItem, "imageSeriesLayout1x1ReviewerToolStripMenuItem");
            this.imageSeriesLayout1x1ReviewerToolStripMenuItem.UserData = null;
            this.imageSeriesLayout1x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout1x1ReviewerToolStripMenuItem_Click);
            // 
            // imageSeriesLayout1x2ReviewerToolStripMenuItem
            // 
            this.imageSeriesLayout1x2ReviewerToolStripMenuItem.Name = "imageSeriesLayout1x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageSeriesLayout1x2ReviewerToolStripMenuItem, "imageSeriesLayout1x2ReviewerToolStripMenuItem");
            this.imageSeriesLayout1x2ReviewerToolStripMenuItem.UserData = null;
            this.imageSeriesLayout1x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout1x2ReviewerToolStripMenuItem_Click);
            // 
            // imageSeriesLayout2x1ReviewerToolStripMenuItem
            // 
            this.imageSeriesLayout2x1ReviewerToolStripMenuItem.Name = "imageSeriesLayout2x1ReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageSeriesLayout2x1ReviewerToolStripMenuItem, "imageSeriesLayout2x1ReviewerToolStripMenuItem");
            this.imageSeriesLayout2x1ReviewerToolStripMenuItem.UserData = null;
            this.imageSeriesLayout2x1ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout2x1ReviewerToolStripMenuItem_Click);
            // 
            // imageSeriesLayout2x2ReviewerToolStripMenuItem
            // 
            this.imageSeriesLayout2x2ReviewerToolStripMenuItem.Name = "imageSeriesLayout2x2ReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageSeriesLayout2x2ReviewerToolStripMenuItem, "imageSeriesLayout2x2ReviewerToolStripMenuItem");
            this.imageSeriesLayout2x2ReviewerToolStripMenuItem.UserData = null;
            this.imageSeriesLayout2x2ReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayLayout2x2ReviewerToolStripMenuItem_Click);
            // 
            // imageReviewerToolStripSeperator1
            // 
            this.imageReviewerToolStripSeperator1.Name = "imageReviewerToolStripSeperator1";
            resources.ApplyResources(this.imageReviewerToolStripSeperator1, "imageReviewerToolStripSeperator1");
            // 
            // imageFirstImageReviewerToolStripMenuItem
            // 
            this.imageFirstImageReviewerToolStripMenuItem.Name = "imageFirstImageReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageFirstImageReviewerToolStripMenuItem, "imageFirstImageReviewerToolStripMenuItem");
            this.imageFirstImageReviewerToolStripMenuItem.UserData = null;
            this.imageFirstImageReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationFirstImageReviewerToolStripButton_Click);
            // 
            // imagePreviousImageReviewerToolStripMenuItem
            // 
            this.imagePreviousImageReviewerToolStripMenuItem.Name = "imagePreviousImageReviewerToolStripMenuItem";
            resources.ApplyResources(this.imagePreviousImageReviewerToolStripMenuItem, "imagePreviousImageReviewerToolStripMenuItem");
            this.imagePreviousImageReviewerToolStripMenuItem.UserData = null;
            this.imagePreviousImageReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationPrevImageReviewerToolStripButton_Click);
            // 
            // imageNextImageReviewerToolStripMenuItem
            // 
            this.imageNextImageReviewerToolStripMenuItem.Name = "imageNextImageReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageNextImageReviewerToolStripMenuItem, "imageNextImageReviewerToolStripMenuItem");
            this.imageNextImageReviewerToolStripMenuItem.UserData = null;
            this.imageNextImageReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationNextImageReviewerToolStripButton_Click);
            // 
            // imageLastImageReviewerToolStripMenuItem
            // 
            this.imageLastImageReviewerToolStripMenuItem.Name = "imageLastImageReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageLastImageReviewerToolStripMenuItem, "imageLastImageReviewerToolStripMenuItem");
            this.imageLastImageReviewerToolStripMenuItem.UserData = null;
            this.imageLastImageReviewerToolStripMenuItem.Click += new System.EventHandler(this.navigationLastImageReviewerToolStripButton_Click);
            // 
            // imageReviewerToolStripSeperator2
            // 
            this.imageReviewerToolStripSeperator2.Name = "imageReviewerToolStripSeperator2";
            resources.ApplyResources(this.imageReviewerToolStripSeperator2, "imageReviewerToolStripSeperator2");
            // 
            // imageWindowingPresetsReviewerToolStripMenuItem
            // 
            this.imageWindowingPresetsReviewerToolStripMenuItem.Name = "imageWindowingPresetsReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageWindowingPresetsReviewerToolStripMenuItem, "imageWindowingPresetsReviewerToolStripMenuItem");
            this.imageWindowingPresetsReviewerToolStripMenuItem.UserData = null;
            this.imageWindowingPresetsReviewerToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.displayWindowingPresetReviewerToolStripDropDownButton_DropDownItemClicked);
            // 
            // imageFlipRotateReviewerToolStripMenuItem
            // 
            this.imageFlipRotateReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem,
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem,
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem,
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem});
            this.imageFlipRotateReviewerToolStripMenuItem.Name = "imageFlipRotateReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageFlipRotateReviewerToolStripMenuItem, "imageFlipRotateReviewerToolStripMenuItem");
            this.imageFlipRotateReviewerToolStripMenuItem.UserData = null;
            // 
            // imageFlipRotateRotateLeftReviewerToolStripMenuItem
            // 
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem.Name = "imageFlipRotateRotateLeftReviewerToolStripMenuItem";
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageFlipRotateRotateLeftReviewerToolStripMenuItem, "imageFlipRotateRotateLeftReviewerToolStripMenuItem");
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem.UserData = null;
            this.imageFlipRotateRotateLeftReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayRotateLeftReviewerToolStripButton_Click);
            // 
            // imageFlipRotateRotateRightReviewerToolStripMenuItem
            // 
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem.Name = "imageFlipRotateRotateRightReviewerToolStripMenuItem";
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageFlipRotateRotateRightReviewerToolStripMenuItem, "imageFlipRotateRotateRightReviewerToolStripMenuItem");
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem.UserData = null;
            this.imageFlipRotateRotateRightReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayRotateRightReviewerToolStripButton_Click);
            // 
            // imageFlipRotateFlipHorizontalReviewerToolStripMenuItem
            // 
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem.Name = "imageFlipRotateFlipHorizontalReviewerToolStripMenuItem";
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem, "imageFlipRotateFlipHorizontalReviewerToolStripMenuItem");
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem.UserData = null;
            this.imageFlipRotateFlipHorizontalReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayFlipHorizontalReviewerToolStripButton_Click);
            // 
            // imageFlipRotateFlipVerticalReviewerToolStripMenuItem
            // 
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem.Name = "imageFlipRotateFlipVerticalReviewerToolStripMenuItem";
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem, "imageFlipRotateFlipVerticalReviewerToolStripMenuItem");
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem.UserData = null;
            this.imageFlipRotateFlipVerticalReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayFlipVerticalReviewerToolStripButton_Click);
            // 
            // imageInvertReviewerToolStripMenuItem
            // 
            this.imageInvertReviewerToolStripMenuItem.Name = "imageInvertReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageInvertReviewerToolStripMenuItem, "imageInvertReviewerToolStripMenuItem");
            this.imageInvertReviewerToolStripMenuItem.UserData = null;
            this.imageInvertReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayInvertColorsReviewerToolStripButton_Click);
            // 
            // imageZoomReviewerToolStripMenuItem
            // 
            this.imageZoomReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageZoomFitToWindowReviewerToolStripMenuItem,
            this.imageZoomOriginalSizeReviewerToolStripMenuItem,
            this.imageZoomReviewerToolStripSeperator1,
            this.imageZoomInReviewerToolStripMenuItem,
            this.imageZoomOutReviewerToolStripMenuItem,
            this.imageZoomReviewerToolStripSeperator2,
            this.imageZoom100ReviewerToolStripMenuItem,
            this.imageZoom200ReviewerToolStripMenuItem,
            this.imageZoom400ReviewerToolStripMenuItem,
            this.imageZoom800ReviewerToolStripMenuItem});
            this.imageZoomReviewerToolStripMenuItem.Name = "imageZoomReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageZoomReviewerToolStripMenuItem, "imageZoomReviewerToolStripMenuItem");
            this.imageZoomReviewerToolStripMenuItem.UserData = null;
            // 
            // imageZoomFitToWindowReviewerToolStripMenuItem
            // 
            this.imageZoomFitToWindowReviewerToolStripMenuItem.Name = "imageZoomFitToWindowReviewerToolStripMenuItem";
            this.imageZoomFitToWindowReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomFitToWindowReviewerToolStripMenuItem, "imageZoomFitToWindowReviewerToolStripMenuItem");
            this.imageZoomFitToWindowReviewerToolStripMenuItem.UserData = null;
            this.imageZoomFitToWindowReviewerToolStripMenuItem.Click += new System.EventHandler(this.scaleFitToWindowReviewerToolStripButton_Click);
            // 
            // imageZoomOriginalSizeReviewerToolStripMenuItem
            // 
            this.imageZoomOriginalSizeReviewerToolStripMenuItem.Name = "imageZoomOriginalSizeReviewerToolStripMenuItem";
            this.imageZoomOriginalSizeReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomOriginalSizeReviewerToolStripMenuItem, "imageZoomOriginalSizeReviewerToolStripMenuItem");
            this.imageZoomOriginalSizeReviewerToolStripMenuItem.UserData = null;
            this.imageZoomOriginalSizeReviewerToolStripMenuItem.Click += new System.EventHandler(this.scaleOriginalSizeReviewerToolStripButton_Click);
            // 
            // imageZoomReviewerToolStripSeperator1
            // 
            this.imageZoomReviewerToolStripSeperator1.Name = "imageZoomReviewerToolStripSeperator1";
            this.imageZoomReviewerToolStripSeperator1.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomReviewerToolStripSeperator1, "imageZoomReviewerToolStripSeperator1");
            // 
            // imageZoomInReviewerToolStripMenuItem
            // 
            this.imageZoomInReviewerToolStripMenuItem.Name = "imageZoomInReviewerToolStripMenuItem";
            this.imageZoomInReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomInReviewerToolStripMenuItem, "imageZoomInReviewerToolStripMenuItem");
            this.imageZoomInReviewerToolStripMenuItem.UserData = null;
            this.imageZoomInReviewerToolStripMenuItem.Click += new System.EventHandler(this.scaleZoomInReviewerToolStripButton_Click);
            // 
            // imageZoomOutReviewerToolStripMenuItem
            // 
            this.imageZoomOutReviewerToolStripMenuItem.Name = "imageZoomOutReviewerToolStripMenuItem";
            this.imageZoomOutReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomOutReviewerToolStripMenuItem, "imageZoomOutReviewerToolStripMenuItem");
            this.imageZoomOutReviewerToolStripMenuItem.UserData = null;
            this.imageZoomOutReviewerToolStripMenuItem.Click += new System.EventHandler(this.scaleZoomOutReviewerToolStripButton_Click);
            // 
            // imageZoomReviewerToolStripSeperator2
            // 
            this.imageZoomReviewerToolStripSeperator2.Name = "imageZoomReviewerToolStripSeperator2";
            this.imageZoomReviewerToolStripSeperator2.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoomReviewerToolStripSeperator2, "imageZoomReviewerToolStripSeperator2");
            // 
            // imageZoom100ReviewerToolStripMenuItem
            // 
            this.imageZoom100ReviewerToolStripMenuItem.Name = "imageZoom100ReviewerToolStripMenuItem";
            this.imageZoom100ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoom100ReviewerToolStripMenuItem, "imageZoom100ReviewerToolStripMenuItem");
            this.imageZoom100ReviewerToolStripMenuItem.UserData = null;
            this.imageZoom100ReviewerToolStripMenuItem.Click += new System.EventHandler(this.imageZoom100ReviewerToolStripMenuItem_Click);
            // 
            // imageZoom200ReviewerToolStripMenuItem
            // 
            this.imageZoom200ReviewerToolStripMenuItem.Name = "imageZoom200ReviewerToolStripMenuItem";
            this.imageZoom200ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoom200ReviewerToolStripMenuItem, "imageZoom200ReviewerToolStripMenuItem");
            this.imageZoom200ReviewerToolStripMenuItem.UserData = null;
            this.imageZoom200ReviewerToolStripMenuItem.Click += new System.EventHandler(this.imageZoom200ReviewerToolStripMenuItem_Click);
            // 
            // imageZoom400ReviewerToolStripMenuItem
            // 
            this.imageZoom400ReviewerToolStripMenuItem.Name = "imageZoom400ReviewerToolStripMenuItem";
            this.imageZoom400ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoom400ReviewerToolStripMenuItem, "imageZoom400ReviewerToolStripMenuItem");
            this.imageZoom400ReviewerToolStripMenuItem.UserData = null;
            this.imageZoom400ReviewerToolStripMenuItem.Click += new System.EventHandler(this.imageZoom400ReviewerToolStripMenuItem_Click);
            // 
            // imageZoom800ReviewerToolStripMenuItem
            // 
            this.imageZoom800ReviewerToolStripMenuItem.Name = "imageZoom800ReviewerToolStripMenuItem";
            this.imageZoom800ReviewerToolStripMenuItem.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
            resources.ApplyResources(this.imageZoom800ReviewerToolStripMenuItem, "imageZoom800ReviewerToolStripMenuItem");
            this.imageZoom800ReviewerToolStripMenuItem.UserData = null;
            this.imageZoom800ReviewerToolStripMenuItem.Click += new System.EventHandler(this.imageZoom800ReviewerToolStripMenuItem_Click);
            // 
            // imageResetReviewerToolStripMenuItem
            // 
            this.imageResetReviewerToolStripMenuItem.Name = "imageResetReviewerToolStripMenuItem";
            resources.ApplyResources(this.imageResetReviewerToolStripMenuItem, "imageResetReviewerToolStripMenuItem");
            this.imageResetReviewerToolStripMenuItem.UserData = null;
            this.imageResetReviewerToolStripMenuItem.Click += new System.EventHandler(this.displayResetImageReviewerToolStripButton_Click);
            // 
            // helpReviewerToolStripMenuItem
            // 
            this.helpReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersGuideReviewerToolStripMenuItem,
            this.contentsReviewerToolStripMenuItem,
            this.aboutReviewerToolStripMenuItem,
            this.helpReviewerToolStripSeperator1,
            this.activationReviewerToolStripMenuItem});
            this.helpReviewerToolStripMenuItem.Name = "helpReviewerToolStripMenuItem";
            resources.ApplyResources(this.helpReviewerToolStripMenuItem, "helpReviewerToolStripMenuItem");
            this.helpReviewerToolStripMenuItem.UserData = null;
            // 
            // usersGuideReviewerToolStripMenuItem
            // 
            this.usersGuideReviewerToolStripMenuItem.Name = "usersGuideReviewerToolStripMenuItem";
            resources.ApplyResources(this.usersGuideReviewerToolStripMenuItem, "usersGuideReviewerToolStripMenuItem");
            this.usersGuideReviewerToolStripMenuItem.UserData = null;
            this.usersGuideReviewerToolStripMenuItem.Click += new System.EventHandler(this.usersGuideReviewerToolStripMenuItem_Click);
            // 
            // contentsReviewerToolStripMenuItem
            // 
            resources.ApplyResources(this.contentsReviewerToolStripMenuItem, "contentsReviewerToolStripMenuItem");
            this.contentsReviewerToolStripMenuItem.Name = "contentsReviewerToolStripMenuItem";
            this.contentsReviewerToolStripMenuItem.UserData = null;
            this.contentsReviewerToolStripMenuItem.Click += new System.EventHandler(this.contentsReviewerToolStripMenuItem_Click);
            // 
            // aboutReviewerToolStripMenuItem
            // 
            this.aboutReviewerToolStripMenuItem.Name = "aboutReviewerToolStripMenuItem";
            resources.ApplyResources(this.aboutReviewerToolStripMenuItem, "aboutReviewerToolStripMenuItem");
            this.aboutReviewerToolStripMenuItem.UserData = null;
            this.aboutReviewerToolStripMenuItem.Click += new System.EventHandler(this.aboutReviewerToolStripMenuItem_Click);
            // 
            // helpReviewerToolStripSeperator1
            // 
            this.helpReviewerToolStripSeperator1.Name = "helpReviewerToolStripSeperator1";
            resources.ApplyResources(this.helpReviewerToolStripSeperator1, "helpReviewerToolStripSeperator1");
            // 
            // activationReviewerToolStripMenuItem
            // 
            this.activationReviewerToolStripMenuItem.Name = "activationReviewerToolStripMenuItem";
            resources.ApplyResources(this.activationReviewerToolStripMenuItem, "activationReviewerToolStripMenuItem");
            this.activationReviewerToolStripMenuItem.UserData = null;
            this.activationReviewerToolStripMenuItem.Click += new System.EventHandler(this.activationReviewerToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(this.mainReviewerMenuStrip);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.studyContainer)).EndInit();
            this.seriesScaleReviewerToolStrip.ResumeLayout(false);
            this.seriesScaleReviewerToolStrip.PerformLayout();
            this.standardReviewerToolStrip.ResumeLayout(false);
            this.standardReviewerToolStrip.PerformLayout();
            this.cineReviewerToolStrip.ResumeLayout(false);
            this.cineReviewerToolStrip.PerformLayout();
            this.studyReviewerToolStrip.ResumeLayout(false);
            this.studyReviewerToolStrip.PerformLayout();
            this.seriesFunctionsReviewerToolStrip.ResumeLayout(false);
            this.seriesFunctionsReviewerToolStrip.PerformLayout();
            this.navigationReviewerToolStrip.ResumeLayout(false);
            this.navigationReviewerToolStrip.PerformLayout();
            this.seriesDisplayReviewerToolStrip.ResumeLayout(false);
            this.seriesDisplayReviewerToolStrip.PerformLayout();
            this.mainReviewerMenuStrip.ResumeLayout(false);
            this.mainReviewerMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
