/*
 * Checks three sigils on a live table. Amami gives Waterborne (Submerge) to the cards on either
 * side only, AnneBean strips the picked enemy when a non-brittle ally is killed, and Skelephone
 * returns the picked dead card to hand.
 */
using System.Linq;
using DiskCardGame;
using InscryptionAPI.Card;
using Xunit;

namespace RevenantMod.Tests
{
    public class NewSigilTests : TableTest
    {
        [Fact]
        public void MaternalInscrybesWaterborneOnItsNeighbours()
        {
            PlayableCard before = Play("Opossum", Player(0));
            Play("Amami", Player(1));
            PlayableCard after = Play("Opossum", Player(2));
            PlayableCard away = Play("Opossum", Player(3));
            PlayableCard opposite = Play("Opossum", Opponent(1));

            Assert.True(before.HasAbility(Ability.Submerge));
            Assert.True(after.HasAbility(Ability.Submerge));
            Assert.False(away.HasAbility(Ability.Submerge));
            Assert.False(opposite.HasAbility(Ability.Submerge));
        }

        [Fact]
        public void PartingStrokeStripsTheChosenCreatureWhenANonBrittleAllyIsKilled()
        {
            Play("AnneBean", Player(0));
            PlayableCard enemy = Play("Wendigo", Opponent(0));
            PlayableCard bystander = Play("Wendigo", Opponent(2));
            // The target is picked ahead of time: the bystander, whose Flying shows whether it was
            // stripped.
            Table.Pick(Opponent(2));

            // None of these fire the sigil: a brittle Skeleton killed, an ally sacrificed, an
            // enemy killed.
            Run(Play("Skeleton", Player(1)).TakeDamage(5, enemy));
            Run(Play("Opossum", Player(2)).Die(true));
            Run(Play("Opossum", Opponent(1)).TakeDamage(5, enemy));
            Assert.True(bystander.HasAbility(Ability.Flying));

            // A non-brittle ally killed does fire it: the picked bystander loses every sigil while
            // the killer keeps Flying.
            Run(Play("Opossum", Player(1)).TakeDamage(5, enemy));
            Assert.Empty(bystander.AllAbilities());
            Assert.True(enemy.HasAbility(Ability.Flying));
        }

        [Fact]
        public void GrimEpitaphReturnsTheChosenDeadCardToTheHand()
        {
            // With the pile still empty, this Skelephone brings nothing back.
            Play("Skelephone", Player(3));
            Assert.Empty(Hand);

            Run(Play("Opossum", Player(0)).Die(false));
            Run(Play("Revenant", Player(1)).Die(false));
            // Of the two dead cards the picked Revenant comes back, and the Opossum stays in the
            // pile.
            Table.Pick("Revenant");
            Play("Skelephone", Player(2));

            Assert.Equal("Revenant", Assert.Single(Hand).Info.name);
            Assert.Equal("Opossum", Assert.Single(Pile.playerCards).DeadCardInfo.name);
        }
    }
}
