// Stand-in for the renderer's image layer kinds (an art image and its colour overlay).
namespace Shared.Envir
{
    public enum ImageType
    {
        Image,
        Shadow,
        Overlay,
    }
}
