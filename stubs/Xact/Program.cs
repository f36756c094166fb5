// Stand-in for XACT's authoring tool and the missing sound project. Writes the five files that
// src/Audio.cs and src/Music.cs open into <Content dir>/sfx/, laid out as MonoGame 3.8.1 reads them:
// sfxproj.xgs (categories, the public global variables and two volume curves), sfxwavs.xwb and
// musicwav.xwb (in-memory banks of one wave: 10 ms of 16-bit mono silence), sfxsnds.xsb (every sound
// effect the code plays, once) and musicsound.xsb (every music name, looping). SFXVolume and
// MusicVolume (0..100) set the volume of those cues: 0 is -96 dB (silent), 100 is full.
// Usage: Xact <Content dir>
using System;
using System.IO;
using System.Text;

namespace XactStandIn
{
    class Program
    {
        static readonly string[] Globals = { "MusicVolume", "SFXVolume", "Charge", "Wild", "WildRapid", "Distance2" };

        static readonly string SfxCues =
            "aceha aceha2 acehey acehoo acehoo2 acehua acehup acehurt1 acehurt2 acehurt3 acehurt4 acehurt5 aceko " +
            "acenow aceooya aceseeya acesss acestitle acethere acewoah acewoo1 aceyeah1 aceyeah2 aceyuh " +
            "annihilate arrowswish boost burst4 chase clash1 collision1 counter cursor1 cursor2 cyboko cyboquip " +
            "cyboservo cyboservo2 dart dash dodge dogattack doghurt1 doghurt2 dogko dogquip earth1 explosion1 " +
            "explosion2 flame footstep geneattack1 geneattack2 geneattack3 genebreak genehp genehurt1 genehurt2 " +
            "geneintro geneko genelose genereversal genewin glassbreak1 glassbreak2 grenadelauncher guardhit1 " +
            "guardhit2 gun2 hitHeavy hitMid hitWeak ironattack1 ironattack2 ironhurt1 ironhurt2 ironko ironquip1 " +
            "ironquip2 joanattack1 joanattack2 joanattack3 joanbreak joanhp joanhurt1 joanhurt2 joanko joanlose " +
            "joanquip1 joanstart joanwin jump jump2 mechnoise1 mechnoise2 mechnoise3 mechnoise5 mechnoise6 " +
            "missilelaunch1 missileswoosh ninja1attack2 ninja1hurt1 ninja1hurt2 ninja1ko ninja1quip " +
            "ninja2attack1 ninja2attack2 ninja2hurt1 ninja2hurt2 ninja2ko ninja2quip peelaser poof renaattack1 " +
            "renaattack2 renabreak renahp renahurt1 renahurt2 renaintro renako renalose renaquip2 renawin " +
            "reversal rexattack1 rexattack2 rexbreak rexhp rexhurt1 rexhurt2 rexintro rexko rexlose rexquip " +
            "rexwin ruterattack1 ruterattack2 ruterbreak ruterhp ruterhurt1 ruterhurt2 ruterintro ruterintro2 " +
            "ruterko ruterlose ruterwin slam slam2 slashHeavy slashMid slashWeak swingMid swingQuick titlesplash " +
            "transmission1 valkattack1 valkattack2 valkhurt1 valkhurt2 valkko valkmove valkquip wildcharge " +
            "wildimpact wildimpactheavy";

        // "None" is what Game1.GetMusicName gives for an unknown number.
        static readonly string MusicCues =
            "levelclear menu gameover goace harbor i90 foundry cantstop cantstop2 rooftop bossrush boss blacksnow None";

        // Volume byte read as +0.0354 dB, the nearest to 0 dB.
        const byte ZeroDb = 180;

        // Points of the volume curves, linear in dB between them.
        static readonly int[] Levels = { 0, 1, 2, 5, 10, 20, 35, 50, 70, 90, 100 };

