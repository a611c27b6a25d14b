using System;
using System.Media;
using System.Xml.Serialization;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// The sound played when a job succeeds, fails or warns. The combo boxes list
    /// ReviewerSoundStrs in ReviewerSounds order and store the index. None (the default) is silent.
    /// </summary>
    [Serializable]
    public class SoundConfiguration
    {
        private ReviewerSounds _successSound;
        private ReviewerSounds _failureSound;
        private ReviewerSounds _warningSound;

        public ReviewerSounds SuccessSound
        {
            get { return _successSound; }
            set { _successSound = value; }
        }

        public ReviewerSounds FailureSound
        {
            get { return _failureSound; }
            set { _failureSound = value; }
        }

        public ReviewerSounds WarningSound
        {
            get { return _warningSound; }
            set { _warningSound = value; }
        }

        [XmlIgnore]
        public object[] ReviewerSoundStrs
        {
            get
            {
                Array values = Enum.GetValues(typeof(ReviewerSounds));
                object[] strs = new object[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    strs[i] = values.GetValue(i).ToString();
                }
                return strs;
            }
        }

        public void SoundSuccess()
        {
            play(_successSound);
        }

        public void SoundFailure()
        {
            play(_failureSound);
        }

        public void SoundWarning()
        {
            play(_warningSound);
        }

        private static void play(ReviewerSounds sound)
        {
            switch (sound)
            {
                case ReviewerSounds.Asterisk:
                    SystemSounds.Asterisk.Play();
                    break;
                case ReviewerSounds.Beep:
                    SystemSounds.Beep.Play();
                    break;
                case ReviewerSounds.Hand:
                    SystemSounds.Hand.Play();
                    break;
                case ReviewerSounds.Exclamation:
                    SystemSounds.Exclamation.Play();
                    break;
            }
        }
    }
}
