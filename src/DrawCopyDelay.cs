/*
 * At the end of each of its owner's turns the card advances a counter. From the second such turn
 * on, it adds a copy of itself to the hand for each instance of this ability it has. It then
 * negates the ability so the cycle stops.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RevenantMod;
public class DrawCopyDelay : DrawCreatedCard
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override CardInfo CardToDraw => Card.Info;
    public override List<CardModificationInfo> CardToDrawTempMods => null;
    /// <summary>
    /// The HasAbility check stops the trigger once the negating mod has been added.
    /// </summary>
    public override bool RespondsToTurnEnd(bool playerTurnEnd) => base.Card.OpponentCard != playerTurnEnd && Card.HasAbility(ability);
    private int turn = 0;
    public override IEnumerator OnTurnEnd(bool playerTurnEnd)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        yield return base.LearnAbility(0.5f);
        turn++;
        Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, false);
        Card.Anim.StrongNegationEffect();
        if (turn > 1)
        {
            // With the ability stacked twice, two copies are drawn. Each copy is built from
            // Card.Info, so it carries the ability and starts its own count.
            var matches = Card.AllAbilities().Where(copy => copy == ability);
            foreach (var stack in matches)
                yield return base.CreateDrawnCard();
            yield return new WaitForSeconds(0.2f);
            Card.Anim.PlayTransformAnimation();
            base.Card.AddTemporaryMod(new()
            {
                negateAbilities = new() { ability }
            });
            yield return new WaitForSeconds(0.5f);
        }

        yield return base.LearnAbility(0.5f);
    }
}
