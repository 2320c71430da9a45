using DiskCardGame;
using System.Collections;

namespace RevenantMod
{
    /// <summary>
    /// Lets a dying card's behaviour alter the copy that goes to the dead-card pile; returning null
    /// keeps the card out of the pile.
    /// </summary>
    public interface IModifyDeadCard
    {
        bool RespondsToModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer);
        CardInfo OnModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer);
    }

    /// <summary>
    /// Fires on a dying card's behaviours once its copy has been added to the dead-card pile.
    /// </summary>
    public interface IOnCardAddedToGraveyard
    {
        bool RespondsToAddDeadCardToPile(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer);
        IEnumerator OnAddDeadCardToPile(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer);
    }
}
