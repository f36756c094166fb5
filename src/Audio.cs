/*
 * Wraps one XACT audio engine and its wave and sound banks in static state, loaded once by the
 * static constructor. Volume levels live in integer fields, and each change is pushed to the
 * engine's global variables MusicVolume and SFXVolume, which the sound bank's cues read. Cues
 * started through PlayCue are kept by name so Stop can end them, while PlayCharge and PlayWildCue
 * fire cues that are not kept. Update must run regularly so the engine processes its cues.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    class Audio
    {
       
        

        private static AudioEngine engine;
        private static SoundBank sound;
        private static WaveBank wave;

        private static AudioListener listener;
        private static AudioEmitter emitter;
        public static Cue cue;
        // The cue PlayCue last started under each name, so Stop reaches the one playing.
        private static Dictionary<string, Cue> playing = new Dictionary<string, Cue>();
        

        public static int sfxMax = 100;
        public static int musMax = 100;
        public static int prevMUSVol = 0;
        public static int pauseDampen = 35;
        public static int SFXDef = 90;
        public static int MUSDef = 90;
        public static int SFXVolume = SFXDef;
        public static int MUSVolume = MUSDef;

        public static int eventSFXvol = 100;
        public static int eventMUSvol = 100;


        public static int volTick = 5;

        public static float WildPitch = 0;


        /// <summary>
        /// The engine loads before the banks because both banks are built from it. The starting
        /// volumes are then pushed so cues use them from the first play.
        /// </summary>
        static Audio()
        {
            listener = new AudioListener();
            emitter = new AudioEmitter();

            engine = new AudioEngine("Content/sfx/sfxproj.xgs");
            wave = new WaveBank(engine, "Content/sfx/sfxwavs.xwb");
            sound = new SoundBank(engine, "Content/sfx/sfxsnds.xsb");

            engine.SetGlobalVariable("MusicVolume", MUSVolume);
            engine.SetGlobalVariable("SFXVolume", SFXVolume);
        }

        public static void MuteSFX() {
            SFXVolume = 0;
            engine.SetGlobalVariable("SFXVolume", SFXVolume);
        }

        /// <summary>
        /// Lowers music by pauseDampen and saves the old level for UnPauseGame. For example, 90
        /// becomes 55, and unpausing restores 90.
        /// </summary>
        public static void PauseGame()
        {
            prevMUSVol = MUSVolume;
            MUSVolume -= pauseDampen;
            engine.SetGlobalVariable("MusicVolume", MUSVolume);
        }
        public static void UnPauseGame() {
            MUSVolume = prevMUSVol;
            engine.SetGlobalVariable("MusicVolume", MUSVolume);
        }
        public static void MuteMUS() {
            MUSVolume = 0;
            engine.SetGlobalVariable("MusicVolume", MUSVolume);
        }
        public static void DefaultSFX() {
            SFXVolume = Audio.SFXDef;
            engine.SetGlobalVariable("SFXVolume", SFXVolume);
        }
        public static void DefaultMUS() {
            MUSVolume = Audio.MUSDef;
            engine.SetGlobalVariable("MusicVolume", MUSVolume);
        }

        public static void SetSettings() {
            engine.SetGlobalVariable("SFXVolume", SFXVolume);
            engine.SetGlobalVariable("MusicVolume", MUSVolume);
        }


        /// <summary>
        /// The int is stored as a float because engine global variables take floats.
        /// </summary>
        public static void SetWildPitch(int _val)
        {
            WildPitch = _val;
            engine.SetGlobalVariable("Wild", WildPitch);
        }

        /// <summary>
        /// Charge is set before the cue starts so wildcharge reads the new value. The cue is not
        /// stored in playing, so Stop cannot end it.
        /// </summary>
        public static void PlayCharge(float _val)
        {
            engine.SetGlobalVariable("Charge", _val);
            sound.PlayCue("wildcharge");
        }

        /// <summary>
        /// Steps the chosen channel by volTick, clamps it to zero or its maximum, then pushes it to
        /// the engine. For example, SFX at 98 going up becomes 100, and at 3 going down becomes 0.
        /// </summary>
        public static void SetVolume(bool _sfx, bool _up) {
            if (_sfx) {
                if (_up) {
                    SFXVolume += volTick;
                    if (SFXVolume > sfxMax) {
                        SFXVolume = sfxMax;
                    }
                }
                else {
                    SFXVolume -= volTick;
                    if (SFXVolume < 0) {
                        SFXVolume = 0;
                    }
                }
                engine.SetGlobalVariable("SFXVolume", SFXVolume);
            }
            else {
                if (_up) {
                    MUSVolume += volTick;
                    if (MUSVolume > musMax) {
                        MUSVolume = musMax;
                    }
                }
                else {
                    MUSVolume -= volTick;
                    if (MUSVolume < 0) {
                        MUSVolume = 0;
                    }
                }
                engine.SetGlobalVariable("MusicVolume", MUSVolume);
            }
        
        }

        public static AudioEngine GetEngine()
        {
            return engine;
        }

        public static void SetPitch(string cue)
        {
        }

        public static void SetDistanceVariable(float _value)
        {
            engine.SetGlobalVariable("Distance2", _value);

        }

        /// <summary>
        /// Wild is set before the cue starts, as in PlayCharge. The started cue is not stored in
        /// playing.
        /// </summary>
        public static void PlayWildCue(string cue, float _value)
        {
            engine.SetGlobalVariable("Wild", _value);
            sound.PlayCue(cue);
        }

        public static void SetAttackPitch(float _value)
        {
            engine.SetGlobalVariable("WildRapid", _value);
        }

        /// <summary>
        /// Stops only the cue last stopped by Stop. Other cues started through PlayCue are not
        /// affected.
        /// </summary>
        public static void Clear()
        {
            if (cue != null)
            {
                cue.Stop(AudioStopOptions.Immediate);
            }
        }
        public static void Stop(string _cue)
        {
            // TryGetValue writes straight into the public cue field. A name with no entry
            // therefore sets that field to null, and Clear then does nothing.
            if (playing.TryGetValue(_cue, out cue))
            {
                cue.Stop(AudioStopOptions.Immediate);
            }
        }

        public static void PlayCue(string _cue)
        {
            // A fresh Cue is fetched on each call because an XACT cue can be played only once.
            // Storing it replaces any earlier cue under the same name.
            playing[_cue] = sound.GetCue(_cue);
            playing[_cue].Play();
        }

        public static void Play3DCue(string _cue, int _emitter, int _listener = 0)
        {
            
            // Going through PlayCue keeps the cue reachable by Stop.
            PlayCue(_cue);
            
        }
        

        /// <summary>
        /// Returns an unplayed cue that is not added to playing, so the caller starts and stops it.
        /// </summary>
        public static Cue GetCue(string cue)
        {
            return sound.GetCue(cue);
        }

        public static void Update()
        {
            // XACT advances cue playback and applies variable changes during AudioEngine.Update,
            // so this belongs in the per-frame loop.
            engine.Update();
        }
    }
}