        static void Main(string[] args)
        {
            string dir = Path.Combine(args[0], "sfx");
            Directory.CreateDirectory(dir);
            uint[] curves = WriteSettings(Path.Combine(dir, "sfxproj.xgs"));
            WriteWaveBank(Path.Combine(dir, "sfxwavs.xwb"), "sfxwavs");
            WriteWaveBank(Path.Combine(dir, "musicwav.xwb"), "musicwav");
            WriteSoundBank(Path.Combine(dir, "sfxsnds.xsb"), "sfxwavs", SfxCues, curves[1], false);
            WriteSoundBank(Path.Combine(dir, "musicsound.xsb"), "musicwav", MusicCues, curves[0], true);
        }

        static void Patch(BinaryWriter w, long at, long value)
        {
            long end = w.BaseStream.Position;
            w.BaseStream.Position = at;
            w.Write((uint)value);
            w.BaseStream.Position = end;
        }

        static void WriteName(BinaryWriter w, string name, int size)
        {
            w.Write(Encoding.ASCII.GetBytes(name.PadRight(size, '\0')));
        }

        /// <summary>
        /// Categories Global, Default (sound effects) and Music; the public globals; a volume curve on
        /// MusicVolume and one on SFXVolume. Returns the curves' file offsets, by which sounds name them.
        /// </summary>
        static uint[] WriteSettings(string path)
        {
            string[] categories = { "Global", "Default", "Music" };
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("XGSF"));
                w.Write((ushort)0); // tool version
                w.Write((ushort)42); // format version
                w.Write((ushort)0); // crc
                w.Write(0L); // last modified
                w.Write((byte)1); // platform
                w.Write((ushort)categories.Length);
                w.Write((ushort)Globals.Length);
                w.Write(0); // two unused counts
                w.Write((ushort)2); // curves
                w.Write(0); // DSP presets and parameters
                // Offsets of: categories, variables, 4 unused, category names, variable names, curves, 2 DSP.
                long offsets = w.BaseStream.Position;
                w.Write(new byte[44]);

                Patch(w, offsets, w.BaseStream.Position);
                for (int i = 0; i < categories.Length; i++)
                {
                    w.Write((byte)255); // no instance limit
                    w.Write(0); // fade in and out
                    w.Write((byte)0); // crossfade, instance behaviour
                    w.Write((ushort)(i == 0 ? 0xFFFF : 0)); // parent
                    w.Write(ZeroDb);
                    w.Write((byte)(i == 2 ? 3 : 2)); // public, background music
                }
                Patch(w, offsets + 4, w.BaseStream.Position);
                foreach (string name in Globals)
                {
                    bool volume = name.EndsWith("Volume");
                    w.Write((byte)1); // public, global
                    w.Write(volume ? 90f : 0f);
                    w.Write(0f);
                    w.Write(volume ? 100f : 100000f);
                }
                Patch(w, offsets + 24, w.BaseStream.Position);
                foreach (string name in categories)
                    WriteName(w, name, name.Length + 1);
                Patch(w, offsets + 28, w.BaseStream.Position);
                foreach (string name in Globals)
                    WriteName(w, name, name.Length + 1);

