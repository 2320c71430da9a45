/*
 * Gives a card a stacking stat shift: at each upkeep of its owner's side, it gains 1 attack and
 * loses 1 health through one temporary mod created in Start. The card dies once its health reaches
 * zero.
 */
using DiskCardGame;
using System.Collections;

namespace RevenantMod
{
    public class Ignition : AbilityBehaviour
    {
        public static Ability ability;
        public const string ModSingletonId = "RevenantMod_Ignition";
        private CardModificationInfo _modInfo;

        public override Ability Ability => ability;
        private void Start() 
        {
            _modInfo = new CardModificationInfo { singletonId = ModSingletonId };
            Card.AddTemporaryMod(_modInfo);
        }
        /// <summary>
        /// A player card responds on the player's upkeep, and an opponent card responds on the
        /// opponent's upkeep.
        /// </summary>
        public override bool RespondsToUpkeep(bool playerUpkeep) => Card.OpponentCard != playerUpkeep && !Card.Dead;
        public override IEnumerator OnUpkeep(bool playerUpkeep)
        {
            yield return PreSuccessfulTriggerSequence();
            Card.Anim.StrongNegationEffect();
            Card.Anim.PlayTransformAnimation();           
            // The same stored mod object is changed in place, so the changes add up: after three
            // upkeeps it holds +3 attack and -3 health.
            _modInfo.attackAdjustment += 1;
            _modInfo.healthAdjustment -= 1;
            Card.Anim.StrongNegationEffect();
            yield return LearnAbility(0.5f);
            if (this.Card.Health <= 0)
            {
                yield return this.Card.Die(false, null);
            }
        }
    }
}
