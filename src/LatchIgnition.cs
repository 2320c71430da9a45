/*
 * A latch ability that passes the Ignition ability on to the card it latches.
 */
using DiskCardGame;

namespace RevenantMod
{
    public class LatchIgnition : Latch
    {
        public static Ability ability;
        public override Ability Ability => ability;
        public override Ability LatchAbility => Ignition.ability;
    }
}
