/*
 * A sigil: when its card resolves on the board and the player's graveyard holds at least one card,
 * the player picks one of the dead cards, and that card is drawn from the graveyard into the hand.
 */
using DiskCardGame;
using System.Collections;
using System.Linq;

namespace RevenantMod;
public class TutorDead : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    /// <summary>
    /// Needs a card in the player's dead-card pile.
    /// </summary>
    public override bool RespondsToResolveOnBoard() => Singleton<GraveyardManager>.Instance.playerCards.Count > 0;
    public override IEnumerator OnResolveOnBoard()
    {
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Hand, false, true);
        SelectableCard selectedCard = null;
        yield return Singleton<BoardManager>.Instance.CardSelector.SelectCardFrom(Singleton<GraveyardManager>.Instance.playerCards.Select(x => x.DeadCardInfo).ToList(), null, delegate (SelectableCard x)
        {
            selectedCard = x;
        }, null, true);
        // The selector's own card object is destroyed, because only its Info is needed; DrawCard
        // gets the card from the graveyard.
        UnityEngine.Object.Destroy(selectedCard.gameObject);
        // The chosen card leaves the pile for the hand.
        yield return Singleton<GraveyardManager>.Instance.DrawCard(selectedCard.Info, GraveyardManager.DrawType.Player);
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
}
