// Image libraries: the game's art files are absent, so a library holds no images and every draw
// from it is blank; sizes and offsets of missing images are empty.
using System.Drawing;
using Shared.Envir;
using Shared.Rendering;

namespace Client.Envir
{
    public sealed class MirLibrary
    {
        public readonly string FileName;
        public MirImage[] Images = new MirImage[0];

        public MirLibrary(string fileName)
        {
            FileName = fileName;
        }

        public MirImage GetImage(int index) => index >= 0 && index < Images.Length ? Images[index] : null;

        public MirImage CreateImage(int index, ImageType type)
        {
            MirImage image = GetImage(index);
            return image != null && image.Image.IsValid ? image : null;
        }

        public Size GetSize(int index)
        {
            MirImage image = GetImage(index);
            return image == null ? Size.Empty : new Size(image.Width, image.Height);
        }

        public Point GetOffSet(int index)
        {
            MirImage image = GetImage(index);
            return image == null ? Point.Empty : new Point(image.OffSetX, image.OffSetY);
        }

        public bool TryGetTexture(int index, ImageType type, out MirImage image, out RenderTexture texture, out Rectangle? bounds)
        {
            image = CreateImage(index, type);
            texture = image?.Image ?? default;
            bounds = null;
            return image != null;
        }

        public void Draw(int index, float x, float y, Color colour, bool useOffSet, float opacity, ImageType type)
        {
            MirImage image = CreateImage(index, type);
            if (image == null) return;
            if (useOffSet) { x += image.OffSetX; y += image.OffSetY; }
            float old = RenderingPipelineManager.GetOpacity();
            RenderingPipelineManager.SetOpacity(opacity);
            RenderingPipelineManager.DrawTexture(image.Image, null, new RectangleF(x, y, image.Width, image.Height), colour);
            RenderingPipelineManager.SetOpacity(old);
        }
    }

    public sealed class MirImage
    {
        public int Width, Height;
        public int OffSetX, OffSetY;
        public RenderTexture Image;

        public Rectangle GetVisibleBounds() => new Rectangle(0, 0, Width, Height);
    }
}
