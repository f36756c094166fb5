// HslEffect: stands in for the missing Sprites\HSL.fx compiled by mgfxc (which needs Windows). It
// writes <outdir>/Sprites/HSL.xnb, an Effect in MonoGame 3.8.1's OpenGL MGFX format (version 10,
// profile 0) inside an .xnb read by EffectReader. The effect is one pass with a GLSL pixel shader
// only; SpriteBatch keeps its own vertex shader and MatrixTransform under it.
// Pixels whose colour lies within _range (RGB distance, channels 0-1) of referenceColor are shifted
// by _hsl (hue + x degrees, saturation * y, luminance * z), fading out over the last _fringe of the
// range; flash is mixed over the result by its alpha; the vertex colour tints as in SpriteBatch.
using System.IO;
using System.Text;

namespace HslEffect
{
    static class Program
    {
        // Uniform slots: [0] referenceColor, [1] _hsl, [2].x _range, [3].x _fringe, [4] flash.
        const string PixelShader = @"#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif

uniform vec4 ps_uniforms_vec4[5];
uniform sampler2D ps_s0;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;

vec3 ToHsl(vec3 c)
{
    float hi = max(c.r, max(c.g, c.b));
    float lo = min(c.r, min(c.g, c.b));
    float d = hi - lo;
    float l = (hi + lo) * 0.5;
    if (d <= 0.0)
        return vec3(0.0, 0.0, l);
    float h = hi == c.r ? mod((c.g - c.b) / d, 6.0) : hi == c.g ? (c.b - c.r) / d + 2.0 : (c.r - c.g) / d + 4.0;
    return vec3(h / 6.0, d / (1.0 - abs(2.0 * l - 1.0)), l);
}

vec3 ToRgb(vec3 c)
{
    vec3 k = clamp(abs(mod(c.x * 6.0 + vec3(0.0, 4.0, 2.0), 6.0) - 3.0) - 1.0, 0.0, 1.0);
    return c.z + c.y * (k - 0.5) * (1.0 - abs(2.0 * c.z - 1.0));
}

void main()
{
    vec4 tex = texture2D(ps_s0, vTexCoord0.xy);
    vec3 c = tex.a > 0.0 ? tex.rgb / tex.a : tex.rgb;
    float w = clamp((ps_uniforms_vec4[2].x - distance(c, ps_uniforms_vec4[0].rgb)) / max(ps_uniforms_vec4[3].x, 0.0001), 0.0, 1.0);
    vec3 hsl = ToHsl(c);
    hsl.x = fract(hsl.x + ps_uniforms_vec4[1].x / 360.0);
    hsl.yz = clamp(hsl.yz * ps_uniforms_vec4[1].yz, 0.0, 1.0);
    c = mix(c, ToRgb(hsl), w);
    c = mix(c, ps_uniforms_vec4[4].rgb, ps_uniforms_vec4[4].a);
    gl_FragColor = vec4(c * tex.a, tex.a) * vFrontColor;
}
";

        static readonly string[] names = { "referenceColor", "_hsl", "_range", "_fringe", "flash" };
        static readonly int[] columns = { 4, 3, 1, 1, 4 };

        static void Main(string[] args)
        {
            MemoryStream body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(body);
            // One constant buffer: each parameter in its own vec4 slot.
            w.Write(1);
            w.Write("ps_uniforms_vec4");
            w.Write((short)(names.Length * 16));
            w.Write(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                w.Write(i);
                w.Write((ushort)(i * 16));
            }
            // One shader: pixel stage, GLSL text, sampler ps_s0 on unit 0 bound to parameter 5,
            // constant buffer 0, no vertex attributes.
            byte[] glsl = Encoding.ASCII.GetBytes(PixelShader);
            w.Write(1);
            w.Write(false);
            w.Write(glsl.Length);
            w.Write(glsl);
            w.Write((byte)1);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(false);
            w.Write("ps_s0");
            w.Write((byte)names.Length);
            w.Write((byte)1);
            w.Write((byte)0);
            w.Write((byte)0);
            // Parameters: class (0 scalar, 1 vector, 3 object), type (3 single, 7 texture2D), name,
            // semantic, annotations, rows, columns, elements, members, then the initial floats.
            w.Write(names.Length + 1);
            for (int i = 0; i < names.Length; i++)
            {
                w.Write((byte)(columns[i] == 1 ? 0 : 1));
                w.Write((byte)3);
                w.Write(names[i]);
                w.Write("");
                w.Write(0);
                w.Write((byte)1);
                w.Write((byte)columns[i]);
                w.Write(0);
                w.Write(0);
                for (int j = 0; j < columns[i]; j++)
                    w.Write(0f);
            }
            w.Write((byte)3);
            w.Write((byte)7);
            w.Write("SpriteTexture");
            w.Write("");
            w.Write(0);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(0);
            w.Write(0);
            // One technique with one pass: no vertex shader (-1), pixel shader 0, no render states.
            w.Write(1);
            w.Write("HSL");
            w.Write(0);
            w.Write(1);
            w.Write("P0");
            w.Write(0);
            w.Write(-1);
            w.Write(0);
            w.Write(false);
            w.Write(false);
            w.Write(false);
            w.Write(Encoding.ASCII.GetBytes("MGFX"));
            w.Flush();

            // MGFX header: signature, version 10, profile 0 (OpenGL), then a key for the effect cache.
            byte[] code = body.ToArray();
            int key = -2128831035;
            foreach (byte b in code)
                key = (key ^ b) * 16777619;
            MemoryStream effect = new MemoryStream();
            BinaryWriter e = new BinaryWriter(effect);
            e.Write(Encoding.ASCII.GetBytes("MGFX"));
            e.Write((byte)10);
            e.Write((byte)0);
            e.Write(key);
            e.Write(code);
            e.Flush();

            // XNB: "XNB", platform 'd', version 5, no compression, file size, one type reader (its
            // version 0), no shared resources, then the effect as reader 1: length and MGFX bytes.
            string path = Path.Combine(args[0], "Sprites", "HSL.xnb");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter x = new BinaryWriter(File.Create(path)))
            {
                string reader = "Microsoft.Xna.Framework.Content.EffectReader, Microsoft.Xna.Framework.Graphics, Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553";
                x.Write(Encoding.ASCII.GetBytes("XNBd"));
                x.Write((byte)5);
                x.Write((byte)0);
                x.Write(0);
                x.Write((byte)1);
                x.Write(reader);
                x.Write(0);
                x.Write((byte)0);
                x.Write((byte)1);
                x.Write((int)effect.Length);
                x.Write(effect.ToArray());
                x.Seek(6, SeekOrigin.Begin);
                x.Write((int)x.BaseStream.Length);
            }
        }
    }
}
