/*
 * Holds the 52 cards, four suits of 13, with ranks above ten scored as 10. Dealing sets a card's
 * dealt flag instead of removing it, so a shuffle after some deals only moves cards around and
 * never brings dealt ones back.
 */
using System;
using System.Collections;

namespace TCPtest
{
    class Deck
    {

        ArrayList cards = new ArrayList();

        Random rand = new Random();

        public Deck()
        {
            char[] suits = { 'H', 'D', 'C', 'S' };

            foreach (char s in suits)
            {
                //ace 1, two to ten their number, jack, queen and king 10
                for (int v = 1; v <= 13; v++)
                {
                    cards.Add(new Card(Math.Min(v, 10), s));
                }
            }
        }

        public void shuffle()
        {
            for (int i = cards.Count - 1; i > 0; i--)
            {
                // j runs from 0 to i inclusive, so a card may stay in place; this gives the
                // Fisher–Yates shuffle.
                int j = rand.Next(i + 1);
                Object temp = cards[i];
                cards[i] = cards[j];
                cards[j] = temp;
            }
        }

        public Card deal()
        {
            // Returns the first undealt card in the current order, so the next card dealt depends
            // on the last shuffle.
            foreach (Card c in cards)
            {
                if (!c.dealt)
                {
                    c.dealt = true;
                    return c;
                }
            }
            return null;
        }

        //the cards not dealt yet, two to a line
        public override String ToString()
        {
            String rr = "";
            int n = 0;
            foreach (Card c in cards)
            {
                if (!c.dealt)
                {
                    n++;
                    rr += c.ToString();
                    // For example, the second and fourth undealt cards end a line, while the first
                    // and third are followed by four spaces.
                    rr += (n % 2 == 0) ? "\n" : "    ";
                }
            }
            return rr;
        }

    }
}
