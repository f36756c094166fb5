/*
 * Keeps one music cue playing at a time, taken from a wave bank and a sound bank that Initialize
 * loads and that must be loaded before Play is called. Play does nothing when asked for the cue
 * name it already recorded. Stop and Clear halt the current cue and reset the recorded name, so
 * the next Play of a real cue starts it again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Globalization;

namespace Aces_Wild_Proto
{
    public static class Music
    {
        static WaveBank wave;
        static SoundBank sound;
        static Cue musicCue;
        static String musicStr;

        public static void Initialize()
        {
            wave = new WaveBank(Audio.GetEngine(), "Content/sfx/musicwav.xwb");
            sound = new SoundBank(Audio.GetEngine(), "Content/sfx/musicsound.xsb");
        }

        public static void Play(String musicCueName)
        {
            // On the first call musicStr is null, which compares as different from any given name,
            // so the first Play starts a cue.
            if (String.Compare(musicStr, musicCueName, CultureInfo.InvariantCulture, CompareOptions.None) != 0)
            {
                musicStr = musicCueName;

                // The previous cue is stopped and disposed before it is replaced, so only one cue
                // is ever held.
                if (musicCue != null)
                {
                    musicCue.Stop(AudioStopOptions.Immediate);
                    musicCue.Dispose();
                }

                musicCue = sound.GetCue(musicStr);
                musicCue.Play();
            }
        }

        public static void Stop()
        {
            // Stop lets the cue end as authored, while Clear cuts it at once. Neither disposes the
            // cue; the next Play does that before replacing it.
            if (musicCue != null)
                musicCue.Stop(AudioStopOptions.AsAuthored);
            musicStr = "silence";
        }
        public static void Clear()
        {
            if (musicCue != null)
                musicCue.Stop(AudioStopOptions.Immediate);
            musicStr = "silence";
        }
    }
}
