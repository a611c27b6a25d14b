/*
 * Turns the main window's menu and toolbar clicks into actions, most of them one call on
 * studyContainer that sets zoom, the mouse tool, layouts, reference lines, window level,
 * orientation or cine playback. Most handlers wrap their work in a try block and pass any
 * exception to HandleException with their own name; the user's guide handler shows a message box
 * instead. Tool and display buttons read their Checked state as the state before the click, so a
 * checked button switches its feature off. The toolbar menu items change a strip's visibility and
 * then call updateToolBarMenuCheckboxes, which rebuilds the top toolbar panel from the visible
 * strips and copies visibility into the check marks. When the window is not yet shown, that method
 * sets the check marks from a one-shot Shown handler instead.
 */
using System;
using StudyView = Reviewer.Controls.StudyView;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using LorbeRio.Common;
using Reviewer.Common;
using Reviewer.Common.IOD;
using LorbeRio.Display;
using System.Diagnostics;
using Reviewer.Common.Utility;
using Reviewer.Configuration.User;
using Reviewer.Controls;
using Reviewer.Controls.StudyView;
using Reviewer.Configuration;
using System.Windows;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Reviewer
{
    public partial class MainForm : ReviewerForm
    {
        /// <summary>
        /// Each click handler here does its work inside try and reports a failure through
        /// HandleException, so an error in one command doesn't escape the UI event loop.
        /// </summary>
        private void seMonitorReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                showSeMonitorWindow();
            }
            catch (Exception ex)
            {
                // The string passed is the handler's own name, so HandleException can tell which
                // command failed; it is a literal and must be changed by hand if the method is
                // renamed.
                HandleException("seMonitorReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same wrap-and-report shape as the handler above, calling the other monitor window
        /// method.
        /// </summary>
        private void sonyMonitorReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                showSonyMonitorWindow();
            }
            catch (Exception ex)
            {
                HandleException("sonyMonitorReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Toggles one toolbar. The menu item's Checked is read as the current state: checked means
        /// shown, so the strip is hidden, and the other way round.
        /// </summary>
        private void toolbarsStandardReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With the item checked, Visible becomes false; with it unchecked, Visible becomes
                // true. The item's own Checked is not changed here.
                standardReviewerToolStrip.Visible = !toolbarsStandardReviewerToolStripMenuItem.Checked;
                // This puts the strip into or out of the top panel and copies each strip's Visible
                // back into the check marks, so the item just clicked now agrees with its strip.
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsStandardReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle as the standard toolbar handler, for the cine strip.
        /// </summary>
        private void toolbarsSeriesCineReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                cineReviewerToolStrip.Visible = !toolbarsSeriesCineReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsSeriesCineReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle for the series functions strip.
        /// </summary>
        private void toolbarsSeriesFunctionsReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                seriesFunctionsReviewerToolStrip.Visible = !toolbarsSeriesFunctionsReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsSeriesFunctionsReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle for the series scale strip.
        /// </summary>
        private void toolbarsSeriesScaleReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                seriesScaleReviewerToolStrip.Visible = !toolbarsSeriesScaleReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsSeriesScaleReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle for the series display strip.
        /// </summary>
        private void toolbarsSeriesDisplayReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                seriesDisplayReviewerToolStrip.Visible = !toolbarsSeriesDisplayReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsSeriesDisplayReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle for the study strip.
        /// </summary>
        private void toolbarsStudyReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyReviewerToolStrip.Visible = !toolbarsStudyReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsStudyReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same toggle for the navigation strip.
        /// </summary>
        private void toolbarsNavigationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                navigationReviewerToolStrip.Visible = !toolbarsNavigationReviewerToolStripMenuItem.Checked;
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsNavigationReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Shows all seven strips that toolStrips lists, and marks every toolbar entry in the user
        /// configuration as visible too.
        /// </summary>
        private void toolbarsShowAllReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                standardReviewerToolStrip.Visible = true;
                cineReviewerToolStrip.Visible = true;
                seriesFunctionsReviewerToolStrip.Visible = true;
                seriesScaleReviewerToolStrip.Visible = true;
                seriesDisplayReviewerToolStrip.Visible = true;
                studyReviewerToolStrip.Visible = true;
                navigationReviewerToolStrip.Visible = true;
                // The user configuration keeps its own visibility flag for each toolbar, so this
                // loop sets each flag to match the strips shown above.
                foreach (ReviewerToolstripConfiguration curToolstrip in ConfigurationManager.UserConfig.Toolstrips)
                {
                    curToolstrip.Visible = true;
                }
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsShowAllReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Hides every toolbar through the user configuration, not by setting each strip's Visible
        /// as Show all does.
        /// </summary>
        private void toolbarsHideAllReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving first records the strips' current positions, so the reload below works
                // from those positions with only the visibility flags changed.
                saveToolStripLocations();
                // Every configured toolbar is marked hidden before the configuration is read back.
                foreach (ReviewerToolstripConfiguration curToolstrip in ConfigurationManager.UserConfig.Toolstrips)
                {
                    curToolstrip.Visible = false;
                }
                // The top panel's layout is suspended while the configuration is applied, so the
                // panel is laid out once after all strips are updated instead of once for each
                // strip.
                toolStripContainer.TopToolStripPanel.SuspendLayout();
                loadToolStripLocations();
                toolStripContainer.TopToolStripPanel.ResumeLayout();
                // This runs after the reload, so the panel and the check marks follow the strips'
                // visibility as it now stands.
                updateToolBarMenuCheckboxes();
            }
            catch (Exception ex)
            {
                HandleException("toolbarsShowAllReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Hides every docked window. Nothing happens when there is no docking manager.
        /// </summary>
        private void hideAllWindowsReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A null dockingManager is skipped, so this item does nothing in that state.
                if (dockingManager != null)
                    dockingManager.HideAllContents();
            }
            catch (Exception ex)
            {
                HandleException("hideAllWindowsReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Shows the activation dialog as a modal child of this window; the using block disposes it
        /// when the dialog closes.
        /// </summary>
        private void activationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (ActivationForm frm = new ActivationForm())
                {
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HandleException("activationReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void contentsReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the about box modally, owned by this window, and disposes it afterwards.
        /// </summary>
        private void aboutReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (AboutForm frm = new AboutForm())
                {
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HandleException("aboutReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Looks for a user's guide under the content root and opens the first one found. The files
        /// are checked in a fixed order, from the embedded guide to the quick steps file.
        /// </summary>
        private void usersGuideReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string root = ConfigurationManager.GetContentRootPath();

                // The first existing file wins. If both the embedded guide and the CD guide are
                // present, only the embedded one opens and the rest of the chain is skipped.
                if (File.Exists(Path.Combine(root, EmbeddedUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, EmbeddedUserGuideFileName));
                else if (File.Exists(Path.Combine(root, EMRUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, EMRUserGuideFileName));
                else if (File.Exists(Path.Combine(root, CDUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, CDUserGuideFileName));
                else if (File.Exists(Path.Combine(root, AdminUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, AdminUserGuideFileName));
                else if (File.Exists(Path.Combine(root, TwoDicomUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, TwoDicomUserGuideFileName));
                else if (File.Exists(Path.Combine(root, RScanUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, RScanUserGuideFileName));
                else if (File.Exists(Path.Combine(root, ImporterUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, ImporterUserGuideFileName));
                else if (File.Exists(Path.Combine(root, MDUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, MDUserGuideFileName));
                else if (File.Exists(Path.Combine(root, OBUserGuideFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, OBUserGuideFileName));
                else if (File.Exists(Path.Combine(root, QuickStepsFileName)))
                    System.Diagnostics.Process.Start(Path.Combine(root, QuickStepsFileName));
                else
                    System.Windows.Forms.MessageBox.Show("Could not find user's guide", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Could not open user's guide", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets an absolute zoom of 1.0 for 100%. The 200, 400 and 800 items below pass 2.0, 4.0
        /// and 8.0 to the same call.
        /// </summary>
        private void imageZoom100ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // ScaleTypes.Absolute takes the factor as the zoom itself and not as a change from
                // the current zoom.
                studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.Absolute, 1.0);
            }
            catch (Exception ex)
            {
                HandleException("imageZoom100ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void imageZoom200ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.Absolute, 2.0);
            }
            catch (Exception ex)
            {
                HandleException("imageZoom200ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void imageZoom400ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.Absolute, 4.0);
            }
            catch (Exception ex)
            {
                HandleException("imageZoom400ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void imageZoom800ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.Absolute, 8.0);
            }
            catch (Exception ex)
            {
                HandleException("imageZoom800ReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Opens the study explorer. The View menu's study explorer item calls this same handler.
        /// </summary>
        private void standardStudyExplorerReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                showStudyExplorer();
            }
            catch (Exception ex)
            {
                HandleException("standardStudyExplorerReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Opens the configuration form and reports any failure to HandleException.
        /// </summary>
        private void standardConfigurationReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                showConfigurationForm();
            }
            catch (Exception ex)
            {
                HandleException("standardConfigurationReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// One button serves as both log in and log out: if an admin is signed in, the click signs
        /// out; otherwise it opens the login form.
        /// </summary>
        private void standardLoginReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppInfo.AdminAuthenticated)
                    AppInfo.AdminAuthenticated = false;
                else
                    showLoginForm();
                // Runs on both branches, so buttons that depend on authentication follow the
                // outcome, including a login form that was cancelled.
                updateButtonsBasedOnAuthentication();
            }
            catch (Exception ex)
            {
                HandleException("standardLoginReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Returns at once when no study is current. Otherwise it gathers every study open in
        /// studyContainer into a local list.
        /// </summary>
        private void standardExportReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (_currentReviewerStudy == null) return;
                List<ReviewerStudy> exportStudies = new List<ReviewerStudy>();
                foreach (ReviewerStudy curStudy in studyContainer.Studies)
                {
                    exportStudies.Add(curStudy);
                }
            }
            catch (Exception ex)
            {
                HandleException("standardExportReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Returns the mouse to plain selection. It doesn't read any Checked state, so a second
        /// click again gives None.
        /// </summary>
        private void functionsSelectorReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The container's default mode is set first, then every current image viewer, the
                // same order each tool handler below uses.
                studyContainer.DefaultInteractionMode = StudyView.InteractionModes.None;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, StudyView.InteractionModes.None);
            }
            catch (Exception ex)
            {
                HandleException("functionsSelectorReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// A checked magnify button means the tool is on, so the click sets None; an unchecked
        /// button sets MagnifyingGlass.
        /// </summary>
        private void functionsMagnifyReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsMagnifyReviewerToolStripButton.Checked)
                    newMode = StudyView.InteractionModes.MagnifyingGlass;
                // The default mode and the viewers' modes get the same value, so they agree after
                // the click.
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsMagnifyReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// The same on/off rule as magnify, switching between None and Move.
        /// </summary>
        private void funcitonsMoveReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsMoveReviewerToolStripButton.Checked)
                    newMode = StudyView.InteractionModes.Move;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("funcitonsMoveReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// The same on/off rule, switching between None and WindowLevel.
        /// </summary>
        private void functionsWindowingReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsWindowingReviewerToolStripButton.Checked)
                    newMode = StudyView.InteractionModes.WindowLevel;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsWindowingReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Annotation tools follow the same rule. A checked line item gives None; an unchecked one
        /// gives DrawLine.
        /// </summary>
        private void functionsAnnotationsLineReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationsLineReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawLine;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsLineReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same rule for the circle tool, DrawCircle.
        /// </summary>
        private void functionsAnnotationsCircleReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationsCircleReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawCircle;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsCircleReviewerToolStripMenuItem_Click", ex);
            }
        }
        
        /// <summary>
        /// The same rule for the ellipse tool, DrawEllipse.
        /// </summary>
        private void functionsAnnotationElipseReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationElipseReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawEllipse;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationElipseReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same rule for the rectangle tool, DrawRectangle.
        /// </summary>
        private void functionsAnnotationsRectangleReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationsRectangleReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawRectangle;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsRectangleReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same rule for the Cobb's angle tool, DrawCobbsAngle.
        /// </summary>
        private void functionsAnnotationsCobbsAngleReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawCobbsAngle;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsCobbsAngleReviewerToolStripMenuItem_Click", ex);
            }
        }
        
        /// <summary>
        /// The same rule for the region of interest tool, DrawRegionOfInterest.
        /// </summary>
        private void functionsAnnotationsRoiReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsAnnotationsRoiReviewerToolStripMenuItem.Checked)
                    newMode = StudyView.InteractionModes.DrawRegionOfInterest;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsRoiReviewerToolStripMenuItem_Click", ex);
            }
        }
        
        /// <summary>
        /// Clears annotations in the active study only. It leaves the current interaction mode as
        /// it is.
        /// </summary>
        private void functionsAnnotationsClearAllReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.ClearAnnotations_ActiveStudy();
            }
            catch (Exception ex)
            {
                HandleException("functionsAnnotationsClearAllReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// The same on/off rule for the density tool, switching between None and Density.
        /// </summary>
        private void functionsDensityReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.InteractionModes newMode = StudyView.InteractionModes.None;
                if (!functionsDensityReviewerToolStripButton.Checked)
                    newMode = StudyView.InteractionModes.Density;
                studyContainer.DefaultInteractionMode = newMode;
                studyContainer.SetInteractionMode_AllImageViewers(StudyView.SetFlags.None, newMode);
            }
            catch (Exception ex)
            {
                HandleException("functionsDensityReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Opens the structured report window for the current study, if that study has any reports.
        /// </summary>
        private void studyReportsReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the field into a local once, so the null check, the count check and the
                // form all use the same study even if the field changes.
                ReviewerStudy currentReviewerStudy = _currentReviewerStudy;
                if (currentReviewerStudy == null) return;
                // A study with no reports returns without any message.
                if (currentReviewerStudy.Reports.Count < 1) return;
                SRForm srForm = new SRForm(this, currentReviewerStudy);
                // Show with this form as owner opens a modeless window, so the user can keep
                // working in the main window while it is open.
                srForm.Show(this);
            }
            catch (Exception ex)
            {
                HandleException("studyReportsReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Reference lines for the active study. The four items pass Off, Displayed, RangeDisplayed
        /// and AllDisplayed, each applied at once.
        /// </summary>
        private void studyRefLinesNoneReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetReferenceLineMode_ActiveStudy(StudyView.SetFlags.UpdateImmediately, StudyView.ReferenceLineModes.Off);
            }
            catch (Exception ex)
            {
                HandleException("studyRefLinesNoneReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void studyRefLinesSelectedReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetReferenceLineMode_ActiveStudy(StudyView.SetFlags.UpdateImmediately, StudyView.ReferenceLineModes.Displayed);
            }
            catch (Exception ex)
            {
                HandleException("studyRefLinesSelectedReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void studyRefLinesRangeReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetReferenceLineMode_ActiveStudy(StudyView.SetFlags.UpdateImmediately, StudyView.ReferenceLineModes.RangeDisplayed);
            }
            catch (Exception ex)
            {
                HandleException("studyRefLinesRangeReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void studyRefLinesAllReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetReferenceLineMode_ActiveStudy(StudyView.SetFlags.UpdateImmediately, StudyView.ReferenceLineModes.AllDisplayed);
            }
            catch (Exception ex)
            {
                HandleException("studyRefLinesAllReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Study layout items pass the two numbers from their names to SetStudyLayout_ActiveStudy
        /// in the same order: 1x2 passes 1 and 2, 2x1 passes 2 and 1.
        /// </summary>
        private void studyLayout1x1ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetStudyLayout_ActiveStudy(StudyView.SetFlags.UpdateImmediately, 1, 1);
            }
            catch (Exception ex)
            {
                HandleException("studyLayout1x1ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void studyLayout1x2ReviewerToolStripenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetStudyLayout_ActiveStudy(StudyView.SetFlags.UpdateImmediately, 1, 2);
            }
            catch (Exception ex)
            {
                HandleException("studyLayout1x2ReviewerToolStripenuItem_Click", ex);
            }
        }

        private void studyLayout2x1ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetStudyLayout_ActiveStudy(StudyView.SetFlags.UpdateImmediately, 2, 1);
            }
            catch (Exception ex)
            {
                HandleException("studyLayout2x1ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void studyLayout2x2ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetStudyLayout_ActiveStudy(StudyView.SetFlags.UpdateImmediately, 2, 2);
            }
            catch (Exception ex)
            {
                HandleException("studyLayout2x2ReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Overlays follow the toggle rule (checked gives Off, unchecked gives On) and affect only
        /// the active series, not all viewers.
        /// </summary>
        private void displayOverlaysReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.OverlayDisplayModes mode = StudyView.OverlayDisplayModes.Off;
                if (!displayOverlaysReviewerToolStripButton.Checked)
                {
                    mode = StudyView.OverlayDisplayModes.On;
                }
                studyContainer.SetOverlayDisplayMode_ActiveSeries(StudyView.SetFlags.UpdateImmediately, mode);
            }
            catch (Exception ex)
            {
                HandleException("displayOverlaysReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// The same rule for rulers, also for the active series only.
        /// </summary>
        private void displayRulersReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StudyView.RulerDisplayModes mode = StudyView.RulerDisplayModes.Off;
                if (!displayRulersReviewerToolStripButton.Checked)
                {
                    mode = StudyView.RulerDisplayModes.On;
                }
                studyContainer.SetRulerDisplayMode_ActiveSeries(StudyView.SetFlags.UpdateImmediately, mode);
            }
            catch (Exception ex)
            {
                HandleException("displayRulersReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Series layout items change the grid of the active series, while the study layout items
        /// above change the active study's grid; both pass the numbers from the item name in order.
        /// </summary>
        private void displayLayout1x1ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetSeriesLayout_ActiveSeries(StudyView.SetFlags.UpdateImmediately, 1, 1);
            }
            catch (Exception ex)
            {
                HandleException("displayLayout1x1ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void displayLayout1x2ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetSeriesLayout_ActiveSeries(StudyView.SetFlags.UpdateImmediately, 1, 2);
            }
            catch (Exception ex)
            {
                HandleException("displayLayout1x2ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void displayLayout2x1ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetSeriesLayout_ActiveSeries(StudyView.SetFlags.UpdateImmediately, 2, 1);
            }
            catch (Exception ex)
            {
                HandleException("displayLayout2x1ReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void displayLayout2x2ReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetSeriesLayout_ActiveSeries(StudyView.SetFlags.UpdateImmediately, 2, 2);
            }
            catch (Exception ex)
            {
                HandleException("displayLayout2x2ReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Applies the window level preset stored in the clicked item's UserData. The type of that
        /// object decides which call is made.
        /// </summary>
        private void displayWindowingPresetReviewerToolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The cast assumes every item in this drop-down is a ReviewerToolStripMenuItem;
                // any other item throws here and is reported through HandleException.
                ReviewerToolStripMenuItem clickedMenuItem = (ReviewerToolStripMenuItem)e.ClickedItem;
                // A PresetLutDescriptor selects a preset by its Index.
                if (clickedMenuItem.UserData is PresetLutDescriptor)
                {
                    PresetLutDescriptor descriptor = (PresetLutDescriptor)clickedMenuItem.UserData;
                    studyContainer.SetWindowLevelPreset_Synchronized(StudyView.SetFlags.UpdateImmediately, descriptor.Index);
                }
                else if (clickedMenuItem.UserData is WindowPresetConfiguration)
                {
                    // A WindowPresetConfiguration gives an explicit window center and width
                    // instead of an index.
                    WindowPresetConfiguration descriptor = (WindowPresetConfiguration)clickedMenuItem.UserData;
                    studyContainer.SetWindowLevel_Synchronized(StudyView.SetFlags.UpdateImmediately, descriptor.WindowCenter, descriptor.WindowWidth);
                }
                else
                {
                    // Any other UserData type is raised as an error, which the catch below passes
                    // to HandleException.
                    throw new ApplicationException("Internal Error. Invalid UserData class");
                }
            }
            catch (Exception ex)
            {
                HandleException("displayWindowingPresetReviewerToolStripDropDownButton_DropDownItemClicked", ex);
            }
        }

        /// <summary>
        /// No flip state comes from the button. The call takes only flags, so the resulting
        /// orientation depends on the viewer's current state.
        /// </summary>
        private void displayFlipVerticalReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageFlipY_Synchronized(StudyView.SetFlags.UpdateImmediately);
            }
            catch (Exception ex)
            {
                HandleException("displayFlipVerticalReviewerToolStripButton_Click", ex);
            }
        }

        private void displayInvertColorsReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A checked invert button means colors are already inverted, so the click passes
                // false; an unchecked button passes true.
                bool invert = !displayInvertColorsReviewerToolStripButton.Checked;
                studyContainer.SetInvertColors_Synchronized(StudyView.SetFlags.UpdateImmediately, invert);
            }
            catch (Exception ex)
            {
                HandleException("displayInvertColorsReviewerToolStripButton_Click", ex);
            }
        }

        private void displayRotateLeftReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Rotate left passes a negative angle and rotate right passes a positive one, 90
                // degrees either way.
                studyContainer.SetImageRotation_Synchronized(StudyView.SetFlags.UpdateImmediately, -90);
            }
            catch (Exception ex)
            {
                HandleException("displayRotateLeftReviewerToolStripButton_Click", ex);
            }
        }

        private void displayRotateRightReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageRotation_Synchronized(StudyView.SetFlags.UpdateImmediately, 90);
            }
            catch (Exception ex)
            {
                HandleException("displayRotateRightReviewerToolStripButton_Click", ex);
            }
        }

        private void displayFlipHorizontalReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.SetImageFlipX_Synchronized(StudyView.SetFlags.UpdateImmediately);
            }
            catch (Exception ex)
            {
                HandleException("displayFlipHorizontalReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// Resets the image and then brings back scale, centering, window level and color
        /// inversion. Every step uses SetFlags.None instead of the UpdateImmediately used by the
        /// single-setting handlers.
        /// </summary>
        private void displayResetImageReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.Reset_Synchronized(StudyView.SetFlags.None);
                // With no active series viewer, only the reset above is done, and the rest is
                // skipped.
                if (studyContainer.ActiveSeriesViewer == null)
                    return;
                ModalityConfiguration modalityConfig = this.CurrentModalityConfig;
                // With no modality configuration, the scale is left as the reset set it.
                if (modalityConfig != null)
                {
                    // A constrained layout preset fits the image to its viewer; otherwise the
                    // image goes back to its original scale. In both cases the factor argument is
                    // 1.0.
                    if (modalityConfig.LayoutPreset.Constrain)
                        studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.None, StudyView.ScaleTypes.Fit, 1.0);
                    else
                        studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.None, StudyView.ScaleTypes.Original, 1.0);
                }
                studyContainer.SetImageCentered_Synchronized(StudyView.SetFlags.None, true);
                // Index -1 is passed as the preset index here, unlike the menu, which passes a
                // descriptor's Index.
                studyContainer.SetWindowLevelPreset_Synchronized(StudyView.SetFlags.None, -1);
                // Inversion is turned off outright, whatever the invert button shows.
                studyContainer.SetInvertColors_Synchronized(StudyView.SetFlags.None, false);
            }
            catch (Exception ex)
            {
                HandleException("displayResetImageReviewerToolStripButton_Click", ex);
            }
        }
    

        #region Cine, toolbar and menu handlers

        /// <summary>
        /// One button both pauses and resumes; the container chooses which one based on its own
        /// play state.
        /// </summary>
        private void cinePlayPauseReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.CinePauseOrRun();
            }
            catch (Exception ex)
            {
                HandleException("cinePlayPauseReviewerToolStripButton_Click", ex);
            }
        }

        private void cineStopReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop sets the Stopped play mode directly instead of toggling.
                studyContainer.SetCinePlayMode(CinePlayModes.Stopped);
            }
            catch (Exception ex)
            {
                HandleException("cineStopReviewerToolStripButton_Click", ex);
            }
        }

        private void cineDecreaseSpeedReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The speed buttons step the frame rate down or up through the container, which
                // sets the step size.
                studyContainer.CineFramesPerSecDecrease();
            }
            catch (Exception ex)
            {
                HandleException("cineDecreaseSpeedReviewerToolStripButton_Click", ex);
            }
        }

        private void cineIncreaseSpeedReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                studyContainer.CineFramesPerSecIncrease();
            }
            catch (Exception ex)
            {
                HandleException("cineIncreaseSpeedReviewerToolStripButton_Click", ex);
            }
        }

        /// <summary>
        /// The rate button puts the default rate back.
        /// </summary>
        private void cineFpsReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores DefaultTargetFramesPerSecond instead of stepping from the current rate.
                studyContainer.SetCineFramesPerSec(DefaultTargetFramesPerSecond);
            }
            catch (Exception ex)
            {
                HandleException("cineFpsReviewerToolStripButton_Click", ex);
            }
        }

        private void cineLoopBackAndForthReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The loop mode toggle is held by the container, so repeated clicks switch it each
                // time.
                studyContainer.CineLoopModeBackAndForthToggle();
            }
            catch (Exception ex)
            {
                HandleException("cineLoopBackAndForthReviewerToolStripButton_Click", ex);
            }
        }

        private void studyExplorerReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the toolbar button's handler, so a failure here is reported under the button
            // handler's name.
            standardStudyExplorerReviewerToolStripButton_Click(sender, e);
        }

        /// <summary>
        /// Leaving a function tool gives the keyboard back to the images.
        /// </summary>
        private void seriesFunctions_MouseLeave(object sender, EventArgs e)
        {
            // Focus goes back to the images only while this window holds the focus, so leaving a
            // tool never pulls focus away from another window.
            if (this.ContainsFocus)
            {
                studyContainer.Focus();
            }
        }

        /// <summary>
        /// Brings the top toolbar panel and the View > Toolbars check marks in line with the
        /// toolbars shown. Before the window is shown no toolbar counts as visible, so the marks
        /// are set once it is.
        /// </summary>
        private void updateToolBarMenuCheckboxes()
        {
            // Mono's ToolStripPanel rows the strips in the order they are added, not by Location,
            // and keeps a row for a hidden strip: it holds the shown strips, added afresh in
            // TabIndex order, the saved order (a strip out of the panel counts as shown by its own
            // flag). Its layout waits until all are in, or Mono misplaces a strip whose width changes.
            // It rows a strip, and sizes it to its buttons, only as the strip is added: this runs
            // again when the window's size or a strip's buttons change.
            ToolStrip[] strips = toolStrips.OrderBy(s => s.TabIndex).ToArray();
            // The panel stays suspended until every strip has been removed, resized and re-added.
            toolStripContainer.TopToolStripPanel.SuspendLayout();
            foreach (ToolStrip strip in strips)
            {
                // Every strip is taken out, hidden ones included, so the panel ends up holding
                // only the strips added back below.
                toolStripContainer.TopToolStripPanel.Controls.Remove(strip);
                // Laid out at the full width first, a button Mono put in the overflow (where a
                // picture is drawn smaller) is back on the strip, and the strip takes the width of
                // all its buttons, which the panel rows it by.
                strip.Width = toolStripContainer.Width;
                strip.Width = strip.PreferredSize.Width;
            }
            // A strip whose own Visible is false is not added back; Show all sets Visible before
            // calling here, which brings every strip back.
            foreach (ToolStrip strip in strips.Where(s => s.Visible))
                toolStripContainer.TopToolStripPanel.Controls.Add(strip);
            toolStripContainer.TopToolStripPanel.ResumeLayout();
            // While the window is hidden, the panel is still rebuilt, but the check marks are left
            // for the Shown event.
            if (!this.Visible)
            {
                // Removing before adding keeps a single subscription when this runs several times
                // before the window appears; removing a handler that isn't subscribed does
                // nothing.
                this.Shown -= new EventHandler(this.updateToolBarMenuCheckboxesOnShown);
                this.Shown += new EventHandler(this.updateToolBarMenuCheckboxesOnShown);
                return;
            }
            // Each check mark copies its own strip's Visible, so the menu agrees with the panel
            // after any show, hide, show all or hide all.
            toolbarsStandardReviewerToolStripMenuItem.Checked = standardReviewerToolStrip.Visible;
            toolbarsSeriesCineReviewerToolStripMenuItem.Checked = cineReviewerToolStrip.Visible;
            toolbarsSeriesFunctionsReviewerToolStripMenuItem.Checked = seriesFunctionsReviewerToolStrip.Visible;
            toolbarsSeriesScaleReviewerToolStripMenuItem.Checked = seriesScaleReviewerToolStrip.Visible;
            toolbarsSeriesDisplayReviewerToolStripMenuItem.Checked = seriesDisplayReviewerToolStrip.Visible;
            toolbarsStudyReviewerToolStripMenuItem.Checked = studyReviewerToolStrip.Visible;
            toolbarsNavigationReviewerToolStripMenuItem.Checked = navigationReviewerToolStrip.Visible;
        }

        private void updateToolBarMenuCheckboxesOnShown(object sender, EventArgs e)
        {
            // The handler unsubscribes itself first, so it runs only on the first Shown. At that
            // point Visible is true, and the call goes past the early return to set the check
            // marks.
            this.Shown -= new EventHandler(this.updateToolBarMenuCheckboxesOnShown);
            updateToolBarMenuCheckboxes();
        }

        /// <summary>
        /// The main window's toolbars.
        /// </summary>
        private ToolStrip[] toolStrips
        {
            // A new array is built on each read, listing the same seven strips in a fixed order.
            // Callers that need the saved order sort it by TabIndex themselves.
            get
            {
                return new ToolStrip[] { standardReviewerToolStrip, cineReviewerToolStrip, seriesFunctionsReviewerToolStrip,
                    seriesScaleReviewerToolStrip, seriesDisplayReviewerToolStrip, studyReviewerToolStrip, navigationReviewerToolStrip };
            }
        }

        /// <summary>
        /// Shows or hides the captions of the toolbar buttons that have a picture.
        /// </summary>
        private void setToolbarTextVisible(bool visible)
        {
            // Changes the buttons of every strip that toolStrips lists, whether or not the strip
            // is visible.
            foreach (ToolStrip toolStrip in toolStrips)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    // Only buttons and drop-down buttons that have a picture change. A text-only
                    // button keeps its style, so hiding captions never leaves it blank.
                    if (item.Image != null && (item is ToolStripButton || item is ToolStripDropDownButton))
                    {
                        // True shows both picture and caption; false shows the picture alone.
                        item.DisplayStyle = visible ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
                    }
                }
            }
        }

        #endregion
    }
}
