using DiskCardGame;
using RevenantMod;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The dead-card pile of a table: each side's dead cards, oldest first. DeadCardPilePatches adds it
/// when the board is initialized, records every death in it and clears it at clean-up.
/// </summary>
public class GraveyardManager : Singleton<GraveyardManager>
{
    public enum DrawType
    {
        Player
    }

    public class DeadCardData
    {
        public DeadCardData(CardInfo deadCardInfo, bool wasSacrifice)
        {
            DeadCardInfo = deadCardInfo;
            WasSacrifice = wasSacrifice;
        }

        public CardInfo DeadCardInfo { get; set; }
        public bool WasSacrifice { get; }
    }

    public List<DeadCardData> playerCards = new();
    public List<DeadCardData> opponentCards = new();

    public void Initialise()
    {
        playerCards = new();
        opponentCards = new();
    }

    public void CleanUp()
    {
        playerCards.Clear();
        opponentCards.Clear();
    }

    /// <summary>
    /// Takes that dead card out of the player's pile and puts it in the player's hand.
    /// </summary>
    public IEnumerator DrawCard(CardInfo card, DrawType drawType)
    {
        playerCards.Remove(card);
        yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(card);
    }
}
