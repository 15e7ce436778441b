// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Content, .Media, .Audio, .GamerServices): content
// is read from plain files beside the program: <name>.png, <name>.spritefont (XNA's XML) and the
// model placeholder <name>.model.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public string RootDirectory = "";

        /// <summary>The same name gives the same object again.</summary>
        public T Load<T>(string name)
        {
            object asset;
            if (!loaded.TryGetValue(name, out asset))
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory, name.Replace('\\', '/'));
                if (typeof(T) == typeof(Texture2D))
                    asset = new Texture2D(new Bitmap(path + ".png"));
                else if (typeof(T) == typeof(SpriteFont))
                {
                    XElement font = XDocument.Load(path + ".spritefont").Root.Element("Asset");
                    asset = new SpriteFont(new Font((string)font.Element("FontName"), (float)font.Element("Size")));
                }
                else
                    asset = LoadModel(path + ".model");
                loaded[name] = asset;
            }
            return (T)asset;
        }

        /// <summary>The placeholder file holds no geometry: one bone, one mesh, one BasicEffect.</summary>
        static Model LoadModel(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("No model placeholder", file);
            Model model = new Model();
            model.Bones.Add(new ModelBone());
            model.Meshes.Add(new ModelMesh { ParentBone = model.Bones[0] });
            model.Meshes[0].Effects.Add(new BasicEffect());
            return model;
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public static class MediaPlayer
    {
        public static bool IsRepeating;
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>src/ uses no audio type; this keeps its using lines compiling.</summary>
    internal class Placeholder { }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>src/ uses no gamer-services type; this keeps its using lines compiling.</summary>
    internal class Placeholder { }
}
