/*
 * When a player-side card with this ability resolves on the board, it adds two bones for each
 * living card in the player's slots and then dies.
 */
using DiskCardGame;
using System.Collections;
using System.Linq;

namespace RevenantMod
{
    public class MacabreBonePulse : AbilityBehaviour
    {
        public static Ability ability;
        public override Ability Ability => ability;

        public override bool RespondsToResolveOnBoard() => !Card.OpponentCard;
        public override IEnumerator OnResolveOnBoard()
        {
            yield return PreSuccessfulTriggerSequence();
            foreach (CardSlot slot in BoardManager.Instance.PlayerSlotsCopy.Where((CardSlot slot) => slot.Card != null && !slot.Card.Dead)) 
            {
                slot.Card.Anim.LightNegationEffect();
                // Bones are added one card at a time, so three living cards give six bones.
                yield return ResourcesManager.Instance.AddBones(2, Card.Slot);
            }
            yield return Card.Die(false, null);
            yield return LearnAbility(0.5f);
        }
    }
}
