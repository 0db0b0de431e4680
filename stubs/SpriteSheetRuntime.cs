// A small stand-in for the XNA sprite-sheet sample runtime (SpriteSheetRuntime), which is not
// served by any package: a sheet texture with named regions, and the content reader of the
// placeholder sprite sheets that Content/placeholders.py writes. Their data: the sheet texture
// as an inline object, an int32 region count, then per region a string name and int32 x, y,
// width, height.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        private readonly Dictionary<string, Rectangle> regions;

        public SpriteSheet(Texture2D texture, Dictionary<string, Rectangle> regions)
        {
            Texture = texture;
            this.regions = regions;
        }

        public Texture2D Texture { get; }

        public Rectangle SourceRectangle(string name)
        {
            if (name == null || !regions.TryGetValue(name, out Rectangle rectangle))
                throw new ArgumentException("The sprite sheet has no region named '" + name + "'.", nameof(name));
            return rectangle;
        }
    }

    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            Texture2D texture = input.ReadObject<Texture2D>();
            int count = input.ReadInt32();
            var regions = new Dictionary<string, Rectangle>(count);
            for (int i = 0; i < count; i++)
            {
                string name = input.ReadString();
                int x = input.ReadInt32();
                int y = input.ReadInt32();
                int width = input.ReadInt32();
                int height = input.ReadInt32();
                regions[name] = new Rectangle(x, y, width, height);
            }
            return new SpriteSheet(texture, regions);
        }
    }
}
