// SpriteSheetWriter: writes the 17 sprite sheets the game loads (Characters\SpriteSheet0..7 and 9..15,
// Sprites\Hitsparks\sparksheet, Sprites\Menu\menusheet) below the Content directory given as the first
// argument. They stand in for the sheets built from the game's art, which the project lacks. Each is an
// uncompressed DesktopGL .xnb for SpriteSheetRuntime.SpriteSheetReader: a plain grey square texture and
// 257 rectangles all covering it. Character sheet N also names Characters\N\pal{p}\{s}.png for every
// palette p the code sets and every sprite s 0..255, as index s + 1: after-images read index - 1.
// It also writes, as a plain grey Texture2D .xnb of the character sheets' size, the part texture
// Characters\{c}\pal0\{s} that the animation editor (gameMode -1) loads for every chara c and sprite s
// a part names in the shipped Content\Data\animationData.zmx, read from the working directory (the
// game project's folder when the build runs this).
using System.Collections.Generic;
using System.IO;

namespace SpriteSheetWriter
{
    static class Program
    {
        static readonly int[] palettes = { -1, 0, 1, 2, 3, 4, 5, 6, 7, 75 };

        static void Main(string[] args)
        {
            for (int chara = 0; chara < 16; chara++)
            {
                if (chara != 8)
                {
                    WriteSheet(Path.Combine(args[0], "Characters", "SpriteSheet" + chara + ".xnb"), 48, chara);
                }
            }
            WriteSheet(Path.Combine(args[0], "Sprites", "Hitsparks", "sparksheet.xnb"), 24, -1);
            WriteSheet(Path.Combine(args[0], "Sprites", "Menu", "menusheet.xnb"), 32, -1);

            // The layout ReadAnimations reads: 512 animations of up to 128 frames, a frame index of -1
            // ending one (after the 128th frame too); up to 6 parts, an index of -1 ending them; then
            // 2 hitboxes of 21 bytes.
            HashSet<string> parts = new HashSet<string>();
            using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine("Content", "Data", "animationData.zmx"))))
            {
                for (int i = 0; i < 512; i++)
                {
                    for (int j = 0; j <= 128 && r.ReadInt32() != -1; j++)
                    {
                        for (int k = 0; k < 6 && r.ReadInt32() != -1; k++)
                        {
                            int chara = r.ReadInt32();
                            r.ReadBytes(25);
                            parts.Add(Path.Combine(args[0], "Characters", chara.ToString(), "pal0", r.ReadInt32() + ".xnb"));
                        }
                        r.ReadBytes(42);
                    }
                }
            }
            // One type reader, no shared resources; the texture uses reader 1.
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write7BitEncodedInt(1);
            w.Write("Microsoft.Xna.Framework.Content.Texture2DReader");
            w.Write(0);
            w.Write7BitEncodedInt(0);
            w.Write7BitEncodedInt(1);
            WriteTexture(w, 48);
            foreach (string path in parts)
            {
                WriteFile(path, w);
            }
        }

        static void WriteSheet(string path, int size, int chara)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            // Type readers, then no shared resources; the asset uses reader 1, its texture reader 2.
            w.Write7BitEncodedInt(2);
            w.Write("SpriteSheetRuntime.SpriteSheetReader, SpriteSheetRuntime");
            w.Write(0);
            w.Write("Microsoft.Xna.Framework.Content.Texture2DReader");
            w.Write(0);
            w.Write7BitEncodedInt(0);
            w.Write7BitEncodedInt(1);
            w.Write7BitEncodedInt(2);
            WriteTexture(w, size);
            w.Write(257);
            for (int i = 0; i < 257; i++)
            {
                w.Write(0);
                w.Write(0);
                w.Write(size);
                w.Write(size);
            }
            w.Write(chara < 0 ? 0 : palettes.Length * 256);
            for (int p = 0; chara >= 0 && p < palettes.Length; p++)
            {
                for (int s = 0; s < 256; s++)
                {
                    w.Write("Characters\\" + chara + "\\pal" + palettes[p] + "\\" + s + ".png");
                    w.Write(s + 1);
                }
            }
            WriteFile(path, w);
        }

        static void WriteTexture(BinaryWriter w, int size)
        {
            // SurfaceFormat.Color, width, height, one level of RGBA bytes.
            w.Write(0);
            w.Write(size);
            w.Write(size);
            w.Write(1);
            w.Write(size * size * 4);
            for (int i = 0; i < size * size; i++)
            {
                w.Write(0xFF808080u);
            }
        }

        static void WriteFile(string path, BinaryWriter w)
        {
            w.Flush();
            MemoryStream body = (MemoryStream)w.BaseStream;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter file = new BinaryWriter(File.Create(path)))
            {
                // "XNB", platform DesktopGL, format version 5, no flags, total file length.
                file.Write(new byte[] { (byte)'X', (byte)'N', (byte)'B', (byte)'d', 5, 0 });
                file.Write(10 + (int)body.Length);
                file.Write(body.ToArray());
            }
        }
    }
}
