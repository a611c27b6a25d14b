/*
 * ErrorProvider that can play a configured sound along with an error. SetError shows the message
 * through the base provider, then plays the success, warning or failure sound from
 * ConfigurationManager's sound settings.
 */
using System.Windows.Forms;
using Reviewer.Configuration;
using System.ComponentModel;

namespace Reviewer.Common.Utility
{
    public class NoisyErrorProvider : ErrorProvider
    {
        public NoisyErrorProvider(Sounds sound)
      : base()
        {

        }
        public NoisyErrorProvider(ContainerControl parentControl)
            : base(parentControl)
        {

        }
        public NoisyErrorProvider(IContainer container)
            : base(container)
        {

        }
        /// <summary>
        /// Sounds.None and any unlisted value play nothing; each other value calls the matching
        /// SoundConfig method.
        /// </summary>
        private void PlaySound(Sounds sound)
        {
            switch (sound)
            {
                case Sounds.None:
                    break;
                case Sounds.Success:
                    ConfigurationManager.AppConfig.SoundConfig.SoundSuccess();
                    break;
                case Sounds.Warning:
                    ConfigurationManager.AppConfig.SoundConfig.SoundWarning();
                    break;
                case Sounds.Failure:
                    ConfigurationManager.AppConfig.SoundConfig.SoundFailure();
                    break;
                default:
                    break;
            }
            return;
        }
 
        /// <summary>
        /// An overload with a leading sound argument; calls to the inherited two-argument SetError
        /// stay silent.
        /// </summary>
        public void SetError(Sounds sound, Control control, string value)
        {
            //sound asserting an error
            base.SetError(control, value);
            PlaySound(sound);
            return;
        }
    }
}
