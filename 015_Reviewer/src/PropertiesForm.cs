using System.Windows.Forms;
using Reviewer.Common.IOD;

namespace Reviewer
{
    /// <summary>
    /// Docked properties window: the patient and study attributes of the selected study in a
    /// property grid.
    /// </summary>
    public class PropertiesForm : ReviewerForm
    {
        private PropertyGrid propertyGrid;

        public PropertiesForm()
        {
            this.propertyGrid = new PropertyGrid();
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ToolbarVisible = false;
            this.Controls.Add(this.propertyGrid);
            this.Name = "PropertiesForm";
            this.Text = "Properties";
        }

        /// <summary>
        /// Shows the study's attributes, or nothing for null.
        /// </summary>
        public void SetStudy(ReviewerStudy study)
        {
            this.propertyGrid.SelectedObject = study == null ? null : new PatientStudy(study);
        }
    }
}