                Patch(w, offsets + 32, w.BaseStream.Position);
                uint[] curves = new uint[2];
                for (int v = 0; v < 2; v++)
                {
                    curves[v] = (uint)w.BaseStream.Position;
                    w.Write((ushort)v); // MusicVolume, then SFXVolume
                    w.Write((byte)Levels.Length);
                    w.Write((ushort)0); // volume
                    foreach (int level in Levels)
                    {
                        // In hundredths of dB, less what the ZeroDb bytes add: category, sound and,
                        // for music, clip.
                        w.Write((float)level);
                        w.Write(level == 0 ? -9600f : (float)(2000 * Math.Log10(level / 100.0)) - 3.541f * (v == 0 ? 3 : 2));
                        w.Write((byte)0); // linear
                    }
                }
                return curves;
            }
        }

        /// <summary>
        /// In-memory wave bank of one wave, 10 ms of 16-bit mono silence at 8000 Hz.
        /// </summary>
        static void WriteWaveBank(string path, string bankName)
        {
            const int rate = 8000, bytes = 160;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("WBND"));
                w.Write(46); // version
                w.Write(44); // header version
                // Segments (offset, length): bank data, entry metadata, seek tables, entry names, waves.
                foreach (int s in new[] { 52, 96, 148, 24, 0, 0, 0, 0, 172, bytes })
                    w.Write(s);
                w.Write(0); // flags: in-memory
                w.Write(1); // entries
                WriteName(w, bankName, 64);
                w.Write(24); // entry metadata size
                w.Write(0); // entry name size
                w.Write(4); // alignment
                w.Write(0); // compact format
                w.Write(0L); // build time
                w.Write(bytes / 2 << 4); // duration in samples
                w.Write(1 << 31 | 2 << 23 | rate << 5 | 1 << 2); // 16-bit, block align 2, rate, mono, PCM
                w.Write(0); // offset
                w.Write(bytes);
                w.Write(0L); // loop start and length
                w.Write(new byte[bytes]);
            }
        }

        /// <summary>
        /// Sound bank of one sound, which plays the bank's wave through the given volume curve, and a
        /// simple cue per name that plays it. Music's sound is a complex one whose wave loops forever;
        /// the sound effects' is a simple one that plays once.
        /// </summary>
        static void WriteSoundBank(string path, string waveBank, string cues, uint curve, bool music)
        {
            string[] names = cues.Split(' ');
            byte[] nameTable = Encoding.ASCII.GetBytes(string.Join("\0", names) + "\0");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("SDBK"));
                w.Write((ushort)0); // tool version
                w.Write((ushort)43); // format version
                w.Write((ushort)0); // crc
                w.Write(0L); // last modified
                w.Write((byte)1); // platform
                w.Write((ushort)names.Length); // simple cues
                w.Write((ushort)0); // complex cues
                w.Write((ushort)0);
                w.Write((ushort)names.Length); // all cues
                w.Write((byte)1); // wave banks
                w.Write((ushort)1); // sounds
                w.Write((ushort)nameTable.Length);
                w.Write((ushort)0);
                // Offsets of: simple cues, complex cues, cue names, unused, variations, unused, wave bank
                // names, 2 hash tables, sounds.
                long offsets = w.BaseStream.Position;
                w.Write(new byte[40]);

                Patch(w, offsets + 24, w.BaseStream.Position);
                WriteName(w, waveBank, 64);
                Patch(w, offsets + 8, w.BaseStream.Position);
                w.Write(nameTable);

                uint sound = (uint)w.BaseStream.Position;
                Patch(w, offsets + 36, sound);
                w.Write((byte)(music ? 3 : 2)); // complex, has curves
                w.Write((ushort)(music ? 2 : 1)); // category
                w.Write(ZeroDb);
                w.Write((short)0); // pitch
                w.Write((byte)0); // priority
                w.Write((ushort)(music ? 26 : 19)); // length
                if (music)
                {
                    w.Write((byte)1); // clips
                }
                else
                {
                    w.Write((ushort)0); // track
                    w.Write((byte)0); // wave bank
                }
                w.Write((ushort)7); // curve table length
                w.Write((byte)1);
                w.Write(curve);
                if (music)
                {
                    w.Write(ZeroDb); // clip volume
                    w.Write(sound + 26); // its events
                    w.Write(0); // filter
                    w.Write((byte)1); // events
                    w.Write(1); // play wave, at 0 ms
                    w.Write((ushort)0); // random offset
                    w.Write((ushort)0); // flags
                    w.Write((ushort)0); // track
                    w.Write((byte)0); // wave bank
                    w.Write((byte)255); // loop forever
                    w.Write(0); // pan
                }

                Patch(w, offsets, w.BaseStream.Position);
                foreach (string name in names)
                {
                    w.Write((byte)4);
                    w.Write(sound);
                }
            }
        }
    }
}
