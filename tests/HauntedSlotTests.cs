/*
 * Checks the haunted slot: after GanCeann dies with Flying, only the next card played into its
 * slot gains Haunter Linger and Flying.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using Xunit;

namespace RevenantMod.Tests
{
    public class HauntedSlotTests : TableTest
    {
        [Fact]
        public void TheFirstCardPlayedInTheHauntedSlotGainsTheOldSigils()
        {
            PlayableCard ganCeann = Play("GanCeann", Player(1), new CardModificationInfo(Ability.Flying));
            Run(ganCeann.Die(false));

            // Player(2) is beside the haunted slot, not in it, so its Opossum gains nothing.
            Assert.Empty(Play("Opossum", Player(2)).AllAbilities());
            PlayableCard heir = Play("Opossum", Player(1));
            Assert.Equal(new[] { HaunterLinger.ability, Ability.Flying }, heir.AllAbilities());

            // Stripped of the inherited Haunter Linger, the heir leaves no haunt of its own.
            heir.AddTemporaryMod(new CardModificationInfo { negateAbilities = heir.AllAbilities() });
            Run(heir.Die(false));
            Assert.Empty(Play("Opossum", Player(1)).AllAbilities());
        }
    }
}
