/*
 * Holds the player's rented armour and weapon appearance, each with its item, shape and expiry,
 * plus hair and discipline level. Remaining times are worked out on each read from CEnvir.Now.
 */
using Client.Envir;
using Library.SystemModels;

namespace Client.Models
{
    public partial class UserObject
    {
        public bool HasActiveRentalArmour { get; set; }
        public ItemInfo RentalArmourInfo { get; set; }
        public int RentalArmourShape { get; set; }
        public DateTime RentalArmourExpiry { get; set; }
        /// <summary>
        /// Goes negative once the expiry has passed. For example, an expiry at 10:05 read at 10:00
        /// gives 5 minutes; read at 10:07 it gives minus 2.
        /// </summary>
        public TimeSpan RentalArmourRemainingTime => RentalArmourExpiry - CEnvir.Now;

        public bool HasActiveRentalWeapon { get; set; }
        public ItemInfo RentalWeaponInfo { get; set; }
        public int RentalWeaponShape { get; set; }
        public DateTime RentalWeaponExpiry { get; set; }
        public TimeSpan RentalWeaponRemainingTime => RentalWeaponExpiry - CEnvir.Now;

        public int HairType { get; set; }
        public Color HairColour { get; set; }

        /// <summary>
        /// Created up front, so Discipline.Level can be read without a null check.
        /// </summary>
        public UserDiscipline Discipline { get; set; } = new UserDiscipline();
    }

    public sealed class UserDiscipline
    {
        public int Level { get; set; }
    }
}
