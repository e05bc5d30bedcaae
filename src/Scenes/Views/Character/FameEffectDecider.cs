/*
 * Picks the current animation frame of a shape's fame effect from the Effect library, together
 * with an x and y draw offset. It returns null when that library is not loaded or the shape is not
 * listed. The public method only looks up the library and passes it to FameImage. FameImage maps
 * the shape to a starting image index and a frame count, then steps through the frames using the
 * map's shared animation counter.
 */
using Client.Envir;
using Library;
using Shared.Envir;
using Shared.Rendering;

namespace Client.Scenes.Views.Character;

class FameEffectDecider
{
    public static MirImage GetFameEffectImageOrNull(int shape, out int x, out int y)
    {
        x = 0;
        // Out parameters must be assigned before the early return below.
        y = 0;

        if(!CEnvir.LibraryList.TryGetValue(LibraryFile.Effect, out MirLibrary effectLibrary))
        {
            return null;
        }

        return FameImage(shape, effectLibrary, out x, out y);
    }

    private static MirImage FameImage(int shape, MirLibrary effectLibrary, out int x, out int y)
    {
        // GameScene.Game and its MapControl must be non-null when this is called.
        int animation = GameScene.Game.MapControl.Animation;

        // defaults
        int Offset = 0;
        int Frame = 0;
        x = 0;
        y = 0;

                // Shapes outside 1 to 9 leave Offset and Frame at 0. Only shapes 6 to 9 set a
                // non-zero x and y.
                switch (shape)
                {
                    case 1:
                        Offset = 1870;
                        Frame = 10;
                        break;
                    case 2:
                        Offset = 1890;
                        Frame = 10;
                        break;
                    case 3:
                        Offset = 1910;
                        Frame = 11;
                        break;
                    case 4:
                        Offset = 1930;
                        Frame = 10;
                        break;
                    case 5:
                        Offset = 1950;
                        Frame = 10;
                        break;
                    case 6:
                        Offset = 1970;
                        Frame = 10;
                        x = -11;
                        y = -10;
                        break;
                    case 7:
                        Offset = 1990;
                        Frame = 12;
                        x = -17;
                        y = -15;
                        break;
                    case 8:
                        Offset = 2270;
                        Frame = 18;
                        x = -7;
                        y = -5;
                        break;
                    case 9:
                        Offset = 2250;
                        Frame = 18;
                        x = -7;
                        y = -5;
                        break;
                }

        // This also keeps the modulo below from dividing by a zero Frame.
        if(Offset == 0)
        {
            return null;
        }
        
        // For example, with animation 23 and shape 3, 23 % 11 is 1, so image 1911 is returned.
        int frame = animation % Frame;

        return effectLibrary.CreateImage((frame + Offset), ImageType.Image);
    }
}
