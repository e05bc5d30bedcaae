/*
 * Picks the current animation frame of an item effect from the Effect library, together with an x
 * and y draw offset. Only Stances items with shapes 1 to 4 produce an image; every other case
 * returns null. The public method chooses the library from the item type. ItemImage maps the shape
 * to a starting index and a frame count, then cycles through the frames using the map's animation
 * counter.
 */
using Client.Envir;
using Library;
using Shared.Envir;
using Shared.Rendering;

namespace Client.Scenes.Views.Character;

class ItemEffectDecider
{

    public static MirImage GetItemEffectImageOrNull(ItemType type, int shape, out int x, out int y)
    {
        x = 0;
        y = 0;

        LibraryFile libraryFile;
        // Only Stances maps to a library; any other type returns null before a lookup is made.
        switch (type)
        {
            
            case ItemType.Stances:
                libraryFile = LibraryFile.Effect;
                break;
            default:
                return null;
        }

        if(!CEnvir.LibraryList.TryGetValue(libraryFile, out MirLibrary effectLibrary))
        {
            return null;
        }


        return ItemImage(type, shape, effectLibrary, out x, out y);
    }

    private static MirImage ItemImage(ItemType type, int shape, MirLibrary effectLibrary, out int x, out int y)
    {
        int animation = GameScene.Game.MapControl.Animation;

        // defaults
        int Offset = 0;
        int Frame = 0;
        x = 0;
        y = 0;

        // The type is switched on again here, so a new type needs a case in both methods.
        switch (type)
        {

            case ItemType.Stances:
                // Each of the four shapes has 10 frames and the same (-5, 20) offset, and their
                // start indices are 10 apart.
                switch (shape)
                {
                    case 1: 
                        Offset = 2020;
                        Frame = 10;
                        x = -5;
                        y = 20;
                        break;
                    case 2: 
                        Offset = 2030;
                        Frame = 10;
                        x = -5;
                        y = 20;
                        break;
                    case 3: 
                        Offset = 2040;
                        Frame = 10;
                        x = -5;
                        y = 20;
                        break;
                    case 4:
                        Offset = 2050;
                        Frame = 10;
                        x = -5;
                        y = 20;
                        break;

                }
                break;
        }

        // This guards unmatched shapes and keeps Frame non-zero for the modulo.
        if (Offset == 0)
        {
            return null;
        }

        // For example, with animation 47 and shape 2, 47 % 10 is 7, so image 2037 is returned.
        int frame = animation % Frame;

        return effectLibrary.CreateImage((frame + Offset), ImageType.Image);
    }
}
