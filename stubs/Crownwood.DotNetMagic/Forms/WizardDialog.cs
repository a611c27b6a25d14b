// Stand-in for Crownwood DotNetMagic's WizardDialog: a form filled by a WizardControl whose buttons reach overridable handlers.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Forms
{
    public class WizardDialog : DotNetMagicForm
    {
        protected WizardControl WizardControlField;

        public WizardDialog()
        {
            WizardControlField = new WizardControl();
            WizardControlField.Dock = DockStyle.Fill;
            WizardControlField.NextClick += delegate (object sender, CancelEventArgs e) { OnNextClick(sender, e); };
            WizardControlField.BackClick += delegate (object sender, CancelEventArgs e) { OnBackClick(sender, e); };
            WizardControlField.CancelClick += delegate (object sender, EventArgs e) { OnCancelClick(sender, e); };
            WizardControlField.FinishClick += delegate (object sender, EventArgs e) { OnFinishClick(sender, e); };
            WizardControlField.CloseClick += delegate (object sender, EventArgs e) { OnCloseClick(sender, e); };
            WizardControlField.WizardPageEnter += delegate (WizardPage wp, WizardControl wc) { OnWizardPageEnter(wp, wc); };
            WizardControlField.WizardPageLeave += delegate (WizardPage wp, WizardControl wc) { OnWizardPageLeave(wp, wc); };
            Controls.Add(WizardControlField);
        }

        protected virtual void OnNextClick(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnBackClick(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected virtual void OnFinishClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void OnCloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected virtual void OnWizardPageEnter(WizardPage wp, WizardControl wc)
        {
        }

        protected virtual void OnWizardPageLeave(WizardPage wp, WizardControl wc)
        {
        }
    }
}
