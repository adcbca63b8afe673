/*
 * Collects Card objects for one player and keeps a running total of their values. acceptCard adds
 * to that total as cards arrive. getSum rebuilds the total from the list, and isBust relies on
 * that rebuilt total.
 */
using System;
using Indy.Sockets;
using System.Collections;
using System.Windows.Forms;

namespace TCPtest
{
    class Hand
    {

        public ArrayList cards = new ArrayList();

        public int sum;

        public Hand()
        {
            sum = 0;
        }

        public Hand(ArrayList c)
        {
            // The given list itself is kept, not copied, so later changes the caller makes to it
            // show up here; sum is seeded from the cards already in it.
            cards = c;
            sum = 0;

            foreach (Card ca in cards)
            {
                sum += ca.value;
            }
        }

        public int getSum()
        {
            sum = 0;

            foreach (Card c in cards)
            {
                sum += c.value;
            }

            return sum;
        }

        //V20 - only accepts an actual card, no interactivity
        public void acceptCard(Card c)
        {
            cards.Add(c);

            sum += c.value;
        }

        /// <summary>
        /// Bust means the recomputed total exceeds 21; values are summed exactly as stored, e.g. 10
        /// + 9 + 5 = 24 is bust.
        /// </summary>
        public bool isBust()
        {
            return (getSum() > 21);
        }

        public override String ToString()
        {
            String rr = "";
            foreach (Card c in cards)
            {
                rr += c.ToString();
                rr += "\n";
            }
            return rr;
        }

    }
}
