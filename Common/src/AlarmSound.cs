/*
 * Plays or stops one of three alarm clips chosen by alarm level. The constructor builds one sound
 * player per level, and Play and Stop pick the matching player with a switch. NotAvailable and any
 * other value do nothing.
 */
using System.IO;
using System.Media;

namespace Common
{
    public class AlarmSound
    {

        SoundPlayer _level1Sound;
        SoundPlayer _level2Sound;
        SoundPlayer _level3Sound;

        public AlarmSound()
        {

            // Combining with an empty string leaves the relative path unchanged, so GetFullPath
            // resolves it against the process's current directory at construction time, not at
            // play time.
            _level1Sound = new SoundPlayer(Path.GetFullPath(Path.Combine("", string.Format("audio/alarm_level1.wav"))));
            _level2Sound = new SoundPlayer(Path.GetFullPath(Path.Combine("", string.Format("audio/alarm_level2.wav"))));
            _level3Sound = new SoundPlayer(Path.GetFullPath(Path.Combine("", string.Format("audio/alarm_level3.wav"))));
        }

        public void Play(EnumAlarmLevel alarmLevel)
        {

            switch (alarmLevel)
            {
                case EnumAlarmLevel.Level1:
                    _level1Sound.Play();
                    break;
                case EnumAlarmLevel.Level2:
                    _level2Sound.Play();
                    break;
                case EnumAlarmLevel.Level3:
                    _level3Sound.Play();
                    break;
                case EnumAlarmLevel.NotAvailable:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each level has its own player, so this must be given the same level that was passed to
        /// Play to silence that clip.
        /// </summary>
        public void Stop(EnumAlarmLevel alarmLevel)
        {

            switch (alarmLevel)
            {
                case EnumAlarmLevel.Level1:
                    _level1Sound.Stop();
                    break;
                case EnumAlarmLevel.Level2:
                    _level2Sound.Stop();
                    break;
                case EnumAlarmLevel.Level3:
                    _level3Sound.Stop();
                    break;
                case EnumAlarmLevel.NotAvailable:
                    break;
                default:
                    break;
            }
        }
    }
}
