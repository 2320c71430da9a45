using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using System.Linq;

namespace RevenantMod;
public class ActivatedEnergyRevive : ActivatedAbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    private const int ENERGY_COST = 3;
    public override int EnergyCost => ENERGY_COST;
    /// <summary>
    /// Activation is allowed only while at least one card in the player's graveyard lacks Brittle,
    /// so the energy is never spent on a graveyard of brittle cards alone.
    /// </summary>
    public override bool CanActivate() => Singleton<GraveyardManager>.Instance.playerCards.Count(x => x.DeadCardInfo.LacksAbility(Ability.Brittle)) > 0;
    public override IEnumerator Activate()
    {
        yield return base.PreSuccessfulTriggerSequence();
        Card.Anim.StrongNegationEffect();
        // Takes the first eligible graveyard card in list order; the null check covers the
        // graveyard changing between the activation check and here.
        var cardToDraw = Singleton<GraveyardManager>.Instance.playerCards.FirstOrDefault(x => x.DeadCardInfo.LacksAbility(Ability.Brittle))?.DeadCardInfo;
        if (cardToDraw == null)
            yield break;

        yield return Singleton<GraveyardManager>.Instance.DrawCard(cardToDraw, GraveyardManager.DrawType.Player);

        yield return base.LearnAbility(.5f);
    }
}
