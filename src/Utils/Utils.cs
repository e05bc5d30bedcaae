// TowerHudDialog imports Client.Utils but uses none of its members; this type only makes the namespace exist.
namespace Client.Utils
{
    internal static class Anchor { }
}
