/*
 * Makes a CollapsiblePanel's ContentPanel editable at design time, so controls can be placed
 * inside it in the designer.
 */
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Reviewer.Controls
{
	internal class CollapsiblePanelDesigner : ControlDesigner
	{
		#region Public Methods

		public override void Initialize(IComponent comp)
		{
			base.Initialize(comp);

			CollapsiblePanel panel = (CollapsiblePanel)comp;
			base.EnableDesignMode(panel.ContentPanel, "ContentPanel");
		}

		#endregion
	}
}
